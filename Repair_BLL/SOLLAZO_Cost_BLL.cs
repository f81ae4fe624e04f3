/*
 * Business layer for cost records. It passes paging, insert, update, delete, existence and lookup
 * calls to a data-access object, and turns the DataRows it returns into SOLLAZO_Cost_Model
 * objects. Overloads taking a SqlTransaction let several writes share one transaction; the ones
 * without it pass null. The multi-key Delete and SaveCost open their own connection and
 * transaction from WebConnection.ConnectionString and commit after their loop. GetCostClassName
 * maps the CostClass enum to a Chinese display label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Repair_DBUtility;
using Repair_Model;
using Repair_DAL;
using Repair_Common;

namespace Repair_BLL
{
    /// <summary>
    /// SOLLAZO_Cost_BLL
    /// </summary>
    public class SOLLAZO_Cost_BLL
    {
        /// <summary>
        /// Each BLL instance owns one data-access object, and every data call in the class goes
        /// through it.
        /// </summary>
        private SOLLAZO_Cost_DAL service = new SOLLAZO_Cost_DAL();

        #region 公共方法
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param,
               int pageStart, int pageEnd, out int count)
        {
            // A direct pass-through; count is filled by the data-access call.
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        public bool Add(SOLLAZO_Cost_Model model)
        {
            return service.Add(model, null);
        }
        /// <summary>
        /// 添加
        /// </summary>
        public bool Add(SOLLAZO_Cost_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(SOLLAZO_Cost_Model model)
        {
            return service.Update(model, null);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(SOLLAZO_Cost_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(params string[] keys)
        {
            // Each key must be a GUID string, or new Guid throws FormatException. A single key is
            // deleted outside any transaction and gives 1 or 0. Several keys share one
            // transaction, and the result counts deletes that reported true, so three keys with
            // one false result give 2. An empty array returns 0.
            if (keys.Length == 1)
            {
                // The condition text is c_id=@c_id, and the key value goes in through the
                // parameter built by c_idParam.
                return service.Delete(string.Format("{0}=@{0}", "c_id"), null, service.c_idParam(new Guid(keys[0]))) ? 1 : 0;
            }
            else if (keys.Length > 1)
            {
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int i = 0;
                    foreach (string key in keys)
                    {
                        if (Delete(new Guid(key), tran))
                        {
                           i++; 
                        }
                    }
                    // The commit runs after the loop whatever each delete reported, so a delete
                    // that returned false does not undo the others.
                    tran.Commit();
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format("{0}=@{0}", "c_id"), tran, service.c_idParam(key));
        }
        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(Guid key)
        {
            return service.Delete(string.Format("{0}=@{0}", "c_id"), null, service.c_idParam(key));
        }
        /// <summary>
        /// 某个字段value是否存在
        /// </summary>
        public bool isExist(string columnName, Object value)
        {
            // The column name appears on both sides of the condition: columnName c_info yields
            // c_info = @c_info, with value bound as a parameter.
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }
        public SOLLAZO_Cost_Model GetModel(Guid key)
        {
            // A null row from the data layer becomes null here, because DataRowToModel maps null
            // to null.
            return DataRowToModel(service.GetModelData(key, null));
        }
        /// <summary>
        /// 获取详细信息
        /// </summary>
        public SOLLAZO_Cost_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }
        /// <summary>
        /// DataRow转Model
        /// </summary>
        public SOLLAZO_Cost_Model DataRowToModel(DataRow row)
        {
            // Each of the nine columns is tested against DBNull. A present value is converted and
            // stored; a NULL sets the matching DBNull_ flag and leaves the property at its
            // default. A row without one of these columns throws ArgumentException from the
            // indexer.
            if (row != null)
            {
                SOLLAZO_Cost_Model model = new SOLLAZO_Cost_Model();
                if (row["c_id"] != Convert.DBNull)
                {
                    // Guid, int, decimal and DateTime values are rebuilt from their ToString text,
                    // so parsing happens under the current culture.
                    model.c_id = new Guid(row["c_id"].ToString());
                }
                else
                {
                    model.DBNull_c_id = true;
                }
                if (row["c_rid"] != Convert.DBNull)
                {
                    model.c_rid = new Guid(row["c_rid"].ToString());
                }
                else
                {
                    model.DBNull_c_rid = true;
                }
                if (row["c_index"] != Convert.DBNull)
                {
                    model.c_index = int.Parse(row["c_index"].ToString());
                }
                else
                {
                    model.DBNull_c_index = true;
                }
                if (row["c_class"] != Convert.DBNull)
                {
                    model.c_class = int.Parse(row["c_class"].ToString());
                }
                else
                {
                    model.DBNull_c_class = true;
                }
                if (row["c_amounts"] != Convert.DBNull)
                {
                    model.c_amounts = decimal.Parse(row["c_amounts"].ToString());
                }
                else
                {
                    model.DBNull_c_amounts = true;
                }
                if (row["c_info"] != Convert.DBNull)
                {
                    // Text columns are cast directly, so they must hold string values.
                    model.c_info = (string)row["c_info"];
                }
                else
                {
                    model.DBNull_c_info = true;
                }
                if (row["c_details"] != Convert.DBNull)
                {
                    model.c_details = (string)row["c_details"];
                }
                else
                {
                    model.DBNull_c_details = true;
                }
                if (row["c_cdate"] != Convert.DBNull)
                {
                    model.c_cdate = DateTime.Parse(row["c_cdate"].ToString());
                }
                else
                {
                    model.DBNull_c_cdate = true;
                }
                if (row["c_udate"] != Convert.DBNull)
                {
                    model.c_udate = DateTime.Parse(row["c_udate"].ToString());
                }
                else
                {
                    model.DBNull_c_udate = true;
                }
                return model;
            }
            return null;
        }
        /// <summary>
        /// DataTable转List
        /// </summary>
        public List<SOLLAZO_Cost_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_Cost_Model> ls = new List < SOLLAZO_Cost_Model>();
            // An empty table gives an empty list, never null; a null dt throws.
            if (dt.Rows.Count <= 0)
            {
                return ls;
            }
            foreach (DataRow row in dt.Rows)
            {
                ls.Add(DataRowToModel(row));
            }
            return ls;
        }

        #endregion

        #region 应用方法

        /// <summary>
        /// 保存维护费用
        /// </summary>
        public bool SaveCost(List<SOLLAZO_Cost_Model> costlist)
        {
            // All costs are inserted in one transaction on a new connection. The first Add that
            // returns false rolls back every earlier insert and the method returns false. An empty
            // list commits nothing and returns true.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                foreach (SOLLAZO_Cost_Model model in costlist)
                {
                    if (!Add(model, tran))
                    {
                        tran.Rollback();
                        return false; 
                    }
                }
                //全部保存修改成功
                tran.Commit();
                return true;
            }
        }


        /// <summary>
        /// 根据报修单号获取报修费用
        /// </summary>
        /// <param name="id">报修单号</param>
        /// <returns></returns>
        public DataTable GetRepairCost(Guid id)
        {
            return service.GetRepairCost(id);
        }

        /// <summary>
        /// 根据费用类别返回类别的描述
        /// </summary>
        /// <param name="costClass"></param>
        /// <returns></returns>
        public static string GetCostClassName(int costClass)
        {
            string str = string.Empty;
            // The int is cast to CostClass, and any value other than the three handled members
            // returns an empty string.
            switch ((CostClass)costClass)
            {
                case CostClass.QI_TA:
                    str = "其他费用";
                    break;
                case CostClass.CAI_LIAO:
                    str = "材料费用";
                    break;
                case CostClass.REN_GONG:
                    str = "人工费用";
                    break;
            }
            return str;
        }
        #endregion
    }
}
