/*
 * Builds and runs parameterized SQL statements for the SOLLAZO_Leave table, using the paging
 * helpers inherited from SqlPagingHandler and the static SQLServerHelper for execution. Each
 * column name is kept as a constant, and the matching ...Param method creates a typed SqlParameter
 * named '@' plus that column, so statement text and parameters match by name. Add and Update read
 * the model's IsAssignment_ flags to include only the fields the caller set, and its DBNull_ flags
 * to send NULL. Every method that takes a SqlTransaction runs inside it when one is given and
 * otherwise on WebConnection.ConnectionString. The generic query methods insert caller-supplied
 * column, where and order text into the SQL as given.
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
    /// SOLLAZO - 请假表Data Access Layer
    /// </summary>
	public class SOLLAZO_Leave_DAL : SqlPagingHandler
	{
        /// <summary>
        /// Table name used by every statement builder below except GetData, which takes its source
        /// from the caller; it is a static field rather than a constant, so its value is read at
        /// run time.
        /// </summary>
        public static string TableName = "SOLLAZO_Leave";
        /// <summary>
        /// Each column constant serves three roles: column text in the SQL, the parameter name
        /// after '@', and the SourceColumn of its SqlParameter.
        /// </summary>
        public const string le_id = "le_id";
        public const string le_title = "le_title";
        public const string le_uid = "le_uid";
        public const string le_phone = "le_phone";
        public const string le_name = "le_name";
        public const string le_time1 = "le_time1";
        public const string le_time2 = "le_time2";
        public const string le_remark = "le_remark";
        public const string le_index = "le_index";
        public const string le_cdate = "le_cdate";
        public const string le_udate = "le_udate";
        #region ParamsFilter
	    /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_idParam(object value)
        {
            // The key is bound as UniqueIdentifier; the value is stored unchanged, so
            // Convert.DBNull passed in by Add or Update becomes a SQL NULL.
            var p = new SqlParameter("@le_id", SqlDbType.UniqueIdentifier);
            p.SourceColumn = le_id;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_titleParam(object value)
        {
            // No Size is set, so SqlClient infers the NVarChar length from the value assigned.
            var p = new SqlParameter("@le_title", SqlDbType.NVarChar);
            p.SourceColumn = le_title;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_uidParam(object value)
        {
            var p = new SqlParameter("@le_uid", SqlDbType.UniqueIdentifier);
            p.SourceColumn = le_uid;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_phoneParam(object value)
        {
            var p = new SqlParameter("@le_phone", SqlDbType.NVarChar);
            p.SourceColumn = le_phone;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_nameParam(object value)
        {
            var p = new SqlParameter("@le_name", SqlDbType.NVarChar);
            p.SourceColumn = le_name;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_time1Param(object value)
        {
            // Both time columns and the two date columns are bound as DateTime.
            var p = new SqlParameter("@le_time1", SqlDbType.DateTime);
            p.SourceColumn = le_time1;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_time2Param(object value)
        {
            var p = new SqlParameter("@le_time2", SqlDbType.DateTime);
            p.SourceColumn = le_time2;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_remarkParam(object value)
        {
            var p = new SqlParameter("@le_remark", SqlDbType.NVarChar);
            p.SourceColumn = le_remark;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_indexParam(object value)
        {
            // Neither Add nor Update has a branch for le_index, so neither ever writes that
            // column.
            var p = new SqlParameter("@le_index", SqlDbType.Int);
            p.SourceColumn = le_index;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_cdateParam(object value)
        {
            var p = new SqlParameter("@le_cdate", SqlDbType.DateTime);
            p.SourceColumn = le_cdate;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// 取得Param参数
        /// </summary>
        /// <returns></returns>
        public SqlParameter le_udateParam(object value)
        {
            var p = new SqlParameter("@le_udate", SqlDbType.DateTime);
            p.SourceColumn = le_udate;
            p.Value = value;
            return p;
        }


		#endregion

        #region IBindable
        /// <summary>
        /// 取得插入数据库语句。
        /// </summary>
        /// <returns></returns>
        public bool Add(SOLLAZO_Leave_Model model, SqlTransaction tran)
        {
            // The columns and param lists grow in step: each assigned field adds its column name
            // and its parameter together, so the placeholder list built later matches the
            // parameters.
            List<SqlParameter> param = new List<SqlParameter>();
            List<string> columns = new List<string>();
            
            // A field goes into the INSERT only if the model marks it as assigned; when its
            // DBNull_ flag is also set, Convert.DBNull is sent so the column is stored as NULL
            // rather than left out.
            if (model.IsAssignment_le_id)
            {
                columns.Add(le_id);
                param.Add(le_idParam(model.DBNull_le_id ? System.Convert.DBNull : model.le_id));    
            }
            if (model.IsAssignment_le_title)
            {
                columns.Add(le_title);
                param.Add(le_titleParam(model.DBNull_le_title ? System.Convert.DBNull : model.le_title));    
            }
            if (model.IsAssignment_le_uid)
            {
                columns.Add(le_uid);
                param.Add(le_uidParam(model.DBNull_le_uid ? System.Convert.DBNull : model.le_uid));    
            }
            if (model.IsAssignment_le_phone)
            {
                columns.Add(le_phone);
                param.Add(le_phoneParam(model.DBNull_le_phone ? System.Convert.DBNull : model.le_phone));    
            }
            if (model.IsAssignment_le_name)
            {
                columns.Add(le_name);
                param.Add(le_nameParam(model.DBNull_le_name ? System.Convert.DBNull : model.le_name));    
            }
            if (model.IsAssignment_le_time1)
            {
                columns.Add(le_time1);
                param.Add(le_time1Param(model.DBNull_le_time1 ? System.Convert.DBNull : model.le_time1));    
            }
            if (model.IsAssignment_le_time2)
            {
                columns.Add(le_time2);
                param.Add(le_time2Param(model.DBNull_le_time2 ? System.Convert.DBNull : model.le_time2));    
            }
            if (model.IsAssignment_le_remark)
            {
                columns.Add(le_remark);
                param.Add(le_remarkParam(model.DBNull_le_remark ? System.Convert.DBNull : model.le_remark));    
            }
            if (model.IsAssignment_le_cdate)
            {
                columns.Add(le_cdate);
                param.Add(le_cdateParam(model.DBNull_le_cdate ? System.Convert.DBNull : model.le_cdate));    
            }
            if (model.IsAssignment_le_udate)
            {
                columns.Add(le_udate);
                param.Add(le_udateParam(model.DBNull_le_udate ? System.Convert.DBNull : model.le_udate));    
            }
			
            // Example: with only le_title and le_uid assigned, this builds "INSERT INTO
            // SOLLAZO_Leave(le_title,le_uid) VALUES (@le_title,@le_uid)".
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
            // Drops the comma that the loop appended after the last placeholder, before the
            // closing parenthesis is added.
            sb.Remove(sb.Length - 1, 1);
            sb.Append(')');

            // A non-null transaction makes the insert part of the caller's unit of work; otherwise
            // the helper is given the connection string.
            int c = 0;
            if (tran != null) c = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), param.ToArray());
            else c = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), param.ToArray());

            // Success means the statement reported at least one affected row.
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
		public bool Update(SOLLAZO_Leave_Model model, SqlTransaction tran)
        {
            // le_id is never placed in the SET list; it only identifies the row in the WHERE
            // clause.
            List<SqlParameter> param = new List<SqlParameter>();
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("Update {0} Set ",TableName));
            
            // Each assigned field appends "col = @col," and its parameter; unassigned fields keep
            // their stored values.
            if (model.IsAssignment_le_title)
            {
                sb.Append(string.Format("{0} = @{0},",le_title));
                param.Add(le_titleParam(model.DBNull_le_title ? System.Convert.DBNull : model.le_title));
            }
            if (model.IsAssignment_le_uid)
            {
                sb.Append(string.Format("{0} = @{0},",le_uid));
                param.Add(le_uidParam(model.DBNull_le_uid ? System.Convert.DBNull : model.le_uid));
            }
            if (model.IsAssignment_le_phone)
            {
                sb.Append(string.Format("{0} = @{0},",le_phone));
                param.Add(le_phoneParam(model.DBNull_le_phone ? System.Convert.DBNull : model.le_phone));
            }
            if (model.IsAssignment_le_name)
            {
                sb.Append(string.Format("{0} = @{0},",le_name));
                param.Add(le_nameParam(model.DBNull_le_name ? System.Convert.DBNull : model.le_name));
            }
            if (model.IsAssignment_le_time1)
            {
                sb.Append(string.Format("{0} = @{0},",le_time1));
                param.Add(le_time1Param(model.DBNull_le_time1 ? System.Convert.DBNull : model.le_time1));
            }
            if (model.IsAssignment_le_time2)
            {
                sb.Append(string.Format("{0} = @{0},",le_time2));
                param.Add(le_time2Param(model.DBNull_le_time2 ? System.Convert.DBNull : model.le_time2));
            }
            if (model.IsAssignment_le_remark)
            {
                sb.Append(string.Format("{0} = @{0},",le_remark));
                param.Add(le_remarkParam(model.DBNull_le_remark ? System.Convert.DBNull : model.le_remark));
            }
            if (model.IsAssignment_le_cdate)
            {
                sb.Append(string.Format("{0} = @{0},",le_cdate));
                param.Add(le_cdateParam(model.DBNull_le_cdate ? System.Convert.DBNull : model.le_cdate));
            }
            if (model.IsAssignment_le_udate)
            {
                sb.Append(string.Format("{0} = @{0},",le_udate));
                param.Add(le_udateParam(model.DBNull_le_udate ? System.Convert.DBNull : model.le_udate));
            }
            // The builder always holds the "Update ... Set " prefix, so the length test is always
            // true and this removes the trailing comma of the last assignment. Example: with only
            // le_remark assigned the text becomes "Update SOLLAZO_Leave Set le_remark = @le_remark
            // Where le_id=@le_id  ".
            sb = sb.Length > 0 ? sb.Remove(sb.Length - 1, 1) : sb;
            sb.Append(" Where le_id=@le_id  ");
            // The key comes from model.le_id whatever its IsAssignment_ and DBNull_ flags say.
            param.Add(le_idParam(model.le_id));

            int c = 0;
            if (tran != null) c = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), param.ToArray());
            else c = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), param.ToArray());

            // True when at least one row matched the key and was updated.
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
        /// Loads one row by primary key, selecting the columns listed by GetAllColumn, and returns
        /// the raw DataRow for the caller to map.
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Select ");
            sb.Append(this.GetAllColumn());
            sb.Append(string.Format(" From {0} ", TableName));
            sb.Append(string.Format(" Where {0}=@{0} ",le_id));

            DataTable dt = null;
            if (tran != null) dt = SQLServerHelper.DataTable(tran, CommandType.Text, sb.ToString(), le_idParam(key));
            else dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), le_idParam(key));

            // Returns the first row when found, or null when no row has that key.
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
			// Lists all eleven columns in the same order as the constants above; GetModelData
			// splices this text into its SELECT.
			return "le_id, le_title, le_uid, le_phone, le_name, le_time1, le_time2, le_remark, le_index, le_cdate, le_udate";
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
            // Delegates to the inherited CursorPageInfo on the default connection; this method has
            // no transaction overload.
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
            // The row count is fetched first; when it is zero the paging query is skipped and an
            // empty DataTable with no columns is returned.
            count = this.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }

            // pageStart and pageEnd are handed unchanged to the inherited RowNumberPaging on the
            // default connection.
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
            // The outer SELECT produces a row only when the inner query finds a match; an empty
            // where drops the WHERE keyword, so the check becomes whether the table has any row at
            // all.
            string sql = string.Format(@"Select 1 Where Exists (Select 1 From {0} {1} {2} )",
                TableName,
                @where != string.Empty ? "WHERE" : string.Empty,
                @where);

            object val = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);
            // Any non-null scalar is taken as proof that a matching row exists.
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
            // An empty where omits the Where keyword, so the statement deletes every row in the
            // table.
            string sql = string.Format(@"Delete From {0} {1} {2} "
                , TableName
                , @where != string.Empty ? "Where" : string.Empty
                , @where);
            int val = 0;

            if (tran != null)
                val = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, param);
            else
                val = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql, param);
            // Returns the affected-row count reported by the helper.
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
            // Turns DeleteWhere's row count into true when at least one row was removed.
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
            // The column text is inserted as is, so it may be an expression: column "count(*)"
            // with where "le_uid=@le_uid" gives "Select count(*) From SOLLAZO_Leave WHERE
            // le_uid=@le_uid ".
            string sql = string.Format("Select {0} From {1} {2} {3} ",
                column,
                TableName,
                @where != string.Empty ? "WHERE" : string.Empty,
                @where);

            object val = null;

            if (tran != null) val = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param);
            else val = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);

            // The helper's result is returned untouched; callers must convert or check it
            // themselves.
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
            // Unlike the other builders, the source comes from the From argument rather than
            // TableName, so a view or join can be queried; empty Where or Order strings drop their
            // keywords. Example: Column "le_id, le_name", From "SOLLAZO_Leave", Order "le_cdate
            // desc" gives "Select le_id, le_name From SOLLAZO_Leave   ORDER BY le_cdate desc  ".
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
	}
}
