/*
 * Business wrapper over SOLLAZO_RepairPhoto_DAL for photos attached to a repair request. It also
 * gives the upload folder and the extension check against SOLLAZO_Config_BLL's list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Repair_Model;
using Repair_DAL;

namespace Repair_BLL
{
    /// <summary>
    /// SOLLAZO_RepairPhoto_BLL（报修图片）
    /// </summary>
    public class SOLLAZO_RepairPhoto_BLL
    {
        private SOLLAZO_RepairPhoto_DAL service = new SOLLAZO_RepairPhoto_DAL();

        #region 公共方法
        /// <summary>
        /// 添加
        /// </summary>
        public bool Add(SOLLAZO_RepairPhoto_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }
        #endregion

        #region 应用方法
        /// <summary>
        /// 图片保存目录（相对站点根目录）
        /// </summary>
        public string GetSaveDir()
        {
            // Returned with no leading or trailing slash, so joining it to a root path needs a
            // separator.
            return "control/upload/repair";
        }

        /// <summary>
        /// 是否允许的图片格式（扩展名为小写并带点，如 .jpg）
        /// </summary>
        public static bool IsAllowImg(string ext)
        {
            // This is a plain Contains on SOLLAZO_Config_BLL.allowImgList, so the caller must pass
            // the extension already in the list's form, such as ".jpg" rather than "JPG".
            return SOLLAZO_Config_BLL.allowImgList.Contains(ext);
        }

        /// <summary>
        /// 报修的图片
        /// </summary>
        public DataTable RepairPhoto(Guid rid)
        {
            return service.RepairPhoto(rid);
        }

        /// <summary>
        /// 报修的图片（事务内）
        /// </summary>
        public DataTable RepairPhoto(Guid rid, SqlTransaction tran)
        {
            // Overload for reading photos on the connection of an open transaction.
            return service.RepairPhoto(rid, tran);
        }
        #endregion
    }
}
