/*
 * Business wrapper for leave records. It forwards paging and inserts to SOLLAZO_Leave_DAL and adds
 * a delete that checks the owner. Delete builds the filter "le_id=@le_id and le_uid=@le_uid", so a
 * row is removed only when both its key and its owner match uid. Several keys are deleted one by
 * one inside one transaction, and the method returns how many rows were actually deleted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Repair_DBUtility;
using Repair_Model;
using Repair_DAL;

namespace Repair_BLL
{
    /// <summary>
    /// SOLLAZO_Leave_BLL
    /// </summary>
    public class SOLLAZO_Leave_BLL
    {
        private SOLLAZO_Leave_DAL service = new SOLLAZO_Leave_DAL();

        #region 公共方法
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param,
               int pageStart, int pageEnd, out int count)
        {
            // The page rows come back as the return value and the total count through the out
            // parameter, both straight from the data layer.
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        /// <summary>
        /// 添加
        /// </summary>
        public bool Add(SOLLAZO_Leave_Model model)
        {
            // No transaction is supplied, so this insert is not tied to any other statement.
            return service.Add(model, null);
        }
        /// <summary>
        /// 删除用户自己的留言
        /// </summary>
        public int Delete(Guid uid, params string[] keys)
        {
            // Exactly one key opens no transaction and yields 1 or 0. An empty key array falls
            // through to the final return 0.
            if (keys.Length == 1)
            {
                return service.Delete(string.Format("{0}=@{0} and {1}=@{1}", "le_id", "le_uid"), null, service.le_idParam(new Guid(keys[0])), service.le_uidParam(uid)) ? 1 : 0;
            }
            else if (keys.Length > 1)
            {
                // The multi-key path opens its own connection from WebConnection.ConnectionString
                // and binds every delete to the one transaction.
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int i = 0;
                    foreach (string key in keys)
                    {
                        // A false result, for example a key owned by another user, only skips the
                        // count and does not stop the loop.
                        if (service.Delete(string.Format("{0}=@{0} and {1}=@{1}", "le_id", "le_uid"), tran, service.le_idParam(new Guid(key)), service.le_uidParam(uid)))
                        {
                            i++;
                        }
                    }
                    // If new Guid throws on a malformed key, this Commit is never reached and the
                    // exception leaves the method.
                    tran.Commit();
                    return i;
                }
            }
            return 0;
        }
        #endregion
    }
}
