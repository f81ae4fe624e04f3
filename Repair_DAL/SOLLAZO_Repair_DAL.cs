/*
 * Reads and writes rows of the SOLLAZO_Repair table through SQLServerHelper, building SQL text
 * from column-name constants and the parameter factories that follow them. Add and Update assemble
 * their statements only from model fields flagged as assigned. The general query helpers splice
 * caller-supplied column, where and order fragments into fixed templates and bind values through
 * SqlParameter arrays. Methods that take a SqlTransaction run on it when it is non-null and
 * otherwise use WebConnection.ConnectionString, though several state-changing methods only take
 * the transaction path. The remaining methods move records between RepairState values or return
 * grouped counts for reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Repair_Model;
using Repair_DBUtility;

namespace Repair_DAL
{
    /// <summary>
    /// SOLLAZO_Repair 数据访问类
    /// </summary>
    public class SOLLAZO_Repair_DAL : SqlPagingHandler
    {
        #region ===1,表设置   ===============================
        /// <summary>
        /// Add, Update, GetModelData, isExist, DeleteWhere and GetScalar use this table name. The
        /// custom methods further down write SOLLAZO_Repair literally, so changing this field alone
        /// does not redirect them.
        /// </summary>
        public static string TableName = "SOLLAZO_Repair";
        /// <summary>
        /// Add and Update use each constant both as a column name and, prefixed with @, as a
        /// parameter name. A constant must therefore match the database column and also the name
        /// its Param factory below creates.
        /// </summary>
        public const string r_id = "r_id";
        public const string r_uid = "r_uid";
        public const string r_index = "r_index";
        public const string r_title = "r_title";
        public const string r_priority = "r_priority";
        public const string r_linkMan = "r_linkMan";
        public const string r_phone = "r_phone";
        public const string r_address = "r_address";
        public const string r_description = "r_description";
        public const string r_lid = "r_lid";
        public const string r_state = "r_state";
        public const string r_evaluation = "r_evaluation";
        public const string r_speed = "r_speed";
        public const string r_attitude = "r_attitude";
        public const string r_quality = "r_quality";
        public const string r_eContent = "r_eContent";
        public const string r_edate = "r_edate";
        public const string r_cdate = "r_cdate";
        public const string r_udate = "r_udate";

        /// <summary>
        /// Each factory wraps a value in a typed parameter named @ plus its column constant, with
        /// SourceColumn set to that column. Add and Update pass Convert.DBNull through these
        /// factories to store SQL NULL.
        /// </summary>
        public SqlParameter r_idParam(object value) { return new SqlParameter("@r_id", SqlDbType.UniqueIdentifier) { SourceColumn = r_id, Value = value }; }
        public SqlParameter r_uidParam(object value) { return new SqlParameter("@r_uid", SqlDbType.UniqueIdentifier) { SourceColumn = r_uid, Value = value }; }
        public SqlParameter r_indexParam(object value) { return new SqlParameter("@r_index", SqlDbType.Int) { SourceColumn = r_index, Value = value }; }
        public SqlParameter r_titleParam(object value) { return new SqlParameter("@r_title", SqlDbType.NVarChar) { SourceColumn = r_title, Value = value }; }
        public SqlParameter r_priorityParam(object value) { return new SqlParameter("@r_priority", SqlDbType.Int) { SourceColumn = r_priority, Value = value }; }
        public SqlParameter r_linkManParam(object value) { return new SqlParameter("@r_linkMan", SqlDbType.NVarChar) { SourceColumn = r_linkMan, Value = value }; }
        public SqlParameter r_phoneParam(object value) { return new SqlParameter("@r_phone", SqlDbType.NVarChar) { SourceColumn = r_phone, Value = value }; }
        public SqlParameter r_addressParam(object value) { return new SqlParameter("@r_address", SqlDbType.NVarChar) { SourceColumn = r_address, Value = value }; }
        public SqlParameter r_descriptionParam(object value) { return new SqlParameter("@r_description", SqlDbType.NVarChar) { SourceColumn = r_description, Value = value }; }
        public SqlParameter r_lidParam(object value) { return new SqlParameter("@r_lid", SqlDbType.UniqueIdentifier) { SourceColumn = r_lid, Value = value }; }
        public SqlParameter r_stateParam(object value) { return new SqlParameter("@r_state", SqlDbType.Int) { SourceColumn = r_state, Value = value }; }
        public SqlParameter r_evaluationParam(object value) { return new SqlParameter("@r_evaluation", SqlDbType.Int) { SourceColumn = r_evaluation, Value = value }; }
        public SqlParameter r_speedParam(object value) { return new SqlParameter("@r_speed", SqlDbType.Int) { SourceColumn = r_speed, Value = value }; }
        public SqlParameter r_attitudeParam(object value) { return new SqlParameter("@r_attitude", SqlDbType.Int) { SourceColumn = r_attitude, Value = value }; }
        public SqlParameter r_qualityParam(object value) { return new SqlParameter("@r_quality", SqlDbType.Int) { SourceColumn = r_quality, Value = value }; }
        public SqlParameter r_eContentParam(object value) { return new SqlParameter("@r_eContent", SqlDbType.NVarChar) { SourceColumn = r_eContent, Value = value }; }
        public SqlParameter r_edateParam(object value) { return new SqlParameter("@r_edate", SqlDbType.DateTime) { SourceColumn = r_edate, Value = value }; }
        public SqlParameter r_cdateParam(object value) { return new SqlParameter("@r_cdate", SqlDbType.DateTime) { SourceColumn = r_cdate, Value = value }; }
        public SqlParameter r_udateParam(object value) { return new SqlParameter("@r_udate", SqlDbType.DateTime) { SourceColumn = r_udate, Value = value }; }
        #endregion

        #region ====2,基础操作
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="model">SOLLAZO_Repair_Model类</param>
        /// <returns>bool</returns>
        public bool Add(SOLLAZO_Repair_Model model, SqlTransaction tran)
        {
            // Columns and Params grow together inside the same branch, so the column list and the
            // VALUES list, both built from Columns, stay in step.
            List<SqlParameter> Params = new List<SqlParameter>();
            List<string> Columns = new List<string>();
            // A field is included only when its IsAssignment flag is set. Its DBNull flag then
            // replaces the model value with Convert.DBNull, so an assigned field can still be
            // written as NULL. Unassigned columns are left out of the INSERT entirely.
            if (model.IsAssignment_r_id) { Columns.Add(r_id);  Params.Add(r_idParam((model.DBNull_r_id ? Convert.DBNull : model.r_id))); }
            if (model.IsAssignment_r_uid) { Columns.Add(r_uid);  Params.Add(r_uidParam((model.DBNull_r_uid ? Convert.DBNull : model.r_uid))); }
            // r_index has no branch in this method, so an insert never supplies that column.
            if (model.IsAssignment_r_title) { Columns.Add(r_title);  Params.Add(r_titleParam((model.DBNull_r_title ? Convert.DBNull : model.r_title))); }
            if (model.IsAssignment_r_priority) { Columns.Add(r_priority);  Params.Add(r_priorityParam((model.DBNull_r_priority ? Convert.DBNull : model.r_priority))); }
            if (model.IsAssignment_r_linkMan) { Columns.Add(r_linkMan);  Params.Add(r_linkManParam((model.DBNull_r_linkMan ? Convert.DBNull : model.r_linkMan))); }
            if (model.IsAssignment_r_phone) { Columns.Add(r_phone);  Params.Add(r_phoneParam((model.DBNull_r_phone ? Convert.DBNull : model.r_phone))); }
            if (model.IsAssignment_r_address) { Columns.Add(r_address);  Params.Add(r_addressParam((model.DBNull_r_address ? Convert.DBNull : model.r_address))); }
            if (model.IsAssignment_r_description) { Columns.Add(r_description);  Params.Add(r_descriptionParam((model.DBNull_r_description ? Convert.DBNull : model.r_description))); }
            if (model.IsAssignment_r_lid) { Columns.Add(r_lid);  Params.Add(r_lidParam((model.DBNull_r_lid ? Convert.DBNull : model.r_lid))); }
            if (model.IsAssignment_r_state) { Columns.Add(r_state);  Params.Add(r_stateParam((model.DBNull_r_state ? Convert.DBNull : model.r_state))); }
            if (model.IsAssignment_r_evaluation) { Columns.Add(r_evaluation);  Params.Add(r_evaluationParam((model.DBNull_r_evaluation ? Convert.DBNull : model.r_evaluation))); }
            if (model.IsAssignment_r_speed) { Columns.Add(r_speed);  Params.Add(r_speedParam((model.DBNull_r_speed ? Convert.DBNull : model.r_speed))); }
            if (model.IsAssignment_r_attitude) { Columns.Add(r_attitude);  Params.Add(r_attitudeParam((model.DBNull_r_attitude ? Convert.DBNull : model.r_attitude))); }
            if (model.IsAssignment_r_quality) { Columns.Add(r_quality);  Params.Add(r_qualityParam((model.DBNull_r_quality ? Convert.DBNull : model.r_quality))); }
            if (model.IsAssignment_r_eContent) { Columns.Add(r_eContent);  Params.Add(r_eContentParam((model.DBNull_r_eContent ? Convert.DBNull : model.r_eContent))); }
            if (model.IsAssignment_r_edate) { Columns.Add(r_edate);  Params.Add(r_edateParam((model.DBNull_r_edate ? Convert.DBNull : model.r_edate))); }
            if (model.IsAssignment_r_cdate) { Columns.Add(r_cdate);  Params.Add(r_cdateParam((model.DBNull_r_cdate ? Convert.DBNull : model.r_cdate))); }
            if (model.IsAssignment_r_udate) { Columns.Add(r_udate);  Params.Add(r_udateParam((model.DBNull_r_udate ? Convert.DBNull : model.r_udate))); }
            // With only r_id and r_title assigned, this builds INSERT INTO
            // SOLLAZO_Repair(r_id,r_title) VALUES (@r_id,@r_title).
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO ");
            sb.Append(TableName);
            sb.Append('(');
            sb.Append(String.Join(",", Columns.ToArray()));
            sb.Append(") VALUES (");
            foreach (string item in Columns)
            {
                sb.Append('@');
                sb.Append(item);
                sb.Append(",");
            }
            // Drops the comma left after the last placeholder.
            sb.Remove(sb.Length - 1, 1);
            sb.Append(')');
            int rows = 0;
            // With a transaction, the insert runs on the caller's connection and commits or rolls
            // back with it. Without one, it runs on its own connection from
            // WebConnection.ConnectionString.
            if (tran != null)
                rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), Params.ToArray());
            else
                rows = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), Params.ToArray());

            // True when at least one row was inserted.
            if (rows > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 添加更新信息
        /// </summary>
        /// <param name="model">SOLLAZO_Repair_Model类</param>
        /// <returns></returns>
        public bool Update(SOLLAZO_Repair_Model model, SqlTransaction tran)
        {
            // r_id never enters the SET list; it only serves as the key in the WHERE clause.
            // r_index is not written here either.
            List<SqlParameter> Params = new List<SqlParameter>();
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("Update {0} Set ", TableName));
            // Each assigned field appends "column = @column," and adds its parameter. The DBNull
            // flag again turns the value into SQL NULL.
            if (model.IsAssignment_r_uid) { sb.Append(String.Format("{0} = @{0},", r_uid)); Params.Add(r_uidParam((model.DBNull_r_uid ? Convert.DBNull : model.r_uid))); }
            if (model.IsAssignment_r_title) { sb.Append(String.Format("{0} = @{0},", r_title)); Params.Add(r_titleParam((model.DBNull_r_title ? Convert.DBNull : model.r_title))); }
            if (model.IsAssignment_r_priority) { sb.Append(String.Format("{0} = @{0},", r_priority)); Params.Add(r_priorityParam((model.DBNull_r_priority ? Convert.DBNull : model.r_priority))); }
            if (model.IsAssignment_r_linkMan) { sb.Append(String.Format("{0} = @{0},", r_linkMan)); Params.Add(r_linkManParam((model.DBNull_r_linkMan ? Convert.DBNull : model.r_linkMan))); }
            if (model.IsAssignment_r_phone) { sb.Append(String.Format("{0} = @{0},", r_phone)); Params.Add(r_phoneParam((model.DBNull_r_phone ? Convert.DBNull : model.r_phone))); }
            if (model.IsAssignment_r_address) { sb.Append(String.Format("{0} = @{0},", r_address)); Params.Add(r_addressParam((model.DBNull_r_address ? Convert.DBNull : model.r_address))); }
            if (model.IsAssignment_r_description) { sb.Append(String.Format("{0} = @{0},", r_description)); Params.Add(r_descriptionParam((model.DBNull_r_description ? Convert.DBNull : model.r_description))); }
            if (model.IsAssignment_r_lid) { sb.Append(String.Format("{0} = @{0},", r_lid)); Params.Add(r_lidParam((model.DBNull_r_lid ? Convert.DBNull : model.r_lid))); }
            if (model.IsAssignment_r_state) { sb.Append(String.Format("{0} = @{0},", r_state)); Params.Add(r_stateParam((model.DBNull_r_state ? Convert.DBNull : model.r_state))); }
            if (model.IsAssignment_r_evaluation) { sb.Append(String.Format("{0} = @{0},", r_evaluation)); Params.Add(r_evaluationParam((model.DBNull_r_evaluation ? Convert.DBNull : model.r_evaluation))); }
            if (model.IsAssignment_r_speed) { sb.Append(String.Format("{0} = @{0},", r_speed)); Params.Add(r_speedParam((model.DBNull_r_speed ? Convert.DBNull : model.r_speed))); }
            if (model.IsAssignment_r_attitude) { sb.Append(String.Format("{0} = @{0},", r_attitude)); Params.Add(r_attitudeParam((model.DBNull_r_attitude ? Convert.DBNull : model.r_attitude))); }
            if (model.IsAssignment_r_quality) { sb.Append(String.Format("{0} = @{0},", r_quality)); Params.Add(r_qualityParam((model.DBNull_r_quality ? Convert.DBNull : model.r_quality))); }
            if (model.IsAssignment_r_eContent) { sb.Append(String.Format("{0} = @{0},", r_eContent)); Params.Add(r_eContentParam((model.DBNull_r_eContent ? Convert.DBNull : model.r_eContent))); }
            if (model.IsAssignment_r_edate) { sb.Append(String.Format("{0} = @{0},", r_edate)); Params.Add(r_edateParam((model.DBNull_r_edate ? Convert.DBNull : model.r_edate))); }
            if (model.IsAssignment_r_cdate) { sb.Append(String.Format("{0} = @{0},", r_cdate)); Params.Add(r_cdateParam((model.DBNull_r_cdate ? Convert.DBNull : model.r_cdate))); }
            if (model.IsAssignment_r_udate) { sb.Append(String.Format("{0} = @{0},", r_udate)); Params.Add(r_udateParam((model.DBNull_r_udate ? Convert.DBNull : model.r_udate))); }
            // Removes the trailing comma after the last assignment. For example, the text becomes
            // "Update SOLLAZO_Repair Set r_title = @r_title,r_state = @r_state" before the WHERE
            // clause is appended.
            sb = sb.Length > 0 ? sb.Remove(sb.Length - 1, 1) : sb;
            sb.Append(" Where r_id=@r_id  ");
            // The key parameter takes model.r_id directly, without looking at IsAssignment_r_id or
            // DBNull_r_id.
            Params.Add(r_idParam(model.r_id));

            int rows = 0;
            if (tran != null)
                rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), Params.ToArray());
            else
                rows = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), Params.ToArray());

            // Returns false when no row has that r_id.
            if (rows > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取实体模型的数据
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns></returns>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            // Selects every column listed by GetAllColumn for the given key.
            StringBuilder sb = new StringBuilder();
            sb.Append("Select ");
            sb.Append(GetAllColumn());
            sb.Append(String.Format(" From {0} ", TableName));
            sb.Append(String.Format(" Where {0}=@{0} ", r_id));

            // The transaction path lets a caller read a row it has written in the same transaction
            // before commit.
            DataTable dt = null;
            if (tran == null)
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), r_idParam(key));
            else
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, sb.ToString(), r_idParam(key));

            // Returns the first matching row, or null when nothing matches.
            if (dt.Rows.Count > 0)
                return dt.Rows[0];

            return null;
        }

        /// <summary>
        /// 获取此表的所有列
        /// </summary>
        /// <returns></returns>
        public string GetAllColumn()
        {
            // The column order here matches the constants above. It includes r_index, which Add
            // and Update never write.
            return "r_id, r_uid, r_index, r_title, r_priority, r_linkMan, r_phone, r_address, r_description, r_lid, r_state, r_evaluation, r_speed, r_attitude, r_quality, r_eContent, r_edate, r_cdate, r_udate";
        }
        #endregion

        #region ===3，列表数据===============================
        /// <summary>
        /// 游标分页模式分页
        /// </summary>
        /// <param name="execSql"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageCount"></param>
        /// <param name="recoredcount"></param>
        /// <returns></returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Passes the query straight to the inherited CursorPageInfo using the shared
            // connection string, with no transaction. pageCount and recoredcount are filled by
            // that call.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// 列表分页方式
        /// </summary>
        /// <param name="Column">字段列</param>
        /// <param name="From">(表名变量)</param>
        ///  <param name="Where">查询条件 ("" or "ID=1 and XXX=2 and xxxx>3")</param>
        /// <param name="Order">(字段名排序 "" or gID DESC) </param>
        /// <param name="param">查询可变参数</param>
        /// <param name="pageStart">分页开始号码(0)</param>
        /// <param name="pageEnd">分页结束号码(10)</param>
        /// <returns></returns>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Counts matching rows first, using the same From, Where and parameters. When the
            // count is zero, an empty DataTable with no columns is returned and the page query is
            // skipped.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
                return new DataTable();

            // Fetches the rows between pageStart and pageEnd, using the given Column list and
            // Order.
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // The where text is inserted as written, and WHERE is added only when it is non-empty.
            // With an empty string, the check asks whether the table holds any row at all. The
            // outer SELECT yields a row only when EXISTS holds.
            string sql = String.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object val = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);

            // A null scalar means the outer query returned no row, so no record matched.
            if (val != null)
                return true;

            return false;
        }

        /// <summary>
        /// 查询条件为空时会删掉所有的数据
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // where is spliced in as text, while its values come from param. For example, pass
            // where "r_uid=@r_uid" together with an @r_uid parameter.
            string sql = String.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);

            int val = 0;
            // A non-null transaction makes the delete part of the caller's unit of work; otherwise
            // it runs on its own connection.
            if (tran != null)
                val = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, param);
            else
                val = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql, param);

            // Returns the affected row count, which is 0 when nothing matched.
            return val;
        }

        /// <summary>
        /// 删除符合条件的记录
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Reduces DeleteWhere's row count to true when at least one row was removed.
            if (DeleteWhere(where, tran, param) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 获取指定记录的某个值
        /// </summary>
        /// <param name="column">查询列</param>
        /// <param name="where">查询条件</param>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where are spliced in as text. For example, column "r_title" with where
            // "r_id=@r_id" gives "Select r_title From SOLLAZO_Repair WHERE r_id=@r_id".
            string sql = "Select {0} From {1} {2} {3} ";
            sql = String.Format(sql, column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);

            object val = null;
            if (tran != null)
                val = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param);
            else
                val = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);

            // The helper's scalar result is returned unconverted; the caller casts it to the
            // column's type.
            return val;
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="Column">字段列</param>
        /// <param name="From">From语句</param>
        /// <param name="Where">条件</param>
        /// <param name="Order">排序</param>
        /// <returns></returns>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // From comes from the caller rather than TableName, so other tables or joins can be
            // queried. WHERE and ORDER BY are added only when Where and Order are non-empty.
            string sql = "Select {0} From {1} {2} {3} {4} {5}  ";

            // Column "r_id,r_title", From "SOLLAZO_Repair", Where "r_state=@s" and Order "r_cdate
            // desc" yield "Select r_id,r_title From SOLLAZO_Repair WHERE r_state=@s ORDER BY
            // r_cdate desc".
            sql = String.Format(sql,
                                     Column,
                                     From,
                                     Where != string.Empty ? "WHERE " : string.Empty,
                                     Where,
                                     Order != string.Empty ? "ORDER BY " : string.Empty,
                                     Order
                                     );

            DataTable dt = null;
            // Uses the caller's transaction when given; otherwise it reads on its own connection.
            if (tran != null)
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, sql, param);
            else
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param);

            return dt;
        }
        #endregion  

        #region === 4 自定义扩展 ===========================
        /// <summary>
        /// 指派组长维修
        /// </summary>
        /// <param name="leader"></param>
        /// <param name="r_id"></param>
        /// <returns></returns>
        public bool AssignedLeader(Guid leader, Guid r_id, SqlTransaction tran)
        {
            // Sets the leader and moves the record to RepairState.PENGDING, whatever its current
            // state. This is the same statement ModifyLeader runs.
            string sqlString = @"Update SOLLAZO_Repair SET r_lid=@r_lid ,r_state=@r_state Where r_id=@r_id";

            SqlParameter leaderParams = new SqlParameter("@r_lid", SqlDbType.UniqueIdentifier);
            leaderParams.Value = leader;

            SqlParameter assignParams = new SqlParameter("@r_state", SqlDbType.Int);
            assignParams.Value = RepairState.PENGDING;

            SqlParameter idParams = new SqlParameter("@r_id", SqlDbType.UniqueIdentifier);
            idParams.Value = r_id;

            // Always uses the transaction overload, with no separate branch for a null tran.
            int rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sqlString, leaderParams, assignParams, idParams);
            // False when no record has that r_id.
            if (rows > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 修改维修记录状态
        /// </summary>
        /// <param name="rid"></param>
        /// <param name="state"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool UpdateState(Guid rid, RepairState state, SqlTransaction tran)
        {
            // Overwrites r_state with no check on the record's current state.
            string sqlString = @"Update SOLLAZO_Repair SET  r_state=@r_state Where r_id=@r_id";

            SqlParameter stateParams = new SqlParameter("@r_state", SqlDbType.Int);
            // The enum is stored as its integer value.
            stateParams.Value = (int)state;

            SqlParameter ridParams = new SqlParameter("@r_id", SqlDbType.UniqueIdentifier);
            ridParams.Value = rid;

            // Like AssignedLeader, this runs only through the given transaction.
            int rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sqlString, stateParams, ridParams);
            return (rows > 0 ? true : false);
        }

        /// <summary>
        /// 修改维修记录评价
        /// </summary>
        /// <param name="tran"></param>
        /// <param name="rid"></param>
        /// <param name="evaluation"></param>
        /// <param name="speed"></param>
        /// <param name="attitude"></param>
        /// <param name="quality"></param>
        /// <param name="note"></param>
        /// <returns></returns>
        public bool Evaluation(SqlTransaction tran, Guid rid, int evaluation, int speed, int attitude, int quality, string note)
        {
            // Two state parameters are used. @r_state is the guard and must equal the record's
            // current state; CompleteEvaluation is the new state written. Only a record currently
            // in RepairState.COMPLETE is updated, and the same statement moves it to
            // RepairState.COMPLETE_EVALUATION while storing all four scores and the note.
            string sqlString = @"Update SOLLAZO_Repair Set r_evaluation=@r_evaluation,r_speed=@r_speed,r_attitude=@r_attitude,r_quality=@r_quality,r_eContent=@r_eContent,r_state=@CompleteEvaluation,r_edate=@r_edate Where r_id=@r_id AND r_state=@r_state ";

            SqlParameter evParams = new SqlParameter("@r_evaluation", SqlDbType.Int);
            evParams.Value = evaluation;

            SqlParameter speParams = new SqlParameter("@r_speed", SqlDbType.Int);
            speParams.Value = speed;

            SqlParameter atParams = new SqlParameter("@r_attitude", SqlDbType.Int);
            atParams.Value = attitude;

            SqlParameter quParams = new SqlParameter("@r_quality", SqlDbType.Int);
            quParams.Value = quality;

            SqlParameter noteParams = new SqlParameter("@r_eContent", SqlDbType.NVarChar);
            noteParams.Value = note;

            SqlParameter idParams = new SqlParameter("@r_id", SqlDbType.UniqueIdentifier);
            idParams.Value = rid;

            // This is the guard value compared in the WHERE clause, not the state being written.
            SqlParameter completeParams = new SqlParameter("@r_state", SqlDbType.Int);
            completeParams.Value = RepairState.COMPLETE;

            // This is the value written into r_state by the SET list.
            SqlParameter evaluationParams = new SqlParameter("CompleteEvaluation", SqlDbType.Int);
            evaluationParams.Value = RepairState.COMPLETE_EVALUATION;

            SqlParameter edateParams = new SqlParameter("@r_edate", SqlDbType.DateTime);
            // r_edate is stamped with the application process's local clock rather than the
            // database server's.
            edateParams.Value = DateTime.Now;

            // False when the id is unknown or the record is not currently in RepairState.COMPLETE.
            int rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sqlString, evParams, speParams, atParams, quParams, noteParams, idParams, completeParams, evaluationParams, edateParams);

            if (rows > 0)
                return true;
            return false;
        }
        #endregion

        #region ==========================管理员统计==========================
        /// <summary>
        /// 得到指定用户的维修状态数量。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataTable GetStateNumber(Guid key)
        {
            // Returns one row per state, with its count, for records whose r_uid equals key.
            // States with no records produce no row, so callers treat a missing state as zero.
            string sqlString = String.Format(@"select r_state,count(r_state) as stateNumber from SOLLAZO_Repair where r_uid =@r_uid group by r_state ");

            SqlParameter param = new SqlParameter("@r_uid", SqlDbType.UniqueIdentifier);
            param.Value = key;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString, param);
        }

        /// <summary>
        /// 获取维修不同状态的记录数
        /// </summary>
        /// <returns></returns>
        public DataTable GetStateNumber()
        {
            // Applies the same grouping by state over the whole table, with no user filter.
            string sqlString = String.Format(@"select r_state,count(r_state) as stateNumber from SOLLAZO_Repair  group by r_state ");

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString);
        }
        #endregion

        #region ====组长统计====
        /// <summary>
        /// 得到指定组长的维修状态数量
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataTable GetLeaderStateNumber(Guid key)
        {
            // Groups the records whose r_lid equals key by state; absent states mean zero.
            string sqlString = String.Format(@"select r_state,count(r_state) as stateNumber from SOLLAZO_Repair where r_lid =@r_lid group by r_state ");

            SqlParameter param = new SqlParameter("@r_lid", SqlDbType.UniqueIdentifier);
            param.Value = key;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString, param);
        }


        /// <summary>
        /// 获取指定组长的待维修记录总数
        /// </summary>
        /// <param name="lid"></param>
        /// <returns></returns>
        public int GetStatePendingNumber(Guid lid)
        {
            // Count(*) always returns one row, so Convert.ToInt32 receives a number, and 0 means
            // nothing is pending for this leader.
            string sqlString = @"Select Count(*) From SOLLAZO_Repair Where  r_lid=@r_lid AND r_state=@r_state ";
            SqlParameter stateParams = new SqlParameter("@r_state", SqlDbType.Int);
            stateParams.Value = (int)RepairState.PENGDING;

            SqlParameter leaderParams = new SqlParameter("@r_lid", SqlDbType.UniqueIdentifier);
            leaderParams.Value = lid;

            return Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sqlString, stateParams, leaderParams));
        }
        #endregion

        #region ======统计=====
        /// <summary>
        /// 获取待分配的记录数
        /// </summary>
        /// <returns></returns>
        public int GetStateNotAssignedNumber()
        {
            // Counts every record in RepairState.NOTASSIGNED. As with Count(*) above, the result
            // is 0 rather than null when none exist.
            string sqlString = @"Select Count(*) From SOLLAZO_Repair Where r_state=@r_state";
            SqlParameter stateParams = new SqlParameter("@r_state", SqlDbType.Int);
            stateParams.Value = (int)RepairState.NOTASSIGNED;

            return Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sqlString, stateParams));
        }
        #endregion

        #region ====指派,修改负责人，====
        /// <summary>
        /// 修改负责组长,并将记录重置为待维修
        /// </summary>
        /// <param name="rid"></param>
        /// <param name="leader"></param>
        /// <returns></returns>
        public bool ModifyLeader(Guid rid, Guid leader, SqlTransaction tran)
        {
            // Reassigns the record to another leader and resets it to RepairState.PENGDING,
            // regardless of its former state. The statement is identical to AssignedLeader's.
            string sqlString = @"Update SOLLAZO_Repair SET r_lid=@r_lid ,r_state=@r_state Where r_id=@r_id";
            SqlParameter leaderParams = new SqlParameter("@r_lid", SqlDbType.UniqueIdentifier);
            leaderParams.Value = leader;

            SqlParameter pendingParams = new SqlParameter("@r_state", SqlDbType.Int);
            pendingParams.Value = (int)RepairState.PENGDING;

            SqlParameter ridParams = new SqlParameter("@r_id", SqlDbType.UniqueIdentifier);
            ridParams.Value = rid;

            // Runs only through the given transaction; returns false when the id is unknown.
            int rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sqlString, leaderParams, pendingParams, ridParams);
            if (rows > 0)
                return true;
            return false;
        }
        #endregion

        #region ===撤消===
        /// <summary>
        /// 修撤消维修记录(删除)
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        public bool CancelRepair(Guid rid)
        {
            // Deletes only while the record is still in RepairState.NOTASSIGNED. A record in any
            // other state, or an unknown id, leaves the table unchanged and the method returns
            // false.
            string sqlString = @"Delete From SOLLAZO_Repair Where r_id=@r_id AND r_state=@r_state ";
            SqlParameter ridParams = new SqlParameter("@r_id", SqlDbType.UniqueIdentifier);
            ridParams.Value = rid;

            SqlParameter waitParams = new SqlParameter("@r_state", SqlDbType.Int);
            waitParams.Value = RepairState.NOTASSIGNED;

            int rows = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sqlString, ridParams, waitParams);
            return (rows > 0 ? true : false);
        }

        /// <summary>
        /// Runs the same guarded delete inside the caller's transaction.
        /// </summary>
        public bool CancelRepair(Guid rid, SqlTransaction tran)
        {
            string sqlString = @"Delete From SOLLAZO_Repair Where r_id=@r_id AND r_state=@r_state ";
            SqlParameter ridParams = new SqlParameter("@r_id", SqlDbType.UniqueIdentifier);
            ridParams.Value = rid;

            SqlParameter waitParams = new SqlParameter("@r_state", SqlDbType.Int);
            waitParams.Value = RepairState.NOTASSIGNED;

            int rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sqlString, ridParams, waitParams);
            return (rows > 0 ? true : false);
        }
        #endregion

        #region ===待维修		重要紧急	重要不紧急		紧急不重要		不紧急	不重要	合计
        /// <summary>
        /// 获取待维修优先级数量
        /// </summary>
        /// <param name="lid"></param>
        /// <returns></returns>
        public DataTable GetPendingPriorityNumber(Guid lid)
        {
            // Counts one leader's pending records per priority. Priorities with no such records
            // produce no row.
            string sqlString = "Select r_priority,count(r_priority) as pnumber From SOLLAZO_Repair Where r_lid=@r_lid AND r_state=@r_state Group by r_priority";

            SqlParameter leaderParams = new SqlParameter("@r_lid", SqlDbType.UniqueIdentifier);
            leaderParams.Value = lid;

            SqlParameter stateParams = new SqlParameter("@r_state", SqlDbType.Int);
            stateParams.Value = RepairState.PENGDING;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString, leaderParams, stateParams);
        }
        #endregion

        #region ===已维修		重要紧急					重要不紧急					紧急不重要					不紧急						不重要
        /// <summary>
        /// 获取指定时段的组长的统计
        /// </summary>
        /// <param name="lid"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetLeaderPriorityNumber(Guid lid, DateTime start, DateTime end)
        {
            // Counts the leader's records whose r_cdate falls inside the range, grouped by
            // priority, with no filter on state.
            string sqlString = "Select r_priority,count(r_priority) as number From SOLLAZO_Repair Where r_lid=@r_lid AND r_cdate>=@start AND r_cdate<=@end Group By r_priority  ";

            SqlParameter leaderParams = new SqlParameter("@r_lid", SqlDbType.UniqueIdentifier);
            leaderParams.Value = lid;

            SqlParameter startParams = new SqlParameter("start", SqlDbType.DateTime);
            // Widens the range to whole days: the start time becomes 00:00:00 and the end time
            // 23:59:59. A start at 14:30 and an end at 09:00 on the same day therefore cover that
            // entire day.
            startParams.Value = Convert.ToDateTime(start.ToString("yyyy-MM-dd 00:00:00"));

            SqlParameter endParams = new SqlParameter("end", SqlDbType.DateTime);
            endParams.Value = Convert.ToDateTime(end.ToString("yyyy-MM-dd 23:59:59"));

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString, leaderParams, startParams, endParams);
        }
        #endregion

        #region 待分配		重要紧急				重要不紧急			紧急不重要			不紧急				不重要				合计
        /// <summary>
        /// 获取未分配记录的优先级统计数
        /// </summary>
        /// <returns></returns>
        public DataTable NotAssigendPriorityGroupNumber()
        {
            // Returns per-priority counts of records in RepairState.NOTASSIGNED.
            string sqlString = "Select r_priority,count(r_priority) as number From SOLLAZO_Repair Where r_state=@r_state Group By r_priority  ";

            // The parameter name is taken from the r_state column constant.
            SqlParameter stateParams = new SqlParameter(SOLLAZO_Repair_DAL.r_state, SqlDbType.Int);
            stateParams.Value = RepairState.NOTASSIGNED;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString, stateParams);
        }
        #endregion

        #region === 总统计===
        /// <summary>
        /// 按优先级分组统计不同状态的数量
        /// </summary>
        /// <returns></returns>
        public DataTable RepairStateGroupNumber(DateTime start, DateTime end)
        {
            // Returns one row per priority-and-state pair, counting records whose r_cdate lies in
            // the day-widened range.
            string sqlString = "Select r_priority,r_state,count(r_state) as stateNumber From SOLLAZO_Repair Where r_cdate>=@start AND r_cdate<=@end  Group by r_priority,r_state";
            SqlParameter startParams = new SqlParameter("@start", SqlDbType.DateTime);
            startParams.Value = Convert.ToDateTime(start.ToString("yyyy-MM-dd 00:00:00"));

            SqlParameter endParams = new SqlParameter("@end", SqlDbType.DateTime);
            endParams.Value = Convert.ToDateTime(end.ToString("yyyy-MM-dd 23:59:59"));

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString, startParams, endParams);
        }

        /// <summary>
        /// 获取指定维修时间段的维修数量趋势报表
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable RepairCreateNumber(DateTime start, DateTime end)
        {
            // Style 111 formats r_cdate as yyyy/mm/dd, so records are grouped by calendar day.
            // Days without records are absent from the result rather than reported as zero.
            string sqlString = "Select Convert(varchar(10),r_cdate,111) as date,count(*) as createNumber From SOLLAZO_Repair Where r_cdate>=@start AND r_cdate<=@end  Group by Convert(varchar(10),r_cdate,111)";
            SqlParameter startParams = new SqlParameter("@start", SqlDbType.DateTime);
            startParams.Value = Convert.ToDateTime(start.ToString("yyyy-MM-dd 00:00:00"));

            SqlParameter endParams = new SqlParameter("@end", SqlDbType.DateTime);
            endParams.Value = Convert.ToDateTime(end.ToString("yyyy-MM-dd 23:59:59"));

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString, startParams, endParams);
        }
        #endregion

        #region ===首頁
        /// <summary>
        /// 获取指定数量的用户的不满意反馈
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public DataTable BadEvaluation(int top)
        {
            // top is formatted into the text as an int. Rows are restricted to
            // RepairState.COMPLETE_EVALUATION with evaluation Evaluation.ChaPing, newest r_edate
            // first.
            string sqlString = string.Format(@"Select top {0} r_id,r_title,r_eContent,r_edate FROM SOLLAZO_Repair Where r_state=@r_state AND r_evaluation=@r_evaluation Order by r_edate desc ", top);
            SqlParameter stateParams = new SqlParameter("@r_state", SqlDbType.Int);
            stateParams.Value = RepairState.COMPLETE_EVALUATION;

            SqlParameter evaluParams = new SqlParameter("@r_evaluation", SqlDbType.Int);
            evaluParams.Value = Repair_Model.Evaluation.ChaPing;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString, stateParams, evaluParams);
        }

        /// <summary>
        /// 获指定数量的维修人员的好评率
        /// </summary>
        /// <returns></returns>
        public DataTable PraisePercent(int top)
        {
            // For every row of SOLLAZO_Leader, zp counts that leader's records with r_state 4, and
            // hp counts the subset that also has r_evaluation 1. hpl is hp/zp*100, so zp 8 and hp
            // 6 give 75. Since hp never exceeds zp, the CASE returning 0 when hp is 0 also covers
            // leaders with zp 0 and avoids division by zero. Rows are ordered by hpl descending
            // and cut to top.
            string sqlString = String.Format(@"
                        select top {0} l_name ,zp ,hp , hpl =CASE hp WHEN 0 THEN 0 ELSE Convert(float,hp) /Convert(float,zp) * 100  END

                        From (

                        select  l_name,

                        (Select count(*) as cnumber From SOLLAZO_Repair 

                        Where r_lid=l_id AND r_state=4 
                        ) as zp

                        ,

                        (Select count(*) as cnumber From SOLLAZO_Repair 

                        Where r_lid=l_id AND r_state=4 and r_evaluation=1
                        ) as hp


                        from SOLLAZO_Leader 

                        )  as t order by hpl desc", top);

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString);
        }
        #endregion

        #region delete
        /// <summary>
        /// Deletes the record by id whatever its state, unlike CancelRepair, inside the caller's
        /// transaction.
        /// </summary>
        public bool DeleteRepair(Guid rid, SqlTransaction tran)
        {
            string sqlString = @"Delete From SOLLAZO_Repair Where r_id=@r_id";

            SqlParameter ridParams = new SqlParameter("@r_id", SqlDbType.UniqueIdentifier);
            ridParams.Value = rid;

            int rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sqlString, ridParams);
            return (rows > 0 ? true : false);
        }

        /// <summary>
        /// Runs the same unconditional delete on its own connection.
        /// </summary>
        public bool DeleteRepair(Guid rid)
        {
            string sqlString = @"Delete From SOLLAZO_Repair Where r_id=@r_id";
            SqlParameter ridParams = new SqlParameter("@r_id", SqlDbType.UniqueIdentifier);
            ridParams.Value = rid;

            int rows = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sqlString, ridParams);
            return (rows > 0 ? true : false);
        }
        #endregion


        #region ===管理员报表
        public DataTable EvaluationSateNumber()
        {
            // Counts records with r_state 4 per r_evaluation value, leaving out records whose
            // evaluation is NULL.
            string sqlString = "Select r_evaluation,count(*) as number From SOLLAZO_Repair Where r_state=4 AND r_evaluation is not null Group by r_evaluation";

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlString);
        }
        #endregion
    }
}
