using System;

namespace _25175RegisterClient
{
    /// <summary>
    /// 授权信息（License文件内容）
    /// </summary>
    [Serializable]
    public class RegisterInfo
    {
        /// <summary>
        /// 系统类型
        /// </summary>
        public string SysType;
        /// <summary>
        /// 网卡MAC地址
        /// </summary>
        public string MAC;
        /// <summary>
        /// MAC校验码
        /// </summary>
        public string MACCode;
        /// <summary>
        /// 硬件校验码
        /// </summary>
        public string HIDCode;
        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime EndTime;
    }
}
