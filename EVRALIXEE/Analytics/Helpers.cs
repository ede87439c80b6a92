using System;
using System.Security.Cryptography;
using System.Text;

namespace Analytics
{
    /// <summary>
    /// Hashing and encoding of the analytics record keys.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// SHA-256 of the UTF-8 text as lower-case hex, so equal texts always give the same hash.
        /// </summary>
        public static string HashString(string text)
        {
            using (var sha = SHA256.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Base64 of the UTF-8 text; the id can be decoded back to the text it was made from.
        /// </summary>
        public static string EncodeString(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
