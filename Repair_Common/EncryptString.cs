/*
 * Symmetric string encryption with TripleDES. Create configures the algorithm, Encrypt turns UTF-8
 * text into lowercase hex ciphertext, and Decrypt reverses that with the same key. Output for a
 * given key and text never varies.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Repair_Common
{
    /// <summary>
    /// 字符串加密解密（TripleDES，ECB，PKCS7，UTF-8，密文为小写十六进制）
    /// </summary>
    public class EncryptString
    {
        /// <summary>
        /// ECB uses no IV, so the output depends only on key and plaintext. The key must be a valid
        /// 16- or 24-byte TripleDES key, or setting Key throws.
        /// </summary>
        private static TripleDES Create(byte[] key)
        {
            TripleDES des = TripleDES.Create();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            des.Key = key;
            return des;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="plain">明文</param>
        /// <param name="key">24字节密钥</param>
        public static string Encrypt(string plain, byte[] key)
        {
            using (TripleDES des = Create(key))
            using (ICryptoTransform ct = des.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plain);
                // PKCS7 always adds 1 to 8 padding bytes up to a multiple of 8. For example, 5
                // UTF-8 bytes become 8 (16 hex characters), and exactly 8 bytes become 16 (32 hex
                // characters).
                byte[] result = ct.TransformFinalBlock(data, 0, data.Length);
                StringBuilder sb = new StringBuilder();
                foreach (byte b in result)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="cipher">十六进制密文</param>
        /// <param name="key">24字节密钥</param>
        public static string Decrypt(string cipher, byte[] key)
        {
            // Each pair of hex digits is one byte, so an odd-length string leaves its last digit
            // unread. Convert.ToByte accepts upper- or lowercase digits.
            byte[] data = new byte[cipher.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(cipher.Substring(i * 2, 2), 16);
            }
            using (TripleDES des = Create(key))
            using (ICryptoTransform ct = des.CreateDecryptor())
            {
                // If the data length is not a multiple of 8 bytes or the padding does not check
                // out, TransformFinalBlock throws CryptographicException.
                return Encoding.UTF8.GetString(ct.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
