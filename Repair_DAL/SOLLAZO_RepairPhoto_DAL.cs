/*
 * Builds and runs parameterized SQL for the SOLLAZO_RepairPhoto table, using the same pattern as
 * the other data access classes: column constants, typed parameter factories, and statement
 * builders that run on a caller's transaction or on WebConnection.ConnectionString. Add and Update
 * include only fields the model marks as assigned and send NULL for fields marked DBNull_. Beyond
 * the generic select, count, paging, existence and delete helpers, the two RepairPhoto overloads
 * fetch every photo row whose rp_rid equals a given id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Repair_DBUtility;
using Repair_Model;
namespace Repair_DAL
{
    /// <summary>
    /// SOLLAZO - 维修图片Data Access Layer
    /// </summary>
	public class SOLLAZO_RepairPhoto_DAL : SqlPagingHandler
	{
        /// <summary>
        /// Table name read at run time by the statement builders; the RepairPhoto queries write the
        /// same name directly into their SQL instead.
        /// </summary>
        public static string TableName = "SOLLAZO_RepairPhoto";
        /// <summary>
        /// Each constant is both the column text in SQL and the parameter name after '@'.
        /// </summary>
        public const string rp_id = "rp_id";
        public const string rp_path = "rp_path";
        public const string rp_rid = "rp_rid";
        public const string rp_cdate = "rp_cdate";
        #region ParamsFilter
	    /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter rp_idParam(object value)
        {
            // rp_id is the key used by Update and GetModelData, and is bound as UniqueIdentifier.
            var p = new SqlParameter("@rp_id", SqlDbType.UniqueIdentifier);
            p.SourceColumn = rp_id;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter rp_pathParam(object value)
        {
            var p = new SqlParameter("@rp_path", SqlDbType.NVarChar);
            p.SourceColumn = rp_path;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter rp_ridParam(object value)
        {
            // rp_rid holds the id that groups photos; the RepairPhoto methods filter on it.
            var p = new SqlParameter("@rp_rid", SqlDbType.UniqueIdentifier);
            p.SourceColumn = rp_rid;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter rp_cdateParam(object value)
        {
            var p = new SqlParameter("@rp_cdate", SqlDbType.DateTime);
            p.SourceColumn = rp_cdate;
            p.Value = value;
            return p;
        }


		#endregion

        #region IBindable
        /// <summary>
        /// 取得插入数据库语句。
        /// </summary>
        /// <returns></returns>
        public bool Add(SOLLAZO_RepairPhoto_Model model, SqlTransaction tran)
        {
            // columns and param are appended together, keeping placeholders and parameters aligned
            // by name.
            List<SqlParameter> param = new List<SqlParameter>();
            List<string> columns = new List<string>();
            
            // Assigned fields enter the INSERT; a DBNull_ flag sends Convert.DBNull so the column
            // is stored as NULL.
            if (model.IsAssignment_rp_id)
            {
                columns.Add(rp_id);
                param.Add(rp_idParam(model.DBNull_rp_id ? System.Convert.DBNull : model.rp_id));    
            }
            if (model.IsAssignment_rp_path)
            {
                columns.Add(rp_path);
                param.Add(rp_pathParam(model.DBNull_rp_path ? System.Convert.DBNull : model.rp_path));    
            }
            if (model.IsAssignment_rp_rid)
            {
                columns.Add(rp_rid);
                param.Add(rp_ridParam(model.DBNull_rp_rid ? System.Convert.DBNull : model.rp_rid));    
            }
            if (model.IsAssignment_rp_cdate)
            {
                columns.Add(rp_cdate);
                param.Add(rp_cdateParam(model.DBNull_rp_cdate ? System.Convert.DBNull : model.rp_cdate));    
            }
			
            // Example: with rp_path and rp_rid assigned, this yields "INSERT INTO
            // SOLLAZO_RepairPhoto(rp_path,rp_rid) VALUES (@rp_path,@rp_rid)".
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO ");
            sb.Append(TableName);
            sb.Append('(');
            sb.Append(String.Join(",", columns.ToArray()));
            sb.Append(") VALUES (");
            foreach (string value in columns)
            {
                sb.Append('@');
                sb.Append(value);
                sb.Append(",");
            }
            // Removes the comma left after the last placeholder.
            sb.Remove(sb.Length - 1, 1);
            sb.Append(')');

            // Uses the caller's transaction when one is given, otherwise the default connection
            // string.
            int c = 0;
            if (tran != null) c = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), param.ToArray());
            else c = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), param.ToArray());

            // True when the insert affected at least one row.
            if (c > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取得更新数据库语句
        /// </summary>
        /// <returns></returns>
		public bool Update(SOLLAZO_RepairPhoto_Model model, SqlTransaction tran)
        {
            // rp_id never appears in SET; it only locates the row in the WHERE clause.
            List<SqlParameter> param = new List<SqlParameter>();
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("Update {0} Set ",TableName));
            
            if (model.IsAssignment_rp_path)
            {
                sb.Append(string.Format("{0} = @{0},",rp_path));
                param.Add(rp_pathParam(model.DBNull_rp_path ? System.Convert.DBNull : model.rp_path));
            }
            if (model.IsAssignment_rp_rid)
            {
                sb.Append(string.Format("{0} = @{0},",rp_rid));
                param.Add(rp_ridParam(model.DBNull_rp_rid ? System.Convert.DBNull : model.rp_rid));
            }
            if (model.IsAssignment_rp_cdate)
            {
                sb.Append(string.Format("{0} = @{0},",rp_cdate));
                param.Add(rp_cdateParam(model.DBNull_rp_cdate ? System.Convert.DBNull : model.rp_cdate));
            }
            // The "Update ... Set " prefix keeps the length above zero, so this always strips the
            // last assignment's trailing comma.
            sb = sb.Length > 0 ? sb.Remove(sb.Length - 1, 1) : sb;
            sb.Append(" Where rp_id=@rp_id  ");
            // The key is taken from model.rp_id regardless of its assignment or DBNull_ flags.
            param.Add(rp_idParam(model.rp_id));

            int c = 0;
            if (tran != null) c = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), param.ToArray());
            else c = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), param.ToArray());

            if (c > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fetches one photo row by rp_id and returns the first match, or null when none exists.
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Select ");
            sb.Append(this.GetAllColumn());
            sb.Append(string.Format(" From {0} ", TableName));
            sb.Append(string.Format(" Where {0}=@{0} ",rp_id));

            DataTable dt = null;
            if (tran != null) dt = SQLServerHelper.DataTable(tran, CommandType.Text, sb.ToString(), rp_idParam(key));
            else dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), rp_idParam(key));

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
        #endregion

        #region 公用方法
        /// <summary>
        /// 获取所有字段名，通常用于Select Where
        /// </summary>
        /// <returns></returns>
        public string GetAllColumn()
        {
			// All four columns, used by GetModelData and both RepairPhoto overloads.
			return "rp_id, rp_path, rp_rid, rp_cdate";
        }

        /// <summary>
        /// 游标分页查询语句
        /// </summary>
        /// <param name="execSql">查询sql语句,可以是表名</param>
        /// <param name="pageindex">页码</param>
        /// <param name="pagesize">分页显示条数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="recoredcount">数据总条数</param>
        /// <returns></returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Cursor paging through the inherited CursorPageInfo, always on the default
            // connection.
            return this.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// RowNumber分页查询
        /// </summary>
        /// <param name="Column">查询列列表</param>
        /// <param name="From">视图名</param>
        /// <param name="Where">过滤条件</param>
        /// <param name="Order">排序条件</param>
        /// <param name="param">参数化</param>
        /// <param name="pageStart">起始行</param>
        /// <param name="pageEnd">截止行</param>
        /// <param name="count">总行数</param>
        /// <returns></returns>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Counts first and returns an empty, column-less DataTable when nothing matches,
            // skipping the paging query.
            count = this.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }

            return this.RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="where">WHERE条件</param>
        /// <param name="param">SqlParameter[]</param>
        /// <returns></returns>
        public bool isExist(string @where, params SqlParameter[] param)
        {
            // Yields a row only when the inner SELECT finds a match; an empty where checks for any
            // row in the table.
            string sql = string.Format(@"Select 1 Where Exists (Select 1 From {0} {1} {2} )",
                TableName,
                @where != string.Empty ? "WHERE" : string.Empty,
                @where);

            object val = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);
            // A non-null scalar means a matching row was found.
            if (val != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="param">参数化</param>
        /// <returns></returns>
        public int DeleteWhere(string @where, SqlTransaction tran, params SqlParameter[] param)
        {
            // With an empty where the Where keyword is omitted and every photo row is deleted.
            string sql = string.Format(@"Delete From {0} {1} {2} "
                , TableName
                , @where != string.Empty ? "Where" : string.Empty
                , @where);
            int val = 0;

            if (tran != null)
                val = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, param);
            else
                val = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql, param);
            // The number of rows removed, as reported by the helper.
            return val;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="param">参数化</param>
        /// <returns></returns>
        public bool Delete(string @where, SqlTransaction tran, params SqlParameter[] param)
        {
            // True when DeleteWhere removed at least one row.
            if (this.DeleteWhere(@where, tran, param) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 获取单值
        /// </summary>
        /// <param name="column">列名</param>
        /// <param name="where">过滤条件</param>
        /// <param name="param">参数化</param>
        /// <returns></returns>
        public object GetScalar(string column, string @where, SqlTransaction tran, params SqlParameter[] param)
        {
            // The column argument is inserted as given and may be an expression such as count(*).
            string sql = string.Format("Select {0} From {1} {2} {3} ",
                column,
                TableName,
                @where != string.Empty ? "WHERE" : string.Empty,
                @where);

            object val = null;

            if (tran != null) val = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param);
            else val = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);

            return val;
        }

        /// <summary>
        /// 返回部份字段查询
        /// </summary>
        /// <param name="Column">字段列表</param>
        /// <param name="From">表名</param>
        /// <param name="Where">过滤条件</param>
        /// <param name="Order">排序条件</param>
        /// <param name="param">参数化</param>
        /// <returns></returns>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // The From argument, not TableName, names the source; empty Where or Order strings
            // omit WHERE and ORDER BY.
            string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ",
                Column,
                From,
                Where != string.Empty ? "WHERE " : string.Empty,
                Where,
                Order != string.Empty ? "ORDER BY " : string.Empty,
                Order);

            DataTable dt = null;
            if (tran != null) dt = SQLServerHelper.DataTable(tran, CommandType.Text, sql, param);
            else dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param);
            return dt;
        }
        #endregion

        #region DB方法
        /// <summary>
        /// 获取关联的图片信息
        /// </summary>
        /// <param name="rid">关联id</param>
        /// <returns></returns>
        public DataTable RepairPhoto(Guid rid)
        {
            // Selects every photo linked to one rid; the result may hold zero, one or many rows.
            string sql = string.Format("Select {0} From  SOLLAZO_RepairPhoto Where rp_rid=@rp_rid", GetAllColumn());
            // Built directly rather than through rp_ridParam, so no SourceColumn is set; the name
            // still matches the placeholder.
            SqlParameter p_rid = new SqlParameter("@rp_rid",SqlDbType.UniqueIdentifier);
            p_rid.Value = rid;

            // Always runs on the default connection, outside any transaction.
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, p_rid);
        }

        /// <summary>
        /// 获取关联的图片信息
        /// </summary>
        /// <param name="rid">关联id</param>
        /// <returns></returns>
        public DataTable RepairPhoto(Guid rid,SqlTransaction tran)
        {
            // Same query as the overload above, for callers already inside a transaction.
            string sql = string.Format("Select {0} From  SOLLAZO_RepairPhoto Where rp_rid=@rp_rid", GetAllColumn());
            SqlParameter p_rid = new SqlParameter("@rp_rid", SqlDbType.UniqueIdentifier);
            p_rid.Value = rid;

            // Always passes the given transaction to the helper; unlike the other methods there is
            // no fallback to the connection string.
            return SQLServerHelper.DataTable(tran, CommandType.Text, sql, p_rid);
        }
        #endregion
	}
}
