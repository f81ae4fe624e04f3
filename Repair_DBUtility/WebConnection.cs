/*
 * Reads connection strings from appSettings and, when encryption is switched on, fills the
 * decrypted password into them. ConnectionString and GetConnectionString read the configuration
 * afresh on every call. GetEncryptConnectionPass produces a password value with the same key the
 * two readers pass to EncryptString.Decrypt.
 */
using System.Configuration;
using Repair_Common;

namespace Repair_DBUtility
{
    public class WebConnection
    {
        /// <summary>
        /// 连接密码的加密密钥
        /// </summary>
        public static readonly byte[] connectionKey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
      

        /// <summary>
        /// 连接字符串
        /// </summary>
        public static string ConnectionString
        { 
            get 
            {
                string connString = ConfigurationManager.AppSettings["Q_ConnectionString"];

                string encrypt = ConfigurationManager.AppSettings["Q_ConStringEncrypt"];
                // Only the exact lowercase text "true" turns decryption on, and the stored string
                // must then contain a {0} placeholder where the decrypted Q_Password goes.
                // Otherwise the setting is returned as stored, or null if it is missing.
                if (encrypt == "true")
                {
                    string passEncrypted = ConfigurationManager.AppSettings["Q_Password"];
                    connString = string.Format(connString, EncryptString.Decrypt(passEncrypted, connectionKey));
                }
                return connString;
            }
        }

        /// <summary>
        /// 按名字获取连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetConnectionString(string configName)
        {
            // Follows the same steps as ConnectionString, with the setting name supplied by the
            // caller; the encryption switch and the password are shared by all names.
            string connString =ConfigurationManager.AppSettings[configName];
            string encrypt = ConfigurationManager.AppSettings["Q_ConStringEncrypt"];
            if (encrypt == "true")
            {
                string passEncrypted = ConfigurationManager.AppSettings["Q_Password"];
                connString = string.Format(connString, EncryptString.Decrypt(passEncrypted, connectionKey));
            }
            return connString;
        }

        /// <summary>
        /// Config密码加密
        /// </summary>
        /// <param name="pass">待加密的密码</param>
        /// <returns></returns>
        public static string GetEncryptConnectionPass(string pass)
        {
            return EncryptString.Encrypt(pass, connectionKey);
        }
    }
}
