/*
 * Business layer for reassignment records of repair orders, built on SOLLAZO_Reassigned_DAL. The
 * basic add, update, delete and existence methods delegate to the DAL, taking an optional
 * SqlTransaction. GetModel and DataRowToModel turn rows into models and mark NULL columns through
 * the DBNull_ flags. The workflow methods ReReassignedRequest, ReassignedApproval,
 * ReassignedRejected and DeleteReassigned each open their own connection and transaction. Each
 * coordinates the reassignment row, a process log entry written through SOLLAZO_Process_BLL, and
 * the state or leader of the repair order, and commits only after every step returns true.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Repair_Model;
using Repair_DBUtility;

namespace Repair_BLL
{
    //SOLLAZO_Reassigned

    public class SOLLAZO_Reassigned_BLL
    {
        /// <summary>
        /// One DAL instance per BLL object; all data access in this class goes through it, except
        /// the repair-order and process objects created inside the workflow methods.
        /// </summary>
        private readonly Repair_DAL.SOLLAZO_Reassigned_DAL service = new Repair_DAL.SOLLAZO_Reassigned_DAL();
        public SOLLAZO_Reassigned_BLL() { }

        #region  BasicMethod
        /// <summary>
        /// Pass-through to the DAL. The column, from, where and order text go to it unchanged;
        /// values belong in param, and count is filled by the DAL.
        /// </summary>
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param,
                                 int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Repair_Model.SOLLAZO_Reassigned_Model model)
        {
            // Passes a null transaction. Use the overload with tran to join an existing
            // transaction.
            return service.Add(model, null);
        }

        public bool Add(Repair_Model.SOLLAZO_Reassigned_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据        
        /// </summary>
        public bool Update(Repair_Model.SOLLAZO_Reassigned_Model model)
        {
            return service.Update(model, null);
        }

        public bool Update(Repair_Model.SOLLAZO_Reassigned_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }

        /// <summary>
        /// With one key, deletes without a transaction and returns 1 or 0. With several keys,
        /// deletes them all in one transaction, counts those that returned true, and commits even
        /// if some returned false. With no keys, returns 0. A key that is not valid GUID text makes
        /// new Guid throw a FormatException.
        /// </summary>
        public int Delete(params string[] keys)
        {
            if (keys.Length == 1)
            {
                // Builds the condition "rd_id=@rd_id", and rd_idParam supplies the matching
                // parameter.
                return service.Delete(string.Format(@"{0}=@{0}", "rd_id"), null, service.rd_idParam(new Guid(keys[0]))) ? 1 : 0;
            }
            else if (keys.Length > 1)
            {
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int count = 0;
                    foreach (string key in keys)
                    {
                        bool flag = Delete(new Guid(key), tran);
                        if (flag) count++;
                    }
                    tran.Commit();
                    return count;
                }

            }
            return 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format(@"{0}=@{0}", "rd_id"), tran, service.rd_idParam(key));
        }

        public bool Delete(Guid key)
        {
            return service.Delete(string.Format(@"{0}=@{0}", "rd_id"), null, service.rd_idParam(key));
        }

        public bool isExist(string columnName, object value)
        {
            // The column name is formatted directly into the condition text, so only names
            // matching ^\w+$ are accepted; others return false without querying. The value is sent
            // as a parameter, for example rd_state = @rd_state.
            if (string.IsNullOrEmpty(columnName) || !System.Text.RegularExpressions.Regex.IsMatch(columnName, @"^\w+$"))
            {
                return false;
            }
            return service.isExist(string.Format(@"{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }
        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// Returns null when the DAL returns no row, because DataRowToModel maps a null row to
        /// null.
        /// </summary>
        public Repair_Model.SOLLAZO_Reassigned_Model GetModel(Guid key)
        {
            return DataRowToModel(service.GetModelData(key, null));
        }

        public Repair_Model.SOLLAZO_Reassigned_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// Maps each column either to the model property or, when the value is DBNull, to the
        /// matching DBNull_ flag set to true. GUIDs, ints and dates are parsed from the value's
        /// ToString text.
        /// </summary>
        public Repair_Model.SOLLAZO_Reassigned_Model DataRowToModel(DataRow row)
        {
            if (row != null)
            {
                Repair_Model.SOLLAZO_Reassigned_Model model = new Repair_Model.SOLLAZO_Reassigned_Model();
                if (row["rd_id"] != DBNull.Value)
                {
                    model.rd_id = new Guid(row["rd_id"].ToString());
                }
                else
                {
                    model.DBNull_rd_id = true;
                }
                if (row["rd_index"] != DBNull.Value)
                {
                    model.rd_index = int.Parse(row["rd_index"].ToString());
                }
                else
                {
                    model.DBNull_rd_index = true;
                }
                if (row["rd_rid"] != DBNull.Value)
                {
                    model.rd_rid = new Guid(row["rd_rid"].ToString());
                }
                else
                {
                    model.DBNull_rd_rid = true;
                }
                if (row["rd_lid"] != DBNull.Value)
                {
                    model.rd_lid = new Guid(row["rd_lid"].ToString());
                }
                else
                {
                    model.DBNull_rd_lid = true;
                }
                if (row["rd_state"] != DBNull.Value)
                {
                    model.rd_state = int.Parse(row["rd_state"].ToString());
                }
                else
                {
                    model.DBNull_rd_state = true;
                }
                // A direct cast, so the rd_why column must hold a string value when it is not
                // NULL.
                if (row["rd_why"] != DBNull.Value)
                {
                    model.rd_why = (string) row["rd_why"];
                }
                else
                {
                    model.DBNull_rd_why = true;
                }
                if (row["rd_cdate"] != DBNull.Value)
                {
                    model.rd_cdate = DateTime.Parse(row["rd_cdate"].ToString());
                }
                else
                {
                    model.DBNull_rd_cdate = true;
                }
                if (row["rd_udate"] != DBNull.Value)
                {
                    model.rd_udate = DateTime.Parse(row["rd_udate"].ToString());
                }
                else
                {
                    model.DBNull_rd_udate = true;
                }

                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// An empty table yields an empty list rather than null. Otherwise there is one model per
        /// row, in row order.
        /// </summary>
        public List<Repair_Model.SOLLAZO_Reassigned_Model> DataTableToList(DataTable dt)
        {
            List<Repair_Model.SOLLAZO_Reassigned_Model> modelList = new List<Repair_Model.SOLLAZO_Reassigned_Model>();
            if (dt.Rows.Count == 0)
            {
                return modelList;
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    modelList.Add(DataRowToModel(row));
                }
                return modelList;
            }
        }

        #endregion  ExtensionMethod

        //重新改派申请
        public bool ReReassignedRequest(Repair_Model.SOLLAZO_Reassigned_Model rmodel)
        {
            // Runs three steps in one transaction in this order: insert the request, log a
            // RE_ASSIGNED process entry for the repair, then set the repair to REASSIGNMENT. A
            // false result from any step rolls back all of them.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                if (!this.Add(rmodel, tran))
                {
                    tran.Rollback();
                    return false;
                }

                SOLLAZO_Process_BLL pbll = new SOLLAZO_Process_BLL();
                Repair_Model.SOLLAZO_Process_Model pmodel = new SOLLAZO_Process_Model();
                pmodel.p_id = Guid.NewGuid();
                pmodel.p_process = SOLLAZO_Process_BLL.RE_ASSIGNED;
                pmodel.p_rid = rmodel.rd_rid;
                // The reassignment reason becomes the process log description.
                pmodel.p_discription = rmodel.rd_why;
                pmodel.p_cdate = DateTime.Now;
                // p_udate is set to exactly the same instant as p_cdate.
                pmodel.p_udate = pmodel.p_cdate;

                if (!pbll.Add(pmodel, tran))
                {
                    tran.Rollback();
                    return false;
                }

                //更新状态
                Repair_DAL.SOLLAZO_Repair_DAL repair = new Repair_DAL.SOLLAZO_Repair_DAL();
                if (!repair.UpdateState(rmodel.rd_rid, RepairState.REASSIGNMENT, tran))
                {
                    tran.Rollback();
                    return false;
                }

                tran.Commit();
                return true;

            }
        }


        /// <summary>
        /// 改派处理
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        public DataTable RepairReassigned(Guid rid)
        {
            return service.RepairReassigned(rid);
        }

        /// <summary>
        /// 获取改派状态标签
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetStateHtmlLabel(int state)
        {
            string ret = string.Empty;
            // Maps the reassignment state to a colored HTML span. A value outside the three cases
            // gives an empty string.
            switch ((ReassignedState)state)
            {
                case ReassignedState.WEI_CHA_KAN:
                    ret = "<span class=' text-danger'>未查看</span>";
                    break;
                case ReassignedState.WEI_TONG_GUO:
                    ret = "<span class=' text-default'>驳回</span>";
                    break;

                case ReassignedState.TONG_GUO:
                    ret = "<span class=' text-success'>批准</span>";
                    break;

            }
            return ret;
        }


        /// <summary>
        /// 批准改派
        /// </summary>
        /// <param name="rdid">改派表ID</param>
        /// <param name="leader">负责人ID</param>
        /// <returns></returns>
        public bool ReassignedApproval(Guid rdid, Guid leader)
        {
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                // RepeatableRead keeps the rows read below from being changed by other
                // transactions until this one ends, so the state check and the updates see
                // consistent data.
                SqlTransaction tran = conn.BeginTransaction(System.Data.IsolationLevel.RepeatableRead);
                SOLLAZO_Reassigned_BLL rebll = new SOLLAZO_Reassigned_BLL();
                // A separate BLL instance is used, but it reads through the same transaction.
                var reModel = rebll.GetModel(rdid, tran);
                if (reModel == null)
                {
                    return false;
                }
                SOLLAZO_Repair_BLL rbll = new SOLLAZO_Repair_BLL();
                var rModel = rbll.GetModel(reModel.rd_rid, tran);
                //已经处理就不在执行操作
                if (rModel.r_state != (int)RepairState.REASSIGNMENT)
                {
                    return false;
                }

                //更新改派状态
                if (!service.Approval(rdid, tran))
                {
                    tran.Rollback();
                    return false;
                }

                SOLLAZO_Process_BLL pbll = new SOLLAZO_Process_BLL();
                Repair_Model.SOLLAZO_Process_Model pmodel = new SOLLAZO_Process_Model();
                pmodel.p_id = Guid.NewGuid();
                pmodel.p_process = SOLLAZO_Process_BLL.ASSIGNED;

                SOLLAZO_Leader_BLL lbll = new SOLLAZO_Leader_BLL();
                // The leader is read only to put the leader's name into the process log
                // description.
                var lmodel = lbll.GetModel(leader, tran);

                pmodel.p_discription = string.Format("指派【{0}】为维修负责人！", lmodel.l_name);
                pmodel.p_rid = reModel.rd_rid;
                pmodel.p_cdate = DateTime.Now;
                pmodel.p_udate = DateTime.Now;

                if (!pbll.Add(pmodel, tran))
                {
                    tran.Rollback();
                    return false;
                }

                //修改维修负责人
                if (!rbll.ModifyLeader(reModel.rd_rid, leader, tran))
                {
                    tran.Rollback();
                    return false;
                }

                tran.Commit();
                return true;
            }
        }

        /// <summary>
        /// 返回改派申请状态列表
        /// </summary>
        /// <returns></returns>
        public DataTable ReassignedStateNumber()
        {
            // Pass-through to the DAL's per-state listing.
            return service.ReassignedStateNumber();
        }

        public int GetReassignedNotLookNumber()
        {
            // Pass-through to the DAL's count.
            return service.GetReassignedNotLookNumber();
        }

        /// <summary>
        /// 驳回改派处理
        /// </summary>
        /// <returns></returns>
        public bool ReassignedRejected(Guid key, string why)
        {
            // Mirrors ReassignedApproval in the same order. It checks the repair is in
            // REASSIGNMENT, marks the reassignment rejected, logs RE_REJECT with the given reason,
            // then returns the repair order to PENGDING.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction(System.Data.IsolationLevel.RepeatableRead);
                SOLLAZO_Reassigned_BLL rebll = new SOLLAZO_Reassigned_BLL();
                var reModel = rebll.GetModel(key, tran);
                if (reModel == null)
                {
                    return false;
                }
                SOLLAZO_Repair_BLL rbll = new SOLLAZO_Repair_BLL();
                var rModel = rbll.GetModel(reModel.rd_rid, tran);
                //已经处理就不在执行操作
                if (rModel.r_state != (int)RepairState.REASSIGNMENT)
                {
                    return false;
                }

                //更新改派状态
                if (!service.Rejected(key, tran))
                {
                    tran.Rollback();
                    return false;
                }

                SOLLAZO_Process_BLL pbll = new SOLLAZO_Process_BLL();
                Repair_Model.SOLLAZO_Process_Model pmodel = new SOLLAZO_Process_Model();
                pmodel.p_id = Guid.NewGuid();
                pmodel.p_process = SOLLAZO_Process_BLL.RE_REJECT;

                pmodel.p_discription =why;
                pmodel.p_rid = reModel.rd_rid;
                pmodel.p_cdate = DateTime.Now;
                pmodel.p_udate = DateTime.Now;

                if (!pbll.Add(pmodel, tran))
                {
                    tran.Rollback();
                    return false;
                }

                //修改状态初始化
                if (!rbll.ModifyState(reModel.rd_rid,RepairState.PENGDING, tran))
                {
                    tran.Rollback();
                    return false;
                }

                tran.Commit();
                return true;
            }


        }


        /// <summary>
        /// 删除改派并更新维修单状态为默认
        /// </summary>
        /// <param name="rdid"></param>
        /// <returns></returns>
        public bool DeleteReassigned(Guid rdid)
        {
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                // Deletion is allowed only while the request is still WEI_CHA_KAN. The repair
                // order then goes back to PENGDING in the same transaction.
                SqlTransaction tran = conn.BeginTransaction(System.Data.IsolationLevel.RepeatableRead);
                SOLLAZO_Reassigned_BLL rebll = new SOLLAZO_Reassigned_BLL();
                Repair_Model.SOLLAZO_Reassigned_Model reModel = rebll.GetModel(rdid, tran);
                //已经处理就不在执行操作
                if (reModel.rd_state != (int)ReassignedState.WEI_CHA_KAN)
                {
                    tran.Rollback();
                    return false;
                }

                //删除改派
                if (!this.Delete(rdid, tran))
                {
                    tran.Rollback();
                    return false;
                }
              
                //修改状态初始化
                SOLLAZO_Repair_BLL rbll = new SOLLAZO_Repair_BLL();
                // Resets the repair order after the reassignment row is gone, so both changes
                // commit or roll back together.
                if (!rbll.ModifyState(reModel.rd_rid, RepairState.PENGDING, tran))
                {
                    tran.Rollback();
                    return false;
                }

                tran.Commit();
                return true;
            }
        }
    }
}
