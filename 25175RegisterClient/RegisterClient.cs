/*
 * Checks a license file against a remote server and returns either "true" or an error-code string.
 * CheckKeyOnline derives a code from the machine's first MAC address and deserializes the
 * RegisterInfo stored at FilePath into the info field. It sends the system type, the MAC, the
 * derived code and the stored HIDCode as query parameters, then reads the reply. A reply that
 * parses as a future date is written back into the file as the new EndTime. When the server
 * answers Err0 or any step of the request throws, the EndTime already in the file decides between
 * Err5 and Err0.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RegisterClientFunction;


namespace _25175RegisterClient
{
    public  class RegisterClient
    {
        /// <summary>
        /// Supplies the MAC lookup, the MAC-derived code and the HTTP post that CheckKeyOnline
        /// uses.
        /// </summary>
        private ClientFunction cf = new RegisterClientFunction.ClientFunction();
        /// <summary>
        /// Holds the license read from FilePath by the latest call. Its EndTime is updated on
        /// success and is also what the offline fallback compares.
        /// </summary>
        private RegisterInfo info = new RegisterInfo();

        /// <summary>
        /// 在线检测License
        /// </summary>
        /// <param name="SysType">系统类型</param>
        /// <param name="FilePath">License文件路径</param>
        /// <returns></returns>
        public string CheckKeyOnline(string SysType, string FilePath)
        {
            #region 生成要上传服务器检测的信息
            string[] MacList = new string[] { "1", "2", "3", "4" };
            string SendUrl;
            bool returnValue = true;
            string returnStr = "";
            // The initial four-element array is replaced here. Only element 0 of the '|'-separated
            // MAC list is used, both for the derived code and for the request.
            MacList = cf.GetMAC().Split('|');
            string MACCode = cf.GetMacCodeForKey(SysType, MacList[0]);
            #endregion

            #region 判断文件是否存在
            // MAC lookup runs before this check, so Err6 means the file is missing after the
            // machine code has already been computed.
            if (!File.Exists(FilePath))
            {
                return ("Err6");
            }
            #endregion

            #region 读取License序列化类
            try
            {
                FileStream stream = new FileStream(FilePath, FileMode.Open);
                BinaryFormatter bformat = new BinaryFormatter();
                info = bformat.Deserialize(stream) as RegisterInfo;
                stream.Close();
            }
            catch (Exception e)
            {
                // Any failure to open or deserialize the license file becomes Err7.
                return ("Err7");
            }
            #endregion

            #region 提交检测
            try
            {
                SendUrl = "http://license-check.example/RegisterServerCheck.ashx"
                    + "?SysType=" + SysType
                    + "&MAC=" + MacList[0]
                    + "&MACCode=" + MACCode
                    + "&HIDCode=" + info.HIDCode;

                string key = "test";
                string svrFlag = cf.RequestPost(key, SendUrl, true);
                // The server codes Err0 to Err3 are passed through unchanged. Any other reply is
                // treated as an end-date string.
                switch (svrFlag)
                {
                    case "Err0":
                        returnValue = false;
                        returnStr = "Err0";
                        break;

                    case "Err1":
                        returnValue = false;
                        returnStr = "Err1";
                        break;

                    case "Err2":
                        returnValue = false;
                        returnStr = "Err2";
                        break;

                    case "Err3":
                        returnValue = false;
                        returnStr = "Err3";
                        break;

                    default:
                        // A reply date earlier than now gives Err4; for example, yesterday's date
                        // yields Err4 with no file change. A reply that cannot be parsed throws
                        // into the catch below and becomes Err0.
                        if (Convert.ToDateTime(svrFlag) < DateTime.Now)
                        {
                            returnValue = false;
                            returnStr = "Err4";
                        }
                        else
                        {
                            returnValue = true;
                            info.EndTime = Convert.ToDateTime(svrFlag);

                            #region 更新License序列化文件

                            // FileMode.Create truncates the file and rewrites the whole
                            // RegisterInfo with the new EndTime, so the offline fallback on later
                            // calls sees the server's latest date.
                            FileStream stream = new FileStream(FilePath, FileMode.Create);
                            BinaryFormatter bformat = new BinaryFormatter();
                            bformat.Serialize(stream, info);
                            stream.Close();

                            #endregion
                        }
                        break;
                }

            }
            catch (Exception e)
            {
                returnValue = false;
                returnStr = "Err0";
            }
            #endregion

            #region 联网验证失败时继续判断是否过期
            // Only Err0, whether from the server or from an exception, falls back to the stored
            // date; Err1 to Err4 are returned as they are. Example: the stored EndTime was last
            // week, so Err0 becomes Err5.
            if (returnValue == false && returnStr == ("Err0"))
            {
                if (info.EndTime < DateTime.Now)
                {
                    returnValue = false;
                    returnStr = "Err5";
                }
                else
                {
                    returnValue = false;
                    returnStr = "Err0";
                }

            }
            #endregion

            #region 返回值
            // Success is reported as the literal string "true", not as a boolean.
            if (returnValue)
            {
                return ("true");
            }
            else
            {
                return returnStr;
            }
            #endregion
        }

    }
}
