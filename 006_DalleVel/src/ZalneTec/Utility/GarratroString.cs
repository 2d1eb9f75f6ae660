/*
 * Converts text to and from UTF-8 Base64 and treats null input as empty; decoding text that is not
 * valid Base64 throws FormatException.
 */
using System;
using System.Text;

namespace ZalneTec.Utility
{
    public static class GarratroString
    {
        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText ?? string.Empty));
        }

        public static string Base64Decode(string base64Text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64Text ?? string.Empty));
        }
    }
}
