/*
 * Declares a contract for encrypting a string and decrypting it back.
 */
using System.Security.Cryptography;

namespace ObdaLor.Common.Utils
{
    public interface IStringEncryptor
    {
        string Encrypt(string strToEncrypt);
        string Decrypt(string strEncrypted);
    }
}
