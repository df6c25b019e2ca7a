using System;
using System.Security.Cryptography;
using System.Text;

namespace ObdaLor.Common.Utils
{
    /// <summary>
    /// Encrypts for the current user with the data protection API, and gives Base64 text so the
    /// result can be stored in the XML config.
    /// </summary>
    public class StringEncryptor : IStringEncryptor
    {
        public string Encrypt(string strToEncrypt)
        {
            byte[] cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(strToEncrypt), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(cipher);
        }

        public string Decrypt(string strEncrypted)
        {
            byte[] plain = ProtectedData.Unprotect(Convert.FromBase64String(strEncrypted), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(plain);
        }
    }
}
