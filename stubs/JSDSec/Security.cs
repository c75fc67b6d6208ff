// Stand-in for the JSDSec security library (not available): real AES encryption of a text
// under a key derived from a key string. The one-argument overloads use the key that the
// setup's SerialNumberScreen passes, so the controls read back the licence file the setup writes.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace JSDSec
{
    public static class Security
    {
        const string DefaultKey = "ENCRYPTION_KEY_PLACEHOLDER";

        public static string Encrypt(string text)
        {
            return Encrypt(text, DefaultKey);
        }

        public static string Encrypt(string text, string key)
        {
            using (Aes aes = Create(key))
            {
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                MemoryStream ms = new MemoryStream();
                ms.Write(aes.IV, 0, aes.IV.Length);
                ms.Write(cipher, 0, cipher.Length);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Throws on a text that was not made by Encrypt under the same key.
        /// </summary>
        public static string Decrypt(string text)
        {
            byte[] data = Convert.FromBase64String(text.Trim());
            using (Aes aes = Create(DefaultKey))
            {
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }

        static Aes Create(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            return aes;
        }
    }
}
