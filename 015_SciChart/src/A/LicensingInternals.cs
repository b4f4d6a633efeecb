using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Quasalia.Licensing.Core;

namespace A
{
    /// <summary>
    /// A licence as the licence factory hands it out.
    /// </summary>
    public class SFB
    {
    }

    /// <summary>
    /// Creates the licence provider of the requested type.
    /// </summary>
    internal static class IKB
    {
        internal static IQuasaliaLicenseProvider D(IProviderFactory factory, Type providerType)
        {
            // Activator.CreateInstance needs a public parameterless constructor on providerType
            // and throws otherwise; a type that does not implement IQuasaliaLicenseProvider fails
            // at the cast with InvalidCastException.
            return (IQuasaliaLicenseProvider)Activator.CreateInstance(providerType);
        }
    }

    /// <summary>
    /// Win32 semaphore functions behind NativeSemaphore.
    /// </summary>
    internal static class MHB
    {
        /// <summary>
        /// SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error after a
        /// failed call.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateSemaphoreW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr IB(IntPtr semaphoreAttributes, int initialCount, int maximumCount, string name);

        [DllImport("kernel32.dll", EntryPoint = "ReleaseSemaphore", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool JB(IntPtr semaphore, int releaseCount, out int previousCount);
    }

    /// <summary>
    /// AES text cipher keyed from a password and a salt; I encrypts to base64 and J reverses it.
    /// </summary>
    internal class WEB
    {
        private readonly byte[] _key;
        private readonly byte[] _iv;

        internal WEB(string password, string salt)
        {
            using (var derive = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes(salt)))
            {
                // Key and IV are successive bytes of one derivation stream: the 32 key bytes
                // (AES-256) come first, so swapping these two calls would change both values.
                _key = derive.GetBytes(32);
                _iv = derive.GetBytes(16);
            }
        }

        internal string I(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Transform(bytes, aes => aes.CreateEncryptor()));
        }

        internal string J(string text)
        {
            var bytes = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(Transform(bytes, aes => aes.CreateDecryptor()));
        }

        private byte[] Transform(byte[] bytes, Func<Aes, ICryptoTransform> create)
        {
            using (var aes = Aes.Create())
            using (var output = new MemoryStream())
            {
                aes.Key = _key;
                aes.IV = _iv;
                // The final block, padded with the default PKCS7, is written only when the
                // CryptoStream is disposed, which is why ToArray follows its using block; e.g. 5
                // UTF-8 bytes encrypt to one 16-byte block, 24 base64 characters.
                using (var crypto = new CryptoStream(output, create(aes), CryptoStreamMode.Write))
                {
                    crypto.Write(bytes, 0, bytes.Length);
                }
                return output.ToArray();
            }
        }
    }
}
