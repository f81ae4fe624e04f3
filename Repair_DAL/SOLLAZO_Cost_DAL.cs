/*
 * Maps the SOLLAZO_Cost table to parameterized SQL text. Column-name constants pair with
 * per-column factories that build typed SqlParameters. Add and Update consult the model's
 * IsAssignment_ and DBNull_ flags to choose which columns they write, and the row is keyed by
 * c_id. The generic scalar, read, existence and delete methods splice a caller-supplied condition
 * string and parameter array after the table name. GetRepairCost lists the rows sharing one c_rid
 * in c_index order. Most methods accept an optional SqlTransaction and otherwise run on
 * WebConnection.ConnectionString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Repair_DBUtility;

namespace Repair_DAL
{
	/// <summary>
	/// Inherits the paging helpers used by CursorPageingQuery and Pageing and declares no instance
	/// fields of its own, so calls do not depend on one another.
	/// </summary>
	public class SOLLAZO_Cost_DAL : SqlPagingHandler
	{
        /// <summary>
        /// Used by Add, Update, GetModelData, isExist, DeleteWhere and GetScalar; GetRepairCost
        /// writes the table name literally, and GetData and Pageing take theirs from the caller.
        /// </summary>
        public static string TableName = "SOLLAZO_Cost";
        #region 列名
        /// <summary>
        /// Each constant serves as the column name in SQL and, prefixed with @, as the parameter
        /// name the builders emit, so the two must stay in agreement.
        /// </summary>
        public const string c_id = "c_id";
        public const string c_rid = "c_rid";
        public const string c_index = "c_index";
        public const string c_class = "c_class";
        public const string c_amounts = "c_amounts";
        public const string c_info = "c_info";
        public const string c_details = "c_details";
        public const string c_cdate = "c_cdate";
        public const string c_udate = "c_udate";
        #endregion

        public SqlParameter c_idParam(object value)
        {
            // The row key is bound as UniqueIdentifier; GetModelData passes a Guid key and Update
            // passes model.c_id.
            SqlParameter param = new SqlParameter("@c_id", SqlDbType.UniqueIdentifier);
            param.SourceColumn = c_id;
            param.Value = value;
            return param;
        }

        public SqlParameter c_ridParam(object value)
        {
            // c_rid is also a UniqueIdentifier column, and GetRepairCost filters on it.
            SqlParameter param = new SqlParameter("@c_rid", SqlDbType.UniqueIdentifier);
            param.SourceColumn = c_rid;
            param.Value = value;
            return param;
        }

        public SqlParameter c_indexParam(object value)
        {
            // c_index has no branch in Add or Update, so this class never writes it; it is read
            // through GetAllColumn and used as the sort key in GetRepairCost.
            SqlParameter param = new SqlParameter("@c_index", SqlDbType.Int);
            param.SourceColumn = c_index;
            param.Value = value;
            return param;
        }

        public SqlParameter c_classParam(object value)
        {
            // c_class is bound as an int.
            SqlParameter param = new SqlParameter("@c_class", SqlDbType.Int);
            param.SourceColumn = c_class;
            param.Value = value;
            return param;
        }

        public SqlParameter c_amountsParam(object value)
        {
            // No Precision or Scale is set, so ADO.NET infers them from the decimal value
            // assigned.
            SqlParameter param = new SqlParameter("@c_amounts", SqlDbType.Decimal);
            param.SourceColumn = c_amounts;
            param.Value = value;
            return param;
        }

        public SqlParameter c_infoParam(object value)
        {
            // No Size is given, so the length is inferred from the assigned string; the same holds
            // for c_details.
            SqlParameter param = new SqlParameter("@c_info", SqlDbType.NVarChar);
            param.SourceColumn = c_info;
            param.Value = value;
            return param;
        }

        public SqlParameter c_detailsParam(object value)
        {
            SqlParameter param = new SqlParameter("@c_details", SqlDbType.NVarChar);
            param.SourceColumn = c_details;
            param.Value = value;
            return param;
        }

        public SqlParameter c_cdateParam(object value)
        {
            SqlParameter param = new SqlParameter("@c_cdate", SqlDbType.DateTime);
            param.SourceColumn = c_cdate;
            param.Value = value;
            return param;
        }

        public SqlParameter c_udateParam(object value)
        {
            SqlParameter param = new SqlParameter("@c_udate", SqlDbType.DateTime);
            param.SourceColumn = c_udate;
            param.Value = value;
            return param;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务可空</param>
        /// <returns></returns>
        public bool Add(Repair_Model.SOLLAZO_Cost_Model model, SqlTransaction tran)
        {
        	#region Model To Param
            // columnList and paramList are filled in step so that the i-th column name and the
            // i-th parameter always belong together.
            List<SqlParameter> paramList = new List<SqlParameter>();
			List<String> columnList = new List<String>();
            // Every field is optional: unassigned ones are left out of the INSERT, so the table
            // decides their value, for example a default or NULL.
            if(model.IsAssignment_c_id)
            {
                columnList.Add(c_id);
                // A set DBNull_ flag sends SQL NULL through DBNull.Value; otherwise the field
                // value is boxed to object to match the other branch.
                paramList.Add(c_idParam(model.DBNull_c_id ? DBNull.Value : (object)model.c_id));
            }
            if(model.IsAssignment_c_rid)
            {
                columnList.Add(c_rid);
                paramList.Add(c_ridParam(model.DBNull_c_rid ? DBNull.Value : (object)model.c_rid));
            }
            if(model.IsAssignment_c_class)
            {
                columnList.Add(c_class);
                paramList.Add(c_classParam(model.DBNull_c_class ? DBNull.Value : (object)model.c_class));
            }
            if(model.IsAssignment_c_amounts)
            {
                columnList.Add(c_amounts);
                paramList.Add(c_amountsParam(model.DBNull_c_amounts ? DBNull.Value : (object)model.c_amounts));
            }
            if(model.IsAssignment_c_info)
            {
                columnList.Add(c_info);
                paramList.Add(c_infoParam(model.DBNull_c_info ? DBNull.Value : (object)model.c_info));
            }
            if(model.IsAssignment_c_details)
            {
                columnList.Add(c_details);
                paramList.Add(c_detailsParam(model.DBNull_c_details ? DBNull.Value : (object)model.c_details));
            }
            if(model.IsAssignment_c_cdate)
            {
                columnList.Add(c_cdate);
                paramList.Add(c_cdateParam(model.DBNull_c_cdate ? DBNull.Value : (object)model.c_cdate));
            }
            if(model.IsAssignment_c_udate)
            {
                columnList.Add(c_udate);
                paramList.Add(c_udateParam(model.DBNull_c_udate ? DBNull.Value : (object)model.c_udate));
            }
            #endregion
            
            // With c_id, c_rid and c_amounts assigned, this yields INSERT INTO
            // SOLLAZO_Cost(c_id,c_rid,c_amounts) VALUES (@c_id,@c_rid,@c_amounts).
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append(TableName);
            strSql.Append('(');
            strSql.Append(String.Join(",", columnList.ToArray()));
            strSql.Append(") VALUES (");
            // Placeholders are the column names with an @ prefix, which matches the names the
            // factories give their parameters.
            foreach (String col in columnList)
            {
                strSql.Append('@');
                strSql.Append(col);
                strSql.Append(",");
            }
            // Removes the comma after the final placeholder so the VALUES list closes cleanly.
            strSql.Remove(strSql.Length - 1, 1);
            strSql.Append(')');

            int result = 0;
            // When the caller passes a transaction, the helper gets it instead of the connection
            // string, and the insert becomes part of that transaction.
            if (tran != null)
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), paramList.ToArray());
            else
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), paramList.ToArray());
            // At least one affected row gives true; otherwise the method reports false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务可空</param>
        /// <returns></returns>
        public bool Update(Repair_Model.SOLLAZO_Cost_Model model, SqlTransaction tran)
        {
        	#region Model To Param
            // Only assigned fields are written. c_id stays out of the SET list because it is the
            // key, and c_index has no branch.
            List<SqlParameter> paramList = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(String.Format("Update {0} Set ", TableName));
            if(model.IsAssignment_c_rid)
            {
                // Every assignment is followed by a comma; with c_amounts and c_udate assigned,
                // the text is Update SOLLAZO_Cost Set c_amounts = @c_amounts,c_udate = @c_udate
                // Where c_id=@c_id.
                strSql.Append(String.Format("{0} = @{0},", c_rid));
                paramList.Add(c_ridParam(model.DBNull_c_rid ? DBNull.Value : (object)model.c_rid));
            }
            if(model.IsAssignment_c_class)
            {
                strSql.Append(String.Format("{0} = @{0},", c_class));
                paramList.Add(c_classParam(model.DBNull_c_class ? DBNull.Value : (object)model.c_class));
            }
            if(model.IsAssignment_c_amounts)
            {
                strSql.Append(String.Format("{0} = @{0},", c_amounts));
                paramList.Add(c_amountsParam(model.DBNull_c_amounts ? DBNull.Value : (object)model.c_amounts));
            }
            if(model.IsAssignment_c_info)
            {
                strSql.Append(String.Format("{0} = @{0},", c_info));
                paramList.Add(c_infoParam(model.DBNull_c_info ? DBNull.Value : (object)model.c_info));
            }
            if(model.IsAssignment_c_details)
            {
                strSql.Append(String.Format("{0} = @{0},", c_details));
                paramList.Add(c_detailsParam(model.DBNull_c_details ? DBNull.Value : (object)model.c_details));
            }
            if(model.IsAssignment_c_cdate)
            {
                strSql.Append(String.Format("{0} = @{0},", c_cdate));
                paramList.Add(c_cdateParam(model.DBNull_c_cdate ? DBNull.Value : (object)model.c_cdate));
            }
            if(model.IsAssignment_c_udate)
            {
                strSql.Append(String.Format("{0} = @{0},", c_udate));
                paramList.Add(c_udateParam(model.DBNull_c_udate ? DBNull.Value : (object)model.c_udate));
            }
            // Removes the comma after the last assignment so that the WHERE clause follows
            // directly.
            strSql = strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;
            strSql.Append(" Where c_id=@c_id  ");
            // The key parameter always comes from model.c_id, with no check of its assignment or
            // DBNull_ flags, so the model must hold the target row's id.
            paramList.Add(c_idParam(model.c_id));
            #endregion

            int result = 0;
            if (tran != null)
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), paramList.ToArray());
            else
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), paramList.ToArray());
            // A zero count means no row carried that c_id, which is reported as false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获得单行数据对象
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tran">事务可空</param>
        /// <returns></returns>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            // Fetches all columns from GetAllColumn for the row whose c_id equals key.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            strSql.Append(GetAllColumn());
            strSql.Append(String.Format(" From {0} ", TableName));
            strSql.Append(String.Format(" Where {0}=@{0} ", c_id));
            DataTable dt = null;
            if(tran == null)
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(),c_idParam(key));
            else
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(),c_idParam(key));
            // Gives back the first row, or null when the key matches nothing.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
        /// <summary>
        /// 获取所有列名
        /// </summary>
        /// <returns></returns>
        public string GetAllColumn()
        {
            // Sets the column order of rows from GetModelData and of the table GetRepairCost
            // returns.
            return "c_id, c_rid, c_index, c_class, c_amounts, c_info, c_details, c_cdate, c_udate";
        }
        /// <summary>
        /// 游标高效分页查询
        /// </summary>
        /// <param name="execSql">查询语句</param>
        /// <param name="pageindex">索引</param>
        /// <param name="pagesize">每页条数</param>
        /// <param name="pageCount">按分页条数计算的总页数</param>
        /// <param name="recoredcount">总行数</param>
        /// <returns> 
        /// PageCount是最大页码数，RecordCount是总记录数
        /// </returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Forwards the complete execSql to the inherited cursor paging helper and passes
            // through its page and record counts unchanged.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        ///  分页查询
        /// </summary>
        /// <param name="Column">查询列</param>
        /// <param name="From">表或视图</param>
        /// <param name="Where">where条件</param>
        /// <param name="Order">排序条件</param>
        /// <param name="param">参数列表</param>
        /// <param name="pageStart">起始行</param>
        /// <param name="pageEnd">结束行</param>
        /// <param name="count">总行数</param>
        /// <returns>当前页数据</returns>
        public DataTable Pageing(
        string Column,
        string From,
        string Where,
        string Order,
        SqlParameter[] param,
        int pageStart,
        int pageEnd,
        out int count
        )
        {
            // Counts the matching rows first; when there are none, it returns an empty DataTable
            // without columns and never runs the paging query.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }
            // The same Where, From and param are reused for the page query, with pageStart and
            // pageEnd passed straight to the inherited helper.
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 判断数据是否存在
        /// </summary>
        /// <param name="where"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // where is the bare condition, and WHERE is added only for a non-empty string, so an
            // empty where tests whether the table has any rows.
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            // Exists yields one row holding 1 when a row matches and no row otherwise, so a
            // non-null result means found.
            if (obj != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除条件
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran">事务</param>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Callers give only the condition, because the keyword is inserted here whenever the
            // condition is non-empty. An empty condition removes all rows from SOLLAZO_Cost.
            string strSql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);
            int result = 0;
            // A non-null tran makes the delete part of the caller's transaction; null runs it on
            // WebConnection.ConnectionString.
            if (tran != null)
            result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            else
            result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            // The raw affected-row count is returned, and Delete converts it into a bool.
            return result;
        }

        /// <summary>
        /// 删除数据, 可以务
        /// </summary>
        /// <param name="where">范例: where Id=@Id</param>
        /// <param name="tran">事务</param>
        /// <param name="param">SqlParameter 参数</param>
        /// <returns></returns>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Reports true only if at least one row was removed.
            if (DeleteWhere(where, tran, param) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 取得单行数据
        /// </summary>
        /// <param name="column">列</param>
        /// <param name="where">条件</param>
        /// <param name="tran">事务</param>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
             // column goes into the SELECT exactly as given and may be an expression; like ADO.NET
             // ExecuteScalar, only the first column of the first row is returned.
             string strSql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
             object result = null;
             if (tran != null)
             result = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, param);
             else
             result = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
             return result;   
        }

        /// <summary>
        /// 取得多行数据
        /// </summary>
        /// <param name="Column">查询列</param>
        /// <param name="From">表名</param>
        /// <param name="Where">条件</param>
        /// <param name="Order">排序</param>
        /// <param name="tran">事务</param>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public DataTable GetData(
        string Column,
        string From,
        string Where,
        string Order,
        SqlTransaction tran,
        params SqlParameter[] param)
        {
            // Keywords are inserted only for non-empty parts: GetData("c_amounts", "SOLLAZO_Cost",
            // "c_rid=@c_rid", "c_index", null, p) builds Select c_amounts From SOLLAZO_Cost WHERE
            // c_rid=@c_rid ORDER BY c_index.
            string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", 
            Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable result = null;
            if (tran != null)
                result = SQLServerHelper.DataTable(tran, CommandType.Text, strSql, param);
            else
                result = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            return result;
        }

        /// <summary>
        /// Lists every cost row whose c_rid equals id, in ascending c_index order. It always runs
        /// on WebConnection.ConnectionString because it takes no transaction.
        /// </summary>
        public DataTable GetRepairCost(Guid id)
        {
            // The column list comes from GetAllColumn, so the result's column order matches
            // GetModelData rows.
            string strSql = string.Format(
"Select {0} " +
"From SOLLAZO_Cost " +
"Where c_rid=@c_rid Order by c_index", GetAllColumn()
                );
            // Built directly rather than through c_ridParam, so only the name, type and value are
            // set and SourceColumn stays empty.
            SqlParameter param = new SqlParameter("@c_rid", SqlDbType.UniqueIdentifier);
            param.Value = id;
            // An id with no matching cost rows gives a table with zero rows.
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, param);
        }
    }
}
