/*
 * Marks encrypted text with a two-character prefix so that both methods can tell encrypted text
 * from plain text and pass the other kind through unchanged.
 */
using ObdaLor.Common.Utils;

namespace ObdaLor.Common.Config
{
    public class EncryptionUtil
    {
        private readonly IStringEncryptor _encryptor;
        private const string START = "{!";

        public EncryptionUtil()
        {
            _encryptor = new StringEncryptor();
        }

        public string Encrypt(string plainText)
        {
            // Text that already has the prefix is returned as it is, so encrypting twice does not
            // wrap it again.
            if (plainText.StartsWith(START))
                return plainText;

            return START + _encryptor.Encrypt(plainText);
        }

        public string Decrypt(string cipherText)
        {
            // The substring drops the two prefix characters before decrypting.
            if (cipherText.StartsWith(START))
                return _encryptor.Decrypt(cipherText.Substring(2, (cipherText.Length-2)));
            return cipherText;
        }
    }
}
