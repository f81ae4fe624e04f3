/*
 * Business wrapper over SOLLAZO_Process_DAL for the steps a repair request passes through. It
 * holds the step-name strings and forwards inserts and the per-request step query to the data
 * layer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Repair_Model;
using Repair_DAL;

namespace Repair_BLL
{
    /// <summary>
    /// SOLLAZO_Process_BLL（报修处理过程）
    /// </summary>
    public class SOLLAZO_Process_BLL
    {
        private SOLLAZO_Process_DAL service = new SOLLAZO_Process_DAL();

        #region 处理步骤名称
        /// <summary>
        /// These are public constants, so their literal values are compiled into any assembly that
        /// uses them; changing one needs those callers rebuilt.
        /// </summary>
        public const string REPAIR = "提交报修申请";
        public const string ASSIGNED = "已指派";
        public const string RE_ASSIGNED = "申请改派";
        public const string RE_REJECT = "改派驳回";
        public const string PENGDING = "等待处理";
        public const string PROCESSING = "处理中";
        public const string REJECT = "驳回";
        public const string COMPLETE = "维修完成";
        public const string EVALUATION = "评价";
        #endregion

        #region 公共方法
        /// <summary>
        /// 添加
        /// </summary>
        public bool Add(SOLLAZO_Process_Model model, SqlTransaction tran)
        {
            // The caller's transaction is passed through unchanged, so the insert can join a
            // larger unit of work.
            return service.Add(model, tran);
        }
        #endregion

        #region 应用方法
        /// <summary>
        /// 报修的处理过程
        /// </summary>
        public DataTable RepairProcess(Guid rid)
        {
            return service.RepairProcess(rid);
        }
        #endregion
    }
}
