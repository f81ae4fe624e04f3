/*
 * Reads and writes cookies whose values are hex ciphertext from EncryptString under the class's
 * own cookieKey. A value written by SetEncryptedCookie is read back as plaintext by
 * GetEncryptedCookieValue.
 */
using System;
using System.Web;

namespace Repair_Common
{
    /// <summary>
    /// 加密Cookie
    /// </summary>
    public class CookieEncrypt
    {
        /// <summary>
        /// Cookie值的加密密钥
        /// </summary>
        private static readonly byte[] cookieKey = new byte[] { 24, 23, 22, 21, 20, 19, 18, 17, 16, 15, 14, 13, 12, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 };

        /// <summary>
        /// 读取并解密Cookie值，不存在时返回空字符串
        /// </summary>
        public static string GetEncryptedCookieValue(string name)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[name];
            // A missing cookie and an empty value both give string.Empty. A value that is not
            // valid ciphertext under cookieKey makes Decrypt throw.
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
            {
                return string.Empty;
            }
            return EncryptString.Decrypt(cookie.Value, cookieKey);
        }

        /// <summary>
        /// 加密后写入Cookie
        /// </summary>
        public static void SetEncryptedCookie(string name, string value, DateTime expires)
        {
            HttpCookie cookie = new HttpCookie(name, EncryptString.Encrypt(value, cookieKey));
            // With Expires set, the browser keeps the cookie until that time instead of dropping
            // it when the browser session ends.
            cookie.Expires = expires;
            HttpContext.Current.Response.Cookies.Add(cookie);
        }
    }
}
