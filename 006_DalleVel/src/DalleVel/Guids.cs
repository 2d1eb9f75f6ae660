/*
 * Returns the first argument unless it is Guid.Empty (or null for the dynamic overload), and
 * otherwise the supplied fallback.
 */
using System;
using System.Dynamic;

namespace DalleVel
{
   public static class Guids
   {
      public static bool IsEmpty(Guid guid)
      {
         return guid == Guid.Empty;
      }

      public static Guid EvalEmpty(Guid guid, Guid value)
      {
         return !IsEmpty(guid) ? guid : value;
      }

      public static Guid EvalEmpty(Guid guid, string value)
      {
         // The fallback string is parsed even when guid is set, so an invalid string throws either
         // way.
         return EvalEmpty(guid, Guid.Parse(value));
      }

      public static dynamic CheckIfNull(dynamic obj, dynamic value)
      {
         return obj == null ? value : obj;
      }
   }
}
