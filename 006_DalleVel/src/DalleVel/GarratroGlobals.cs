/*
 * Holds shared Json.NET settings for writing and reading. Both sort properties alphabetically
 * through the nested contract resolver. The file also has string-to-number parsing that never
 * throws, mapping of flag strings between "0"/"1"/"2" codes and the words true/false/inherited,
 * and a Guid parser that maps null or empty to Guid.Empty.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.ComponentModel.Design;
using System.Linq;

namespace DalleVel
{
   public class GarratroGlobals
   {
      #region Sleazy "constants"

      /// <summary>
      /// The K specifier writes "Z" for UTC values, an offset for local ones and nothing for
      /// unspecified kinds.
      /// </summary>
      public static string JSON_DATEFORMAT_UTC = "yyyy-MM-ddTHH:mm:ssK";

      public static Newtonsoft.Json.JsonSerializerSettings JSON_SERIALIZER_SETTING = new Newtonsoft.Json.JsonSerializerSettings()
      {
         MissingMemberHandling = MissingMemberHandling.Ignore,
         NullValueHandling = NullValueHandling.Ignore,
         ContractResolver = new OrderedContractResolver(),
         StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
      };

      /// <summary>
      /// Replace makes the reader build new collections and objects rather than adding to ones a
      /// constructor already created.
      /// </summary>
      public static Newtonsoft.Json.JsonSerializerSettings JSON_DESERIALIZER_SETTINGS = new Newtonsoft.Json.JsonSerializerSettings()
      {
         ObjectCreationHandling = ObjectCreationHandling.Replace,
         MissingMemberHandling = MissingMemberHandling.Ignore,
         NullValueHandling = NullValueHandling.Ignore,
         ContractResolver = new OrderedContractResolver(),
         StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
      };

      #endregion

      public class OrderedContractResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
      {
         protected override System.Collections.Generic.IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
         {
            // Sorting by PropertyName makes members come out alphabetically whatever their
            // declaration order: a property "b" declared before "a" is written after it.
            return base.CreateProperties(type, memberSerialization).OrderBy(p => p.PropertyName).ToList();
         }
      }

      public static class SRNumString
      {
         public static int ToInt(string s)
         {
            int result = 0;
            // Null, blank, non-numeric and out-of-range input all return 0, so a parsed "0" cannot
            // be told apart from a failure.
            if (int.TryParse(s, out result))
            {
               return result;
            }

            return 0;
         }

         public static long ToLong(string s)
         {
            long result = 0;
            if (long.TryParse(s, out result))
            {
               return result;
            }

            return 0;
         }

         public static ulong ToULong(string s)
         {
            ulong result = 0;
            if (ulong.TryParse(s, out result))
            {
               return result;
            }

            return 0;
         }
      }

      public static class SRBoolString
      {
         public static string Unknown = "";
         public static string False = "0";
         public static string True = "1";
         public static string Inherited = "2";

         // Used in Policies that are inherited
         public static string StrInherited = "inherited";
         public static string StrTrue = "true";
         public static string StrFalse = "false";

         /// <summary>
         /// Anything that is neither true nor false, including null, Unknown's empty string and
         /// "2", maps to "inherited".
         /// </summary>
         public static string ToString(string sVal)
         {
            if (IsTrue(sVal))
            {
               return StrTrue;
            }
            else if (IsFalse(sVal))
            {
               return StrFalse;
            }

            return StrInherited;
         }

         public static bool IsTrue(string x)
         {
            // The word comparison ignores case, so "TRUE" matches; null equals neither the code
            // nor the word.
            return x == True || 0 == String.Compare(x, StrTrue, true);
         }

         public static bool IsFalse(string x)
         {
            return x == False || 0 == String.Compare(x, StrFalse, true);
         }

         public static bool IsInherited(string x)
         {
            return x == Inherited || 0 == String.Compare(x, StrInherited, true);
         }
      }

      public static Guid ParseGuid(string s)
      {
         // Non-empty text that is not a valid Guid still makes Guid.Parse throw.
         if (!String.IsNullOrEmpty(s))
         {
            return Guid.Parse(s);
         }

         return Guid.Empty;
      }
   }
}
