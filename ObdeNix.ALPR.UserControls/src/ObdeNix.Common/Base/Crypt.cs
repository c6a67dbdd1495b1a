using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ObdeNix.Common.Base
{
    /// <summary>
    /// Symmetric string encryption for the program's config files and the credentials it sends to
    /// its own playback server. AES-256-CBC with a key derived from a fixed program phrase; the
    /// random IV is written in front of the cipher text and the whole is Base64.
    /// </summary>
    public static class Crypt
    {
        private const string Phrase = "ObdeNix.ALPR.UserControls.Configurations";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("ObdeNix.Common.Base.Crypt");
        private static readonly byte[] Key = new Rfc2898DeriveBytes(Phrase, Salt, 1000).GetBytes(32);

        public static string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Throws when the text was not made by Encrypt.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length < iv.Length) throw new CryptographicException("Invalid encrypted text");
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
