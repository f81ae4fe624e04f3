/*
 * Business layer for repair requests. Simple create, read, update and delete calls forward to a
 * SOLLAZO_Repair_DAL field. The multi-step operations open their own connection and transaction,
 * so the repair row, the process records written through SOLLAZO_Process_BLL and any photo rows
 * written through SOLLAZO_RepairPhoto_BLL commit or roll back together. Deleting or cancelling a
 * repair first reads its photo rows, then changes the database, and only after success removes the
 * photo files, located through the current HttpContext. State changes follow a transition table in
 * the private RepairStateModify, and static helpers map priority, state and evaluation codes to
 * Chinese text or styled HTML spans.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Repair_Model;
using Repair_DAL;
using Repair_DBUtility;
using System.Web;
using System.IO;


namespace Repair_BLL
{
    public class SOLLAZO_Repair_BLL
	{
        /// <summary>
        /// Each instance owns one DAL object, and every data method in this class uses it; there is
        /// no other per-instance state.
        /// </summary>
        SOLLAZO_Repair_DAL service = new SOLLAZO_Repair_DAL();

        #region 数据访问基础方法

        /// <summary>
        /// The SQL fragments go to the DAL unchanged; where should use parameters from param, and
        /// count receives the DAL's out value.
        /// </summary>
        public DataTable Pageing(String column, String from, String where, String order, SqlParameter[] param,
                                 int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        /// <summary>
        /// The overloads without a transaction pass null; use the transaction overloads to enlist
        /// an insert or update in a caller's transaction, as AddRepair does.
        /// </summary>
        public bool Add(SOLLAZO_Repair_Model model)
        {
            return service.Add(model, null);
        }

        public bool Add(SOLLAZO_Repair_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }

        public bool Update(SOLLAZO_Repair_Model model)
        {
            return service.Update(model, null);
        }

        public bool Update(SOLLAZO_Repair_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }


        /// <summary>
        /// Returns how many keys the DAL reported deleted. One key is deleted without a transaction
        /// and the result becomes 1 or 0; several keys run in a shared transaction; an empty array
        /// gives 0. Every key must be Guid text, or new Guid throws FormatException. Example: for
        /// three keys where one matches no row, the result is 2.
        /// </summary>
        public int Delete(params String[] keys)
        {
            if (keys.Length == 1)
            {
                return service.Delete(String.Format("{0}=@{0}", SOLLAZO_Repair_Model._.r_id), null,
                service.r_idParam(new Guid(keys[0]))) ? 1 : 0;
            }
            else if (keys.Length > 1)
            {
                // Disposing the connection at the end of the using block closes it, and SqlClient
                // rolls back any transaction still pending at that point, so an exception before
                // Commit leaves none of these deletes applied.
                using (SqlConnection Conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    Conn.Open();
                    // A per-key failure only leaves that key out of the count; the remaining
                    // deletes still run and the batch is committed.
                    SqlTransaction Tran = Conn.BeginTransaction();
                    int result = 0;
                    foreach (String key in keys)
                        if (Delete(new Guid(key), Tran))
                            result += 1;
                    Tran.Commit();
                    return result;
                }
            }
            else return 0;
        }

        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(String.Format("{0}=@{0}", SOLLAZO_Repair_Model._.r_id), tran,
                service.r_idParam(key));
        }

        public bool Delete(Guid key)
        {
            return service.Delete(String.Format("{0}=@{0}", SOLLAZO_Repair_Model._.r_id), null,
                service.r_idParam(key));
        }

        public Boolean isExist(String columnName, Object value)
        {
            return service.isExist(String.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        public SOLLAZO_Repair_Model GetModel(Guid key)
        {
            return DataRowToModel(service.GetModelData(key, null));
        }

        public SOLLAZO_Repair_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// Returns null for a null row. Each of the 19 columns is copied only when it is not
        /// DBNull; otherwise its DBNull_ flag is set so later code can tell a database null from a
        /// default. Guid, int and DateTime values are parsed from their ToString text, so every
        /// column must be present and hold text that parses.
        /// </summary>
        public SOLLAZO_Repair_Model DataRowToModel(DataRow row)
        {

            if (row != null)
            {
                SOLLAZO_Repair_Model model = new SOLLAZO_Repair_Model();

                if (row["r_id"] != Convert.DBNull)
                {
                    model.r_id = new Guid(row["r_id"].ToString());
                }
                else
                {
                    model.DBNull_r_id = true;
                }

                if (row["r_uid"] != Convert.DBNull)
                {
                    model.r_uid = new Guid(row["r_uid"].ToString());
                }
                else
                {
                    model.DBNull_r_uid = true;
                }

                if (row["r_index"] != Convert.DBNull)
                {
                    model.r_index = Int32.Parse(row["r_index"].ToString());
                }
                else
                {
                    model.DBNull_r_index = true;
                }

                if (row["r_title"] != Convert.DBNull)
                {
                    model.r_title = (String)row["r_title"];
                }
                else
                {
                    model.DBNull_r_title = true;
                }

                if (row["r_priority"] != Convert.DBNull)
                {
                    model.r_priority = Int32.Parse(row["r_priority"].ToString());
                }
                else
                {
                    model.DBNull_r_priority = true;
                }

                if (row["r_linkMan"] != Convert.DBNull)
                {
                    model.r_linkMan = (String)row["r_linkMan"];
                }
                else
                {
                    model.DBNull_r_linkMan = true;
                }

                if (row["r_phone"] != Convert.DBNull)
                {
                    model.r_phone = (String)row["r_phone"];
                }
                else
                {
                    model.DBNull_r_phone = true;
                }

                if (row["r_address"] != Convert.DBNull)
                {
                    model.r_address = (String)row["r_address"];
                }
                else
                {
                    model.DBNull_r_address = true;
                }

                if (row["r_description"] != Convert.DBNull)
                {
                    model.r_description = (String)row["r_description"];
                }
                else
                {
                    model.DBNull_r_description = true;
                }

                if (row["r_lid"] != Convert.DBNull)
                {
                    model.r_lid = new Guid(row["r_lid"].ToString());
                }
                else
                {
                    model.DBNull_r_lid = true;
                }

                if (row["r_state"] != Convert.DBNull)
                {
                    model.r_state = Int32.Parse(row["r_state"].ToString());
                }
                else
                {
                    model.DBNull_r_state = true;
                }

                if (row["r_evaluation"] != Convert.DBNull)
                {
                    model.r_evaluation = Int32.Parse(row["r_evaluation"].ToString());
                }
                else
                {
                    model.DBNull_r_evaluation = true;
                }

                if (row["r_speed"] != Convert.DBNull)
                {
                    model.r_speed = Int32.Parse(row["r_speed"].ToString());
                }
                else
                {
                    model.DBNull_r_speed = true;
                }

                if (row["r_attitude"] != Convert.DBNull)
                {
                    model.r_attitude = Int32.Parse(row["r_attitude"].ToString());
                }
                else
                {
                    model.DBNull_r_attitude = true;
                }

                if (row["r_quality"] != Convert.DBNull)
                {
                    model.r_quality = Int32.Parse(row["r_quality"].ToString());
                }
                else
                {
                    model.DBNull_r_quality = true;
                }

                if (row["r_eContent"] != Convert.DBNull)
                {
                    model.r_eContent = (String)row["r_eContent"];
                }
                else
                {
                    model.DBNull_r_eContent = true;
                }

                if (row["r_edate"] != Convert.DBNull)
                {
                    model.r_edate = DateTime.Parse(row["r_edate"].ToString());
                }
                else
                {
                    model.DBNull_r_edate = true;
                }

                if (row["r_cdate"] != Convert.DBNull)
                {
                    model.r_cdate = DateTime.Parse(row["r_cdate"].ToString());
                }
                else
                {
                    model.DBNull_r_cdate = true;
                }

                if (row["r_udate"] != Convert.DBNull)
                {
                    model.r_udate = DateTime.Parse(row["r_udate"].ToString());
                }
                else
                {
                    model.DBNull_r_udate = true;
                }

                return model;
            }
            else return null;
        }

        /// <summary>
        /// Always returns a list, with one model per row in table order and empty for a table with
        /// no rows; dt must not be null.
        /// </summary>
        public List<SOLLAZO_Repair_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_Repair_Model> models = new List<SOLLAZO_Repair_Model>();

            if (dt.Rows.Count == 0)
            {
                return models;
            }
            foreach (DataRow dr in dt.Rows)
            {
                models.Add(DataRowToModel(dr));
            }
            return models;
        }

        /// <summary>
        /// 保修信息删除，同时删除用户上传的相关图片文档
        /// </summary>
        /// <param name="rid">保修信息的用户id</param>
        /// <returns></returns>
        public bool DeleteRepair(Guid rid)
        {
            // The photo rows are read before the database delete, so their stored paths are still
            // available for removing the files afterwards.
            SOLLAZO_RepairPhoto_BLL bll = new SOLLAZO_RepairPhoto_BLL();
            DataTable dt = bll.RepairPhoto(rid);
            // The DAL delete runs without a caller transaction. Files are removed only when it
            // reports success, and File.Exists skips any file that is already gone.
            bool flag = service.DeleteRepair(rid);
            if (flag)
            {
                //文件删除
                foreach (DataRow dr in dt.Rows)
                {
                    string filePath = (String)dr[SOLLAZO_RepairPhoto_Model._.rp_path];
                    // rp_path is treated as relative to the application root: ~/ is prefixed and
                    // MapPath turns it into a physical path. This requires HttpContext.Current, so
                    // the method needs a live web request.
                    string realFilePath = HttpContext.Current.Server.MapPath(string.Format("~/{0}", filePath));
                    if (File.Exists(realFilePath))
                    {
                        File.Delete(realFilePath);
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 删除多条维修信息，同时删除上传的相关图片文档
        /// </summary>
        /// <param name="rlist">维修信息用户id数组</param>
        /// <returns></returns>
        public int DeleteRepairList(String[] rlist)
        {
            // Deletes every listed repair in one transaction and returns how many the DAL reported
            // deleted. An id that fails is left out of the count but does not stop the commit.
            // Each entry must be Guid text, or new Guid throws FormatException before any commit.
            using (SqlConnection conn = new SqlConnection(Repair_DBUtility.WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                int result = 0;
                // Physical paths are collected here instead of being deleted at once, so that no
                // file is removed while its repair's delete is still uncommitted.
                List<string> deleteFiles = new List<string>();
                foreach (String r_id in rlist)
                {

                    Guid rid = new Guid(r_id);
                    SOLLAZO_RepairPhoto_BLL bll = new SOLLAZO_RepairPhoto_BLL();
                    // Passing tran keeps the photo read inside the same transaction as the deletes
                    // on this connection.
                    DataTable dt = bll.RepairPhoto(rid, tran);
                    bool flag = service.DeleteRepair(rid, tran);
                    if (flag)
                    {
                        //提交后再删除文件
                        foreach (DataRow dr in dt.Rows)
                        {
                            string filePath = (String)dr[SOLLAZO_RepairPhoto_Model._.rp_path];
                            deleteFiles.Add(HttpContext.Current.Server.MapPath(string.Format("~/{0}", filePath)));
                        }
                        result += 1;
                    }
                }
                // Files are deleted only after the commit succeeds; a missing file is skipped by
                // File.Exists.
                tran.Commit();
                //文件删除
                foreach (string realFilePath in deleteFiles)
                {
                    if (File.Exists(realFilePath))
                    {
                        File.Delete(realFilePath);
                    }
                }
                return result;
            }
        }
       #endregion

        #region 业务逻辑方法

        /// <summary>
        /// Maps a priority code to its Chinese name; any int that matches none of the four Priority
        /// members yields an empty string.
        /// </summary>
        public static string GetPriorityName(int priority)
        {
            string lbl = string.Empty;
            switch ((Priority)priority)
            {
                case Priority.LI_KE:
                    lbl = "立刻";
                    break;
                case Priority.PU_TONG:
                    lbl = "普通";
                    break;
                case Priority.YOU_XIAN:
                    lbl = "优先";
                    break;

                case Priority.ZHAN_HUAN:
                    lbl = "允许暂缓";
                    break;
            }
            return lbl;
        }

        /// <summary>
        /// 获取紧急情况的文字标签
        /// </summary>
        /// <param name="priority">0：立刻,2：普通,1：优先,3：允许暂缓</param>
        /// <returns></returns>
        public static string GetPriorityHtmlLabel(int priority)
        {
            // Same mapping as GetPriorityName, but wrapped in a span whose CSS class marks the
            // urgency; an unknown code gives an empty string, not an empty span.
            string lbl = string.Empty;
            switch ((Priority)priority)
            {
                case Priority.LI_KE:
                    lbl = "<span class='text-danger'>立刻</span>";
                    break;
                case Priority.PU_TONG:
                    lbl = "<span class='text-primary'>普通</span>";
                    break;
                case Priority.YOU_XIAN:
                    lbl = "<span class='text-warning'>优先</span>";
                    break;

                case Priority.ZHAN_HUAN:
                    lbl = "<span class='text-default'>允许暂缓</span>";
                    break;
            }
            return lbl;

        }

        /// <summary>
        /// 获得维修状态文字表示
        /// </summary>
        /// <param name="state"></param>
        /// <returns>
        /// -2：申请改派
        /// -1：没有分派,
        /// 0：等待处理,
        /// 1:处理中,
        /// 2：驳回,
        /// 3：完成
        /// </returns>
        public static string GetRepairStateHtmlLabel(int state)
        {
            // COMPLETE and COMPLETE_EVALUATION produce identical markup. An int outside the listed
            // RepairState members yields an empty string.
            string lbl = string.Empty;
            switch ((RepairState)state)
            {
                case RepairState.REASSIGNMENT:
                    lbl = "<span class='label label-warning'>申请改派</span>";
                    break;
                case RepairState.NOTASSIGNED:
                    lbl = "<span class='label label-danger'>未指派</span>";
                    break;
                case RepairState.PENGDING:
                    lbl = "<span class='label label-primary'>待处理</span>";
                    break;
                case RepairState.PROCESSING:
                    lbl = "<span class='label label-info'>处理中</span>";
                    break;
                case RepairState.REJECT:
                    lbl = "<span class='label label-default'>驳回</span>";
                    break;
                case RepairState.COMPLETE:
                    lbl = "<span class='label label-success'>维修完成</span>";
                    break;
                case RepairState.COMPLETE_EVALUATION:
                    lbl = "<span class='label label-success'>维修完成</span>";
                    break;
            }
            return lbl;
        }

        /// <summary>
        /// Takes the enum directly instead of an int. Both completion states share one label
        /// through case fall-through, and unlisted values give an empty string.
        /// </summary>
        public static string GetRepairStateName(RepairState state)
        {
            string lbl = string.Empty;
            switch (state)
            {
                case RepairState.REASSIGNMENT:
                    lbl = "申请改派";
                    break;
                case RepairState.NOTASSIGNED:
                    lbl = "未指派";
                    break;
                case RepairState.PENGDING:
                    lbl = "待处理";
                    break;
                case RepairState.PROCESSING:
                    lbl = "处理中";
                    break;
                case RepairState.REJECT:
                    lbl = "驳回";
                    break;
                case RepairState.COMPLETE:
                case RepairState.COMPLETE_EVALUATION:
                    lbl = "维修完成";
                    break;
            }
            return lbl;
        }

        /// <summary>
        ///评价文字表示
        /// </summary>
        /// <param name="evaluation"></param>
        /// <returns></returns>
        public static string GetEvaluationHtmlLabel(int evaluation)
        {
            // Only the three Evaluation members produce a span; any other code returns an empty
            // string.
            string lbl = string.Empty;
            switch ((Evaluation)evaluation)
            {
                case Evaluation.ChaPing:
                    lbl = "<span class='label label-default'>差评</span>";
                    break;
                case Evaluation.ZhongPing:
                    lbl = "<span class='label label-warning'>中评</span>";
                    break;
                case Evaluation.HaoPing:
                    lbl = "<span class='label label-danger'>好评</span>";
                    break;
            }
            return lbl;
        }

        /// <summary>
        /// RepairEvaluation uses this to build its process text. An unknown code yields an empty
        /// string there, so the logged text ends in empty brackets.
        /// </summary>
        public static string GetEvaluationTextLabel(int evaluation)
        {
            string lbl = string.Empty;
            switch ((Evaluation)evaluation)
            {
                case Evaluation.ChaPing:
                    lbl = "差评";
                    break;
                case Evaluation.ZhongPing:
                    lbl = "中评";
                    break;
                case Evaluation.HaoPing:
                    lbl = "好评";
                    break;
            }
            return lbl;
        }


        /// <summary>
        /// 分派组长
        /// </summary>
        /// <param name="leader">组长ID</param>
        /// <param name="rid">报修ID</param>
        /// <returns></returns>
        public bool AssignedLeader(Guid leader, Guid rid)
        {
            // Writes an ASSIGNED process record and then the leader assignment in one transaction.
            // If either step reports failure, the transaction is rolled back and false is
            // returned, so neither change is kept without the other.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();

                // p_rid links the process record to the repair being assigned; the description is
                // left empty because this step takes no note.
                SOLLAZO_Process_Model process = new SOLLAZO_Process_Model();
                process.p_id = Guid.NewGuid();
                process.p_process = SOLLAZO_Process_BLL.ASSIGNED;
                process.p_discription = string.Empty;
                process.p_rid = rid;
                process.p_cdate = DateTime.Now;
                process.p_udate = DateTime.Now;
                SOLLAZO_Process_BLL process_bll = new SOLLAZO_Process_BLL();

                // The process record goes in first; if the assignment fails after it, the rollback
                // removes that record too.
                if (!process_bll.Add(process, tran))
                {
                    tran.Rollback();
                    return false;
                }

                if (!service.AssignedLeader(leader, rid, tran))
                {
                    tran.Rollback();
                    return false;
                }
                tran.Commit();
                return true;
            }

        }
        /// <summary>
        /// 维修信息状态的转移
        /// </summary>
        /// <param name="rid">维修ID</param>
        /// <param name="state">想要转移的状态</param>
        /// <param name="note">备注</param>
        /// <returns></returns>
        public bool RepairStateModify(Guid rid, RepairState state, String note)
        {
            // Public entry point. It opens a RepeatableRead transaction, so the state read by the
            // private overload keeps its shared locks until the end. Other writers therefore can't
            // change that repair between the check and the update. It commits when the overload
            // returns true and rolls back otherwise.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction(IsolationLevel.RepeatableRead);
                bool result = RepairStateModify(rid, state, note, tran);
                if (result)
                {
                    tran.Commit();
                    return true;
                }
                else
                {
                    tran.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// Transition table: from PROCESSING a repair may move to COMPLETE, PENGDING or REJECT;
        /// from PENGDING only to PROCESSING or REJECT. Any other current state or target returns
        /// false before anything is written. Each allowed move adds a process record carrying the
        /// note and then updates the state, both on tran. rid must exist, because GetModel returns
        /// null for a missing row and the state read below would then throw.
        /// </summary>
        bool RepairStateModify(Guid rid, RepairState state, String note, SqlTransaction tran)
        {
            SOLLAZO_Repair_Model model = GetModel(rid, tran);
            // The stored int is cast directly, so it must match the values of RepairState.
            RepairState cstate = (RepairState)model.r_state;
            if (cstate == RepairState.PROCESSING)
            {
                SOLLAZO_Process_BLL bll = new SOLLAZO_Process_BLL();
                SOLLAZO_Process_Model process = new SOLLAZO_Process_Model();
                process.p_id = Guid.NewGuid();
                // The target state decides which process constant is logged. For example, current
                // PROCESSING with target PENGDING logs SOLLAZO_Process_BLL.PENGDING, while target
                // NOTASSIGNED hits default and returns false.
                switch (state)
                {
                    case RepairState.COMPLETE:
                        process.p_process = SOLLAZO_Process_BLL.COMPLETE;
                        break;
                    case RepairState.PENGDING:
                        process.p_process = SOLLAZO_Process_BLL.PENGDING;
                        break;
                    case RepairState.REJECT:
                        process.p_process = SOLLAZO_Process_BLL.REJECT;
                        break;
                    default:
                        return false;
                }
                // model.r_id is the same key as rid, because the model was loaded by rid.
                process.p_rid = model.r_id;
                process.p_discription = note;
                process.p_cdate = DateTime.Now;
                // p_udate copies p_cdate, so both timestamps are identical.
                process.p_udate = process.p_cdate;
                // A failure in either write returns false; the public overload then rolls back, so
                // a logged process entry never survives without its state change.
                if (!bll.Add(process, tran))
                {
                    return false;
                }
                else if (!service.UpdateState(rid, state, tran))
                {
                    return false;
                }
                else
                    return true;

            }
            else if (cstate == RepairState.PENGDING)
            {
                // From PENGDING only starting work or rejecting is accepted, so COMPLETE can only
                // be reached after passing through PROCESSING.
                SOLLAZO_Process_BLL bll = new SOLLAZO_Process_BLL();
                SOLLAZO_Process_Model process = new SOLLAZO_Process_Model();
                process.p_id = Guid.NewGuid();
                switch (state)
                {
                    case RepairState.PROCESSING:
                        process.p_process = SOLLAZO_Process_BLL.PROCESSING;
                        break;
                    case RepairState.REJECT:
                        process.p_process = SOLLAZO_Process_BLL.REJECT;
                        break;
                    default:
                        return false;
                }
                process.p_rid = model.r_id;
                process.p_discription = note;
                process.p_cdate = DateTime.Now;
                process.p_udate = process.p_cdate;
                if (!bll.Add(process, tran))
                {
                    return false;
                }
                else if (!service.UpdateState(rid, state, tran))
                {
                    return false;
                }
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 业主对维修工单进行评价
        /// </summary>
        /// <param name="evaluation">总体评价</param>
        /// <param name="r_quality">工单相关的服务　质量</param>
        /// <param name="r_speed">工单相关的服务　速度</param>
        /// <param name="r_attitude">工单相关的服务　态度</param>
        /// <param name="note">文字评价</param>
        /// <returns></returns>
        public bool RepairEvaluation(Guid rid, int evaluation,
            int r_speed, int r_attitude, int r_quality, string note)
        {
            // Logs the evaluation as a process entry, then stores the overall rating, the three
            // scores and the note through the DAL. Both writes run in one transaction, which is
            // committed only when both succeed and rolled back otherwise.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();

                //先记录操作过程信息
                SOLLAZO_Process_BLL bllProcess = new SOLLAZO_Process_BLL();
                SOLLAZO_Process_Model process = new SOLLAZO_Process_Model();
                process.p_id = Guid.NewGuid();
                // For evaluation equal to Evaluation.HaoPing, the text becomes the EVALUATION
                // constant followed by [好评].
                process.p_process = string.Format("{0}[{1}]", SOLLAZO_Process_BLL.EVALUATION, GetEvaluationTextLabel(evaluation));
                process.p_rid = rid;
                process.p_discription = note;
                process.p_cdate = DateTime.Now;
                process.p_udate = process.p_cdate;
                if (!bllProcess.Add(process, tran))
                {
                    tran.Rollback();
                    return false;
                }

                // The DAL takes the transaction first and the scores in speed, attitude, quality
                // order, which differs from this method's own parameter order; keep the names
                // aligned when changing either side.
                bool flag = service.Evaluation(tran, rid, evaluation, r_speed, r_attitude, r_quality, note);
                if (flag)
                {
                    tran.Commit();
                    return true;
                }
                else
                {
                    tran.Rollback();
                    return false;
                }

            }
        }


        /// <summary>
        /// Statistics methods from here on pass straight through to the DAL, use no transaction and
        /// return its table or count unchanged.
        /// </summary>
        public DataTable GetStateNumber(Guid guid)
        {
            return service.GetStateNumber(guid);
        }

        public DataTable GetStateNumber()
        {
            return service.GetStateNumber();
        }

        public DataTable GetLeaderStateNumber(Guid lid)
        {
            return service.GetLeaderStateNumber(lid);
        }

        /// <summary>
        /// 组长的工单数量统计
        /// </summary>
        /// <returns></returns>
        public int GetStateNotAssignedNumber()
        {
            return service.GetStateNotAssignedNumber();
        }

        /// <summary>
        /// 组长的工单数量统计
        /// </summary>
        /// <returns>lid 组长编号</returns>
        public int GetStatePendingNumber(Guid lid)
        {
            return service.GetStatePendingNumber(lid);
        }

        /// <summary>
        /// 修改工单的指派
        /// </summary>
        /// <param name="rid">工单编号</param>
        /// <param name="leader">新团队组长编号</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ModifyLeader(Guid rid, Guid leader, SqlTransaction tran)
        {
            // The caller must supply the transaction and commit it. Unlike AssignedLeader, this
            // writes no process record.
            return service.ModifyLeader(rid, leader, tran);
        }


        /// <summary>
        /// 状态更新，必须有事务
        /// </summary>
        /// <param name="rid"></param>
        /// <param name="state"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ModifyState(Guid rid, RepairState state, SqlTransaction tran)
        {
            // Sets the state directly on the caller's transaction. It bypasses the transition
            // checks and process logging of RepairStateModify.
            return service.UpdateState(rid, state, tran);
        }

        /// <summary>
        /// 取消维修(业主的)
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        public bool CancelRepair(Guid rid)
        {
            // Same order as DeleteRepair: photo paths first, then the DAL cancel without a
            // transaction, then removal of the files only when the cancel reports success.
            SOLLAZO_RepairPhoto_BLL bll = new SOLLAZO_RepairPhoto_BLL();
            DataTable dt = bll.RepairPhoto(rid);
            bool flag = service.CancelRepair(rid);
            if (flag)
            {
                //文件删除
                foreach (DataRow dr in dt.Rows)
                {
                    // The path is mapped the same way as in DeleteRepair, so this also requires a
                    // live HttpContext.
                    string filePath = (String)dr[SOLLAZO_RepairPhoto_Model._.rp_path];
                    string realFilePath = HttpContext.Current.Server.MapPath(string.Format("~/{0}", filePath));
                    if (File.Exists(realFilePath))
                    {
                        File.Delete(realFilePath);
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 组长的紧急程度统计
        /// </summary>
        /// <param name="lid"></param>
        /// <returns></returns>
        public DataTable GetPendingPriorityNumber(Guid lid)
        {
            return service.GetPendingPriorityNumber(lid);
        }

        /// <summary>
        /// 指定周期内不同紧急情况的统计
        /// </summary>
        /// <param name="lid"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetLeaderPriorityNumber(Guid lid, DateTime start, DateTime end)
        {
            // start and end are passed unchanged; whether the range is inclusive depends on the
            // DAL query.
            return service.GetLeaderPriorityNumber(lid, start, end);
        }

        public DataTable NotAssigendPriorityGroupNumber()
        {
            return service.NotAssigendPriorityGroupNumber();
        }
        /// <summary>
        /// 指定周期内的保修服务状态
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable RepairStateGroupNumber(DateTime start, DateTime end)
        {
            return service.RepairStateGroupNumber(start, end);
        }

        /// <summary>
        /// 指定周期内 系统产生的保修统计
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable RepairCreateNumber(DateTime start, DateTime end)
        {
            return service.RepairCreateNumber(start, end);
        }

        /// <summary>
        /// 差评统计
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public DataTable BadEvaluation(int top)
        {
            return service.BadEvaluation(top);
        }

        /// <summary>
        /// 好评统计
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public DataTable PraisePercent(int top)
        {
            return service.PraisePercent(top);
        }
        /// <summary>
        /// 添加维修保修信息，一个图片文件
        /// </summary>
        /// <param name="model"></param>
        /// <param name="rpModel"></param>
        /// <returns></returns>
        public bool AddRepair(SOLLAZO_Repair_Model model, SOLLAZO_RepairPhoto_Model rpModel)
        {
            // Inserts the repair, a REPAIR process record linked through model.r_id, and the
            // single photo row, all on one transaction. Any failed step rolls back everything and
            // returns false, so a repair is never kept without its process record and photo.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                if (Add(model, tran))
                {
                    SOLLAZO_Process_BLL process_bll = new SOLLAZO_Process_BLL();
                    SOLLAZO_Process_Model process = new SOLLAZO_Process_Model();
                    process.p_id = Guid.NewGuid();
                    process.p_process = SOLLAZO_Process_BLL.REPAIR;
                    process.p_rid = model.r_id;
                    // r_cdate.ToString() uses the current culture's date format, so the stored
                    // description text depends on the server's culture settings.
                    process.p_discription = string.Format("{0} 报修申请 ", model.r_cdate.ToString());
                    process.p_cdate = DateTime.Now;
                    process.p_udate = process.p_cdate;
                    if (!process_bll.Add(process, tran))
                    {
                        tran.Rollback();
                        return false;
                    }

                    SOLLAZO_RepairPhoto_BLL bll = new SOLLAZO_RepairPhoto_BLL();
                    if (!bll.Add(rpModel, tran))
                    {
                        tran.Rollback();
                        return false;
                    }
                    tran.Commit();
                    return true;
                }
                else
                {
                    tran.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 添加维修保修信息，有多个图片文件
        /// </summary>
        /// <param name="model"></param>
        /// <param name="rpList"></param>
        /// <returns></returns>
        public bool AddRepair(SOLLAZO_Repair_Model model, List<SOLLAZO_RepairPhoto_Model> rpList)
        {
            // Same sequence as the single-photo overload, with photos inserted in list order. The
            // first failed photo insert rolls back the repair, its process record and any photos
            // already added. An empty rpList commits the repair with no photo rows.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                if (Add(model, tran))
                {
                    SOLLAZO_Process_BLL process_bll = new SOLLAZO_Process_BLL();
                    SOLLAZO_Process_Model process = new SOLLAZO_Process_Model();
                    process.p_id = Guid.NewGuid();
                    process.p_process = SOLLAZO_Process_BLL.REPAIR;
                    process.p_rid = model.r_id;
                    process.p_discription = string.Format("{0} 报修申请 ", model.r_cdate.ToString());
                    process.p_cdate = DateTime.Now;
                    process.p_udate = process.p_cdate;
                    if (!process_bll.Add(process, tran))
                    {
                        tran.Rollback();
                        return false;
                    }

                    SOLLAZO_RepairPhoto_BLL bll = new SOLLAZO_RepairPhoto_BLL();
                    foreach (SOLLAZO_RepairPhoto_Model rpModel in rpList)
                    {
                        if (!bll.Add(rpModel, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                    }

                    tran.Commit();
                    return true;
                }
                else
                {
                    tran.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 添加维修保修信息，没有图片文件
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddRepair(SOLLAZO_Repair_Model model)
        {
            // Variant without photos: only the repair and its REPAIR process record are committed
            // together, and either failure rolls both back.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                if (Add(model, tran))
                {
                    SOLLAZO_Process_BLL process_bll = new SOLLAZO_Process_BLL();
                    SOLLAZO_Process_Model process = new SOLLAZO_Process_Model();
                    process.p_id = Guid.NewGuid();
                    process.p_process = SOLLAZO_Process_BLL.REPAIR;
                    process.p_rid = model.r_id;
                    process.p_discription = string.Format("{0} 报修申请 ", model.r_cdate.ToString());
                    process.p_cdate = DateTime.Now;
                    process.p_udate = process.p_cdate;
                    if (!process_bll.Add(process, tran))
                    {
                        tran.Rollback();
                        return false;
                    }

                    tran.Commit();
                    return true;
                }
                else
                {
                    tran.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 评价统计总数量
        /// </summary>
        /// <returns></returns>
        public DataTable EvaluationStateNumber()
        {
            // Forwards to the DAL method whose name is spelled EvaluationSateNumber.
            return service.EvaluationSateNumber();
        }
        #endregion

    }
}
