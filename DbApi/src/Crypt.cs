using System;
using System.Security.Cryptography;
using System.Text;

namespace DbApi
{
    /// <summary>
    /// Protects the secrets kept in profile files (ODBC passwords and connection strings) for the
    /// current user: DPAPI on Windows, Mono's per-user key store elsewhere. The text on disk is Base64.
    /// </summary>
    internal static class Crypt
    {
        internal static string Encrypt(string plainText)
        {
            byte[] data = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
            return Convert.ToBase64String(ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Throws when the text was not written by Encrypt for this user.
        /// </summary>
        internal static string Decrypt(string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser));
        }
    }
}
