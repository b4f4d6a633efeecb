/*
 * Encrypts and decrypts short strings with AES, deriving a 256-bit key from a fixed password and
 * salt through SHA-256. Encrypt generates a fresh IV, prepends it to the ciphertext and
 * Base64-encodes the result, and Decrypt reverses this by taking the first 16 bytes as the IV.
 * Both static entry points return null for null or empty input. Each call builds and disposes its
 * own AES256 instance, so no key or IV state is shared between calls.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace SciChart.LicensingWizard.Services
{
    /// <summary>
    /// Implements an AES256 Encryption Algorithm, which is used to protect passwords
    /// Only the users stored proxy password is AES256 encrypted
    /// </summary>
    [Obfuscation(Feature = "encryptmethod;encryptstrings;encryptconstants", ApplyToMembers = true, StripAfterObfuscation = true, Exclude = true)]
    class PasswordHelper
    {
        /// <summary>
        /// Both values are concatenated and hashed into the key, so changing either one makes
        /// previously stored ciphertext undecryptable.
        /// </summary>
        private static readonly string password = "YOUR_ENCRYPTION_PASSWORD";
        private static readonly string salt = "YOUR_ENCRYPTION_SALT"; // Must be at least 8 chars long

        internal static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return null;

            using (var aes = new AES256(password, salt))
                return aes.Encrypt(plainText);
        }

        internal static string Decrypt(string notPlainText)
        {
            if (string.IsNullOrEmpty(notPlainText))
                return null;

            using (var aes = new AES256(password, salt))
                return aes.Decrypt(notPlainText);
        }

        [Obfuscation(Feature = "encryptmethod;encryptstrings;encryptconstants", ApplyToMembers = true, StripAfterObfuscation = true, Exclude = false)]
        internal class AES256 : IDisposable
        {
            private SymmetricAlgorithm AESProvider;

            internal AES256(byte[] key)
            {
                if (key.Length != 32)
                    throw new CryptographicException("Key must be 256 bits (32 bytes)");

                AESProvider = new AesCryptoServiceProvider();
                AESProvider.KeySize = 256;
                AESProvider.Key = key;
            }

            internal AES256(string password, string salt)
            {
                if (password.Length < 8)
                    throw new CryptographicException("Password must be at least 8 characters long");
                if (salt.Length < 8)
                    throw new CryptographicException("Salt must be at least 8 characters long");

                AESProvider = new AesCryptoServiceProvider();
                AESProvider.KeySize = 256;

                var sha256 = SHA256.Create();
                // SHA-256 always yields 32 bytes, matching the 256-bit key size, and the text is
                // UTF-16 encoded before hashing.
                var key = sha256.ComputeHash(Encoding.Unicode.GetBytes(password + salt));
                AESProvider.Key = key;
            }

            internal string Encrypt(string plainText)
            {
                // A new random IV on each call means encrypting the same text twice gives
                // different output.
                AESProvider.GenerateIV();
                var encryptor = AESProvider.CreateEncryptor();
                var data = Encoding.Unicode.GetBytes(plainText);

                var encrypted = encryptor.TransformFinalBlock(data, 0, data.Length);

                // Prepend IV to the ciphertext so we can use it to decrypt
                encrypted = AESProvider.IV.Concat(encrypted).ToArray();

                return Convert.ToBase64String(encrypted);
            }

            internal string Decrypt(string secureText)
            {
                var data = Convert.FromBase64String(secureText);

                // AES uses a 16-byte block, so the IV occupies the first 16 bytes and the
                // remaining bytes are the ciphertext.
                AESProvider.IV = data.Take(16).ToArray();

                var decryptor = AESProvider.CreateDecryptor();
                var decrypted = decryptor.TransformFinalBlock(data, 16, data.Length - 16);

                // Decoded as UTF-16 to match the encoding Encrypt used.
                return Encoding.Unicode.GetString(decrypted);
            }

            public void Dispose()
            {
                if (AESProvider != null)
                    AESProvider.Dispose();
            }
        }
    }
}
