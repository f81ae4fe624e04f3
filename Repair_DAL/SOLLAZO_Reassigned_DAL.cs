/*
 * Maps the SOLLAZO_Reassigned table to SQL Server commands. Each column has a name constant and a
 * factory that builds a typed parameter named "@" plus that constant. Add and Update combine these
 * into statements that touch only the fields the model marks as assigned. Most methods take an
 * optional SqlTransaction: they run on it when it is given, and on WebConnection.ConnectionString
 * when it is null, so several writes can share one transaction. Free-form where, column and order
 * strings are pasted into the SQL text, values travel as SqlParameter objects, and paging is
 * handed to the SqlPagingHandler base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Repair_DBUtility;//数据库帮助类
using Repair_Model;//实体类

namespace Repair_DAL
{
    /** 
     * 表:SOLLAZO_Reassigned 的数据访问对象基类
     */
    public class SOLLAZO_Reassigned_DAL : SqlPagingHandler
    {
        /// <summary>
        /// 对应表名称
        /// </summary>
        public static string TableName = "SOLLAZO_Reassigned";

        #region  Properties

        /// <summary>
        /// Each column constant serves twice: as the column name in generated SQL and, with "@" in
        /// front, as the parameter name. This lets Add and Update write "@" plus the constant and
        /// match the parameter its factory builds.
        /// </summary>
        public const string rd_id = "rd_id";
        /// <summary>
        ///rd_id
        /// </summary>
        public SqlParameter rd_idParam(object value)
        {
            // The SqlDbType fixes how the value is sent, and passing DBNull.Value sends SQL NULL.
            // Besides Add, this factory is used by GetModelData for the key lookup and by Update
            // for its Where clause.
            SqlParameter param = new SqlParameter("@rd_id", SqlDbType.UniqueIdentifier);
            // SourceColumn ties the parameter to a column for DataAdapter use; the hand-built
            // commands in this class bind parameters by name.
            param.SourceColumn = rd_id;
            param.Value = value;
            return param;
        }

        /// <summary>
        /// rd_index has a constant and a factory but no branch in Add or Update, so those methods
        /// never write it. It is read through GetAllColumn and used as the sort key in
        /// RepairReassigned.
        /// </summary>
        public const string rd_index = "rd_index";
        /// <summary>
        ///rd_index
        /// </summary>
        public SqlParameter rd_indexParam(object value)
        {
            SqlParameter param = new SqlParameter("@rd_index", SqlDbType.Int);
            param.SourceColumn = rd_index;
            param.Value = value;
            return param;
        }

        /// <summary>
        /// RepairReassigned filters on rd_rid to collect every reassignment row for one rid.
        /// </summary>
        public const string rd_rid = "rd_rid";
        /// <summary>
        ///rd_rid
        /// </summary>
        public SqlParameter rd_ridParam(object value)
        {
            SqlParameter param = new SqlParameter("@rd_rid", SqlDbType.UniqueIdentifier);
            param.SourceColumn = rd_rid;
            param.Value = value;
            return param;
        }

        /// <summary>
        /// RepairReassigned joins rd_lid to l_id of SOLLAZO_Leader to fetch l_name.
        /// </summary>
        public const string rd_lid = "rd_lid";
        /// <summary>
        ///rd_lid
        /// </summary>
        public SqlParameter rd_lidParam(object value)
        {
            SqlParameter param = new SqlParameter("@rd_lid", SqlDbType.UniqueIdentifier);
            param.SourceColumn = rd_lid;
            param.Value = value;
            return param;
        }

        /// <summary>
        /// rd_state holds an int that Approval, Rejected and GetReassignedNotLookNumber set or
        /// compare against ReassignedState members, and that ReassignedStateNumber groups on.
        /// </summary>
        public const string rd_state = "rd_state";
        /// <summary>
        ///rd_state
        /// </summary>
        public SqlParameter rd_stateParam(object value)
        {
            SqlParameter param = new SqlParameter("@rd_state", SqlDbType.Int);
            param.SourceColumn = rd_state;
            param.Value = value;
            return param;
        }

        public const string rd_why = "rd_why";
        /// <summary>
        ///rd_why
        /// </summary>
        public SqlParameter rd_whyParam(object value)
        {
            // No size is set, so SqlClient infers the NVarChar length from the value when the
            // command runs.
            SqlParameter param = new SqlParameter("@rd_why", SqlDbType.NVarChar);
            param.SourceColumn = rd_why;
            param.Value = value;
            return param;
        }

        public const string rd_cdate = "rd_cdate";
        /// <summary>
        ///rd_cdate
        /// </summary>
        public SqlParameter rd_cdateParam(object value)
        {
            // rd_cdate and rd_udate are written only when the model flags them; nothing in this
            // class fills them in.
            SqlParameter param = new SqlParameter("@rd_cdate", SqlDbType.DateTime);
            param.SourceColumn = rd_cdate;
            param.Value = value;
            return param;
        }

        public const string rd_udate = "rd_udate";
        /// <summary>
        ///rd_udate
        /// </summary>
        public SqlParameter rd_udateParam(object value)
        {
            SqlParameter param = new SqlParameter("@rd_udate", SqlDbType.DateTime);
            param.SourceColumn = rd_udate;
            param.Value = value;
            return param;
        }

        #endregion

        #region  Method

        /// <summary>
        /// 添加方法
        /// </summary>
        public bool Add(Repair_Model.SOLLAZO_Reassigned_Model model, SqlTransaction tran)
        {
            // p and columns grow in step, one entry each per assigned field, so each placeholder
            // built below matches a parameter by name.
            List<SqlParameter> p = new List<SqlParameter>();
            List<string> columns = new List<string>();
            // Only fields whose IsAssignment flag is set are inserted. A set DBNull flag sends SQL
            // NULL instead of the model value, and the (object) cast lets the conditional return
            // either DBNull.Value or the field.
            if (model.IsAssignment_rd_id)
            {
                columns.Add(rd_id);
                p.Add(rd_idParam(model.DBNull_rd_id ? DBNull.Value : (object)model.rd_id));
            }
            if (model.IsAssignment_rd_rid)
            {
                columns.Add(rd_rid);
                p.Add(rd_ridParam(model.DBNull_rd_rid ? DBNull.Value : (object)model.rd_rid));
            }
            if (model.IsAssignment_rd_lid)
            {
                columns.Add(rd_lid);
                p.Add(rd_lidParam(model.DBNull_rd_lid ? DBNull.Value : (object)model.rd_lid));
            }
            if (model.IsAssignment_rd_state)
            {
                columns.Add(rd_state);
                p.Add(rd_stateParam(model.DBNull_rd_state ? DBNull.Value : (object)model.rd_state));
            }
            if (model.IsAssignment_rd_why)
            {
                columns.Add(rd_why);
                p.Add(rd_whyParam(model.DBNull_rd_why ? DBNull.Value : (object)model.rd_why));
            }
            if (model.IsAssignment_rd_cdate)
            {
                columns.Add(rd_cdate);
                p.Add(rd_cdateParam(model.DBNull_rd_cdate ? DBNull.Value : (object)model.rd_cdate));
            }
            if (model.IsAssignment_rd_udate)
            {
                columns.Add(rd_udate);
                p.Add(rd_udateParam(model.DBNull_rd_udate ? DBNull.Value : (object)model.rd_udate));
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO ");
            // The table name comes from the static TableName field, so changing it retargets every
            // generated statement in this class.
            sb.Append(TableName);
            sb.Append('(');
            sb.Append(string.Join(",", columns.ToArray()));
            sb.Append(") VALUES (");
            // Example: with only rd_id and rd_state assigned, the loop appends
            // "@rd_id,@rd_state,". After the next line trims the comma, the statement becomes
            // "INSERT INTO SOLLAZO_Reassigned(rd_id,rd_state) VALUES (@rd_id,@rd_state)".
            foreach (string item in columns)
            {
                sb.Append('@');
                sb.Append(item);
                sb.Append(",");
            }
            // Drops the comma after the last placeholder before the closing parenthesis is added.
            sb.Remove(sb.Length - 1, 1);
            sb.Append(')');

            int row = 0;
            // A supplied transaction runs the insert on its connection, so it commits or rolls
            // back with the caller's other work. With null, the insert runs alone on the
            // configured connection string.
            if (tran != null)
                row = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), p.ToArray());
            else
                row = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), p.ToArray());
            // Reports success only when the insert affected at least one row.
            if (row > 0)
            {
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// 修改方法
        /// </summary>
        public bool Update(Repair_Model.SOLLAZO_Reassigned_Model model, SqlTransaction tran)
        {
            List<SqlParameter> p = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();
            // Each assigned field appends "name = @name,". For example, rd_state and rd_why give
            // "Update SOLLAZO_Reassigned Set rd_state = @rd_state,rd_why = @rd_why,".
            strSql.Append(String.Format("Update {0} Set ", TableName));
            // rd_id has no branch here because it is the key matched in the Where clause, not a
            // column to change.
            if (model.IsAssignment_rd_rid)
            {
                strSql.Append(string.Format("{0} = @{0},", rd_rid));
                p.Add(rd_ridParam(model.DBNull_rd_rid ? DBNull.Value : (object)model.rd_rid));
            }
            if (model.IsAssignment_rd_lid)
            {
                strSql.Append(string.Format("{0} = @{0},", rd_lid));
                p.Add(rd_lidParam(model.DBNull_rd_lid ? DBNull.Value : (object)model.rd_lid));
            }
            if (model.IsAssignment_rd_state)
            {
                strSql.Append(string.Format("{0} = @{0},", rd_state));
                p.Add(rd_stateParam(model.DBNull_rd_state ? DBNull.Value : (object)model.rd_state));
            }
            if (model.IsAssignment_rd_why)
            {
                strSql.Append(string.Format("{0} = @{0},", rd_why));
                p.Add(rd_whyParam(model.DBNull_rd_why ? DBNull.Value : (object)model.rd_why));
            }
            if (model.IsAssignment_rd_cdate)
            {
                strSql.Append(string.Format("{0} = @{0},", rd_cdate));
                p.Add(rd_cdateParam(model.DBNull_rd_cdate ? DBNull.Value : (object)model.rd_cdate));
            }
            if (model.IsAssignment_rd_udate)
            {
                strSql.Append(string.Format("{0} = @{0},", rd_udate));
                p.Add(rd_udateParam(model.DBNull_rd_udate ? DBNull.Value : (object)model.rd_udate));
            }
            // Removes the trailing comma left by the last assignment before the Where clause is
            // appended.
            strSql = strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;
            strSql.Append(" Where rd_id=@rd_id  ");
            // The key parameter is always added from model.rd_id, regardless of its IsAssignment
            // and DBNull flags. The model must therefore carry the id of the row to change.
            p.Add(rd_idParam(model.rd_id));
            int row = 0;
            if (tran != null)
                row = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), p.ToArray());
            else
                row = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), p.ToArray());
            // Returns false when no row has that rd_id.
            if (row > 0) { return true; }
            else
                return false;
        }

        /// <summary>
        /// 获取对象
        /// </summary>      
        public System.Data.DataRow GetModelData(System.Guid key, SqlTransaction tran)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            // The column list comes from GetAllColumn, so the returned row carries all eight
            // columns in that order.
            strSql.Append(this.GetAllColumn());
            strSql.Append(string.Format(" From {0} ", TableName));
            strSql.Append(string.Format(" Where {0}=@{0} ", rd_id));
            DataTable dt = null;
            if (tran == null)
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), rd_idParam(key));
            else
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), rd_idParam(key));
            // Only the first matching row is returned. Null signals that no row has the key, so
            // callers must check for null before reading columns.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
                return null;
        }

        /// <summary>
        /// 获取所有列
        /// </summary>
        public string GetAllColumn()
        {
            // Keep this list in step with the column constants above; it includes rd_index, which
            // Add and Update never write.
            return "rd_id, rd_index, rd_rid, rd_lid, rd_state, rd_why, rd_cdate, rd_udate";
        }

        /// <summary>
        /// 游标分页方法
        /// </summary>
        /// <param name="execSql">需要分页的SQL语句</param>
        /// <param name="pageindex">当前页</param>
        /// <param name="pagesize">每页多少条数据</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="recoredcount">总记录数</param>
        /// <returns></returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Always runs on the configured connection string with no transaction; the paging
            // itself is done by CursorPageInfo in the base class.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// 行号分页方法
        /// </summary>
        /// <param name="Column">查询列表</param>
        /// <param name="From">表名</param>
        /// <param name="Where">条件</param>
        /// <param name="Order">排序(可空)</param>
        /// <param name="param">参数</param>
        /// <param name="pageStart">开始</param>
        /// <param name="pageEnd">结束</param>
        /// <param name="count">总数</param>
        /// <returns></returns>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The total is fetched first with the same Where, From and parameters. When it is
            // zero, an empty DataTable with no columns is returned and the page query is skipped.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // An empty where omits the WHERE keyword, so the check becomes whether the table holds
            // any row. The outer Select yields its single row only when the inner query matches,
            // so a non-null scalar means a match.
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            if (obj != null) { return true; }
            else
                return false;
        }

        /// <summary>
        /// 根据条件删除,因误操作调用代价较大
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Example: where "rd_rid=@rd_rid" with an rd_ridParam gives "Delete From
            // SOLLAZO_Reassigned Where rd_rid=@rd_rid". An empty where leaves no Where clause, and
            // every row of the table is deleted. Parameter names in the where text must match
            // those passed in param.
            string strSql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);
            int row = 0;
            if (tran != null)
                row = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            else
                row = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            // Returns the affected row count, which is zero when nothing matched.
            return row;
        }

        /// <summary>
        /// 根据条件删除,因误操作调用代价较大
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Turns DeleteWhere's row count into true when at least one row was removed.
            if (DeleteWhere(where, tran, param) > 0) return true;
            else
                return false;
        }

        /// <summary>
        /// 指定查询条件获取单个值
        /// </summary>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column is inserted as written, so it may be an expression such as Count(*). Only the
            // first column of the first result row comes back.
            string strSql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object obj = null;
            if (tran != null)
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, param);
            else
                obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            return obj;
        }

        /// <summary>
        /// 指定查询条件获取对象
        /// </summary>
        public System.Data.DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike GetScalar, this method takes its own From, so it can query joins or other
            // tables. An empty Where or Order drops its keyword. Example: Column "rd_id", From
            // "SOLLAZO_Reassigned", Where "rd_state=@rd_state" and Order "rd_index" give "Select
            // rd_id From SOLLAZO_Reassigned WHERE  rd_state=@rd_state ORDER BY  rd_index".
            string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable dt = null;
            if (tran != null)
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql, param);
            else
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            return dt;
        }
        #endregion
        //自定义函数

        public DataTable RepairReassigned(Guid rid)
        {
            // Returns the reassignment history for one rid, ordered by rd_index, with the leader's
            // l_name on each row. The inner join on rd_lid = l_id leaves out rows whose rd_lid has
            // no match in SOLLAZO_Leader.
            string Sql = "Select l_name,rd_state, rd_why, rd_cdate From SOLLAZO_Reassigned Inner Join SOLLAZO_Leader On SOLLAZO_Reassigned.rd_lid = l_id Where rd_rid=@rd_rid Order by rd_index ";
            SqlParameter Param = new SqlParameter("@rd_rid", SqlDbType.UniqueIdentifier);
            Param.Value = rid;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, Sql, Param);
        }

        /// <summary>
        /// Sets rd_state to ReassignedState.TONG_GUO for one row. Unlike Add, there is no branch
        /// for a null tran: it goes straight to the helper, so callers supply an open transaction.
        /// </summary>
        public bool Approval(Guid rdid, SqlTransaction tran)
        {
            string Sql = @"Update SOLLAZO_Reassigned Set rd_state=@rd_state Where rd_id=@rd_id";
            SqlParameter state = new SqlParameter("@rd_state", SqlDbType.Int);
            state.Value = (int)ReassignedState.TONG_GUO;
            SqlParameter id = new SqlParameter("@rd_id", SqlDbType.UniqueIdentifier);
            id.Value = rdid;
           // Returns true only when a row with rdid existed and was updated.
           int row= SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, Sql, state,id);
            return row > 0;
        }

        public DataTable ReassignedStateNumber()
        {
            // Returns one row per distinct rd_state, with its row count in stateNumber.
            // Count(rd_state) skips NULLs, so a NULL state group reports zero.
            string Sql = "Select rd_state,count(rd_state) as stateNumber From SOLLAZO_Reassigned Group by  rd_state";
           return  SQLServerHelper.DataTable(WebConnection.ConnectionString,CommandType.Text,Sql);
        }



        /// <summary>
        /// Mirrors Approval but writes ReassignedState.WEI_TONG_GUO. The parameters are listed in a
        /// different order, which makes no difference because they bind by name.
        /// </summary>
        public bool Rejected(Guid key, SqlTransaction tran)
        {
            string Sql = "Update SOLLAZO_Reassigned SET rd_state=@rd_state Where rd_id=@rd_id  ";
            SqlParameter Pid = new SqlParameter("@rd_id", SqlDbType.UniqueIdentifier);
            Pid.Value = key;
            SqlParameter Pstate = new SqlParameter("@rd_state", SqlDbType.Int);
            Pstate.Value = ReassignedState.WEI_TONG_GUO;
            int row = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, Sql, Pstate, Pid);
            return row > 0;
        }


        /// <summary>
        /// Counts rows in state ReassignedState.WEI_CHA_KAN. Count(*) always returns one row, so
        /// Convert.ToInt32 receives a number, zero when nothing matches.
        /// </summary>
        public int GetReassignedNotLookNumber()
        {
            string Sql = "Select Count(*) From SOLLAZO_Reassigned Where rd_state=@rd_state";
            SqlParameter state = new SqlParameter("@rd_state", SqlDbType.Int);
            state.Value = ReassignedState.WEI_CHA_KAN;
            return Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, Sql, state));
        }
    }
}
