/*
 * Reads and writes rows of the SOLLAZO_Leader table on SQL Server, building parameterized
 * statements from the column-name constants and the per-column parameter factories below. Add and
 * Update walk the model's IsAssignment_ flags so that only the columns a caller set are written,
 * and a set DBNull_ flag sends a database NULL in place of the property value. Each method that
 * takes a SqlTransaction runs on that transaction when it is non-null and otherwise on
 * WebConnection.ConnectionString; the other methods that touch the database always use that
 * connection string. Paging goes through the inherited SqlPagingHandler helpers. The isExistNumber
 * and isExistUser checks let callers test a number or login for uniqueness before calling Add or
 * Update.
 */
#region loadusing
using Repair_DBUtility;
using Repair_Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
/** 
* @Description: 维修小组信息表.
*/
#endregion

namespace Repair_DAL
{
    /// <summary>
    /// Inherits CursorPageInfo, RowNumberPageingCount and RowNumberPaging from SqlPagingHandler,
    /// which CursorPageingQuery and Pageing call with the configured connection string.
    /// </summary>
    public class SOLLAZO_Leader_DAL : SqlPagingHandler
    {
        #region  表名

        /// <summary>
        /// 表名
        /// </summary>
        public static string TableName = "SOLLAZO_Leader";

        #endregion

        #region 字段变量
        public const string l_id = "l_id";
        /// <summary>
        /// l_index has a parameter factory but no branch in Add or Update, so those two methods
        /// never write it; it is only read back, through GetAllColumn.
        /// </summary>
        public const string l_index = "l_index";
        public const string l_number = "l_number";
        public const string l_name = "l_name";
        public const string l_user = "l_user";
        public const string l_pass = "l_pass";
        public const string l_sex = "l_sex";
        public const string l_beginDate = "l_beginDate";
        public const string l_phone = "l_phone";
        public const string l_idNumber = "l_idNumber";
        public const string l_address = "l_address";
        public const string l_email = "l_email";
        public const string l_specialty = "l_specialty";
        public const string l_note = "l_note";
        public const string l_cdate = "l_cdate";
        public const string l_udate = "l_udate";
        #endregion

        #region Parmarter
        public SqlParameter l_idParam(object value)
        {
            // The key column is typed uniqueidentifier, so the value should be a Guid, as
            // GetModelData passes.
            SqlParameter param = new SqlParameter("@l_id", SqlDbType.UniqueIdentifier);
            param.SourceColumn = l_id;
            param.Value = value;
            return param;
        }
        public SqlParameter l_indexParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_index", SqlDbType.Int);
            param.SourceColumn = l_index;
            param.Value = value;
            return param;
        }
        public SqlParameter l_numberParam(object value)
        {
            // No size is given for NVarChar parameters, so the provider sizes each one from the
            // length of its value.
            SqlParameter param = new SqlParameter("@l_number", SqlDbType.NVarChar);
            param.SourceColumn = l_number;
            param.Value = value;
            return param;
        }
        public SqlParameter l_nameParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_name", SqlDbType.NVarChar);
            param.SourceColumn = l_name;
            param.Value = value;
            return param;
        }
        public SqlParameter l_userParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_user", SqlDbType.NVarChar);
            param.SourceColumn = l_user;
            param.Value = value;
            return param;
        }
        public SqlParameter l_passParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_pass", SqlDbType.NVarChar);
            param.SourceColumn = l_pass;
            param.Value = value;
            return param;
        }
        public SqlParameter l_sexParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_sex", SqlDbType.NVarChar);
            param.SourceColumn = l_sex;
            param.Value = value;
            return param;
        }
        public SqlParameter l_beginDateParam(object value)
        {
            // Date columns use DateTime, so the value should be a DateTime or Convert.DBNull.
            SqlParameter param = new SqlParameter("@l_beginDate", SqlDbType.DateTime);
            param.SourceColumn = l_beginDate;
            param.Value = value;
            return param;
        }
        public SqlParameter l_phoneParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_phone", SqlDbType.NVarChar);
            param.SourceColumn = l_phone;
            param.Value = value;
            return param;
        }
        public SqlParameter l_idNumberParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_idNumber", SqlDbType.NVarChar);
            param.SourceColumn = l_idNumber;
            param.Value = value;
            return param;
        }
        public SqlParameter l_addressParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_address", SqlDbType.NVarChar);
            param.SourceColumn = l_address;
            param.Value = value;
            return param;
        }
        public SqlParameter l_emailParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_email", SqlDbType.NVarChar);
            param.SourceColumn = l_email;
            param.Value = value;
            return param;
        }
        public SqlParameter l_specialtyParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_specialty", SqlDbType.NVarChar);
            param.SourceColumn = l_specialty;
            param.Value = value;
            return param;
        }
        public SqlParameter l_noteParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_note", SqlDbType.NVarChar);
            param.SourceColumn = l_note;
            param.Value = value;
            return param;
        }
        public SqlParameter l_cdateParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_cdate", SqlDbType.DateTime);
            param.SourceColumn = l_cdate;
            param.Value = value;
            return param;
        }
        public SqlParameter l_udateParam(object value)
        {
            SqlParameter param = new SqlParameter("@l_udate", SqlDbType.DateTime);
            param.SourceColumn = l_udate;
            param.Value = value;
            return param;
        }
        #endregion

        #region 基本方法


        //
        // 增加一条新数据
        //
        public bool Add(SOLLAZO_Leader_Model model, SqlTransaction tran)
        {
            // listFields drives both the column list and the @placeholder list of the INSERT,
            // while listParams carries the values; the server binds the values to the placeholders
            // by name.
            List<SqlParameter> listParams = new List<SqlParameter>();
            List<string> listFields = new List<string>();
            // A column is included only when its IsAssignment_ flag is set, so an unassigned
            // column is left out of the INSERT altogether. When DBNull_ is also set,
            // Convert.DBNull is sent in place of the model property. Unlike Update, l_id is one of
            // the optional columns here.
            if (model.IsAssignment_l_id)
            {
                listFields.Add(l_id);
                listParams.Add(l_idParam(model.DBNull_l_id ? Convert.DBNull : model.l_id));
            }
            if (model.IsAssignment_l_number)
            {
                listFields.Add(l_number);
                listParams.Add(l_numberParam(model.DBNull_l_number ? Convert.DBNull : model.l_number));
            }
            if (model.IsAssignment_l_name)
            {
                listFields.Add(l_name);
                listParams.Add(l_nameParam(model.DBNull_l_name ? Convert.DBNull : model.l_name));
            }
            if (model.IsAssignment_l_user)
            {
                listFields.Add(l_user);
                listParams.Add(l_userParam(model.DBNull_l_user ? Convert.DBNull : model.l_user));
            }
            if (model.IsAssignment_l_pass)
            {
                listFields.Add(l_pass);
                listParams.Add(l_passParam(model.DBNull_l_pass ? Convert.DBNull : model.l_pass));
            }
            if (model.IsAssignment_l_sex)
            {
                listFields.Add(l_sex);
                listParams.Add(l_sexParam(model.DBNull_l_sex ? Convert.DBNull : model.l_sex));
            }
            if (model.IsAssignment_l_beginDate)
            {
                listFields.Add(l_beginDate);
                listParams.Add(l_beginDateParam(model.DBNull_l_beginDate ? Convert.DBNull : model.l_beginDate));
            }
            if (model.IsAssignment_l_phone)
            {
                listFields.Add(l_phone);
                listParams.Add(l_phoneParam(model.DBNull_l_phone ? Convert.DBNull : model.l_phone));
            }
            if (model.IsAssignment_l_idNumber)
            {
                listFields.Add(l_idNumber);
                listParams.Add(l_idNumberParam(model.DBNull_l_idNumber ? Convert.DBNull : model.l_idNumber));
            }
            if (model.IsAssignment_l_address)
            {
                listFields.Add(l_address);
                listParams.Add(l_addressParam(model.DBNull_l_address ? Convert.DBNull : model.l_address));
            }
            if (model.IsAssignment_l_email)
            {
                listFields.Add(l_email);
                listParams.Add(l_emailParam(model.DBNull_l_email ? Convert.DBNull : model.l_email));
            }
            if (model.IsAssignment_l_specialty)
            {
                listFields.Add(l_specialty);
                listParams.Add(l_specialtyParam(model.DBNull_l_specialty ? Convert.DBNull : model.l_specialty));
            }
            if (model.IsAssignment_l_note)
            {
                listFields.Add(l_note);
                listParams.Add(l_noteParam(model.DBNull_l_note ? Convert.DBNull : model.l_note));
            }
            if (model.IsAssignment_l_cdate)
            {
                listFields.Add(l_cdate);
                listParams.Add(l_cdateParam(model.DBNull_l_cdate ? Convert.DBNull : model.l_cdate));
            }
            if (model.IsAssignment_l_udate)
            {
                listFields.Add(l_udate);
                listParams.Add(l_udateParam(model.DBNull_l_udate ? Convert.DBNull : model.l_udate));
            }

            // Example: with only l_id and l_name assigned, this builds INSERT INTO
            // SOLLAZO_Leader(l_id,l_name) VALUES (@l_id,@l_name). The column list is joined with
            // commas, and each placeholder in the loop is followed by a comma.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("INSERT INTO ");
            sb.Append(TableName);
            sb.Append('(');
            sb.Append(string.Join(",", listFields.ToArray()));
            sb.Append(") VALUES (");
            foreach (string field in listFields)
            {
                sb.Append('@');
                sb.Append(field);
                sb.Append(",");
            }
            // Drops the comma left after the last placeholder before the closing parenthesis is
            // appended.
            sb.Remove(sb.Length - 1, 1);
            sb.Append(')');
            int rowAffected = 0;
            // With a transaction, the insert runs on that transaction and its connection, so it
            // commits or rolls back with the caller's other work. Without one, the helper executes
            // against the configured connection string.
            if (tran != null)
                rowAffected = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), listParams.ToArray());
            else
                rowAffected = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), listParams.ToArray());
            // A single-row INSERT reports one affected row, so true means the row was written.
            if (rowAffected > 0)
            {
                return true;
            }
            else
                return false;
        }

        //
        // 更新一条数据
        //

        public bool Update(SOLLAZO_Leader_Model model, SqlTransaction tran)
        {
            // The SET list uses the same IsAssignment_ and DBNull_ flags as Add, but l_id never
            // appears in it; the key is used only in the WHERE clause, so the primary key of a row
            // cannot change through this method.
            List<SqlParameter> parameters = new List<SqlParameter>();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_l_number)
            {
                // The format repeats {0}, so each piece reads like l_number = @l_number, followed
                // by a comma.
                sb.Append(string.Format("{0} = @{0},", l_number));
                parameters.Add(l_numberParam(model.DBNull_l_number ? Convert.DBNull : model.l_number));
            }
            if (model.IsAssignment_l_name)
            {
                sb.Append(string.Format("{0} = @{0},", l_name));
                parameters.Add(l_nameParam(model.DBNull_l_name ? Convert.DBNull : model.l_name));
            }
            if (model.IsAssignment_l_user)
            {
                sb.Append(string.Format("{0} = @{0},", l_user));
                parameters.Add(l_userParam(model.DBNull_l_user ? Convert.DBNull : model.l_user));
            }
            if (model.IsAssignment_l_pass)
            {
                sb.Append(string.Format("{0} = @{0},", l_pass));
                parameters.Add(l_passParam(model.DBNull_l_pass ? Convert.DBNull : model.l_pass));
            }
            if (model.IsAssignment_l_sex)
            {
                sb.Append(string.Format("{0} = @{0},", l_sex));
                parameters.Add(l_sexParam(model.DBNull_l_sex ? Convert.DBNull : model.l_sex));
            }
            if (model.IsAssignment_l_beginDate)
            {
                sb.Append(string.Format("{0} = @{0},", l_beginDate));
                parameters.Add(l_beginDateParam(model.DBNull_l_beginDate ? Convert.DBNull : model.l_beginDate));
            }
            if (model.IsAssignment_l_phone)
            {
                sb.Append(string.Format("{0} = @{0},", l_phone));
                parameters.Add(l_phoneParam(model.DBNull_l_phone ? Convert.DBNull : model.l_phone));
            }
            if (model.IsAssignment_l_idNumber)
            {
                sb.Append(string.Format("{0} = @{0},", l_idNumber));
                parameters.Add(l_idNumberParam(model.DBNull_l_idNumber ? Convert.DBNull : model.l_idNumber));
            }
            if (model.IsAssignment_l_address)
            {
                sb.Append(string.Format("{0} = @{0},", l_address));
                parameters.Add(l_addressParam(model.DBNull_l_address ? Convert.DBNull : model.l_address));
            }
            if (model.IsAssignment_l_email)
            {
                sb.Append(string.Format("{0} = @{0},", l_email));
                parameters.Add(l_emailParam(model.DBNull_l_email ? Convert.DBNull : model.l_email));
            }
            if (model.IsAssignment_l_specialty)
            {
                sb.Append(string.Format("{0} = @{0},", l_specialty));
                parameters.Add(l_specialtyParam(model.DBNull_l_specialty ? Convert.DBNull : model.l_specialty));
            }
            if (model.IsAssignment_l_note)
            {
                sb.Append(string.Format("{0} = @{0},", l_note));
                parameters.Add(l_noteParam(model.DBNull_l_note ? Convert.DBNull : model.l_note));
            }
            if (model.IsAssignment_l_cdate)
            {
                sb.Append(string.Format("{0} = @{0},", l_cdate));
                parameters.Add(l_cdateParam(model.DBNull_l_cdate ? Convert.DBNull : model.l_cdate));
            }
            if (model.IsAssignment_l_udate)
            {
                sb.Append(string.Format("{0} = @{0},", l_udate));
                parameters.Add(l_udateParam(model.DBNull_l_udate ? Convert.DBNull : model.l_udate));
            }

            // Removes the comma after the last assignment. Example: with only l_name assigned,
            // Update SOLLAZO_Leader Set l_name = @l_name, becomes Update SOLLAZO_Leader Set l_name
            // = @l_name, and the WHERE clause is appended next.
            sb = sb.Length > 0 ? sb.Remove(sb.Length - 1, 1) : sb;
            sb.Append(" Where l_id=@l_id  ");
            // The key parameter is added without checking IsAssignment_l_id or DBNull_l_id, so
            // model.l_id must already hold the key of the target row.
            parameters.Add(l_idParam(model.l_id));
            int rtn = 0;
            if (tran != null)
                rtn = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), parameters.ToArray());
            else
                rtn = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), parameters.ToArray());
            // Returns false when no row matched the key, for example when the model carries an
            // l_id that is not in the table.
            if (rtn > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        //
        //得到一个实体的数据
        //

        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            // Builds Select followed by the full column list, From SOLLAZO_Leader, and Where
            // l_id=@l_id, with the Guid bound through l_idParam.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("Select ");
            sb.Append(GetAllColumn());
            sb.Append(string.Format(" From {0} ", TableName));
            sb.Append(string.Format(" Where {0}=@{0} ", l_id));
            DataTable dt = null;
            if (tran == null)
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), l_idParam(key));
            else
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, sb.ToString(), l_idParam(key));
            // Returns the first matching row, or null when the key matched nothing, so callers
            // must check for null before reading columns.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
                return null;
        }

        /// <summary>
        /// Lists all sixteen columns in the same order as the constants. GetModelData and
        /// LoginModel select exactly this list, so a column added to the table must also be added
        /// here before those methods return it.
        /// </summary>
        public string GetAllColumn()
        {
            return "l_id, l_index, l_number, l_name, l_user, l_pass, l_sex, l_beginDate, l_phone, l_idNumber, l_address, l_email, l_specialty, l_note, l_cdate, l_udate";
        }

        /// <summary>
        /// Passes the caller's complete SQL text and page settings to the inherited CursorPageInfo
        /// on the configured connection. The page count and record count come back through the out
        /// parameters.
        /// </summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);

        }

        // 分页查询的方法
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The count query runs first. When it reports zero rows, the method returns an empty
            // DataTable with no columns and skips the page query; otherwise it passes pageStart
            // and pageEnd through to RowNumberPaging.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }



        //
        //是否存在该记录
        //
        public bool isExist(string where, params SqlParameter[] param)
        {
            // where holds a condition without the WHERE keyword, which is added only when where is
            // non-empty. An empty where gives Select 1 Where Exists (Select 1 From
            // SOLLAZO_Leader), which is true whenever the table has any row.
            string strsql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strsql, param);

            // When nothing matches, the outer Select returns no row, and the scalar comes back
            // null; this check turns that into false.
            if (obj != null)
            {
                return true;
            }
            else
                return false;
        }

        //删除一条或多条数据
        public int DeleteWhere(string @where, SqlTransaction tran, params SqlParameter[] param)
        {
            // As in isExist, the WHERE keyword is added only for a non-empty condition, so an
            // empty where builds a statement that deletes every row in the table.
            string sql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);

            int rows = 0;
            if (tran != null)
                rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, param);
            else
                rows = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql, param);
            // Returns the number of rows deleted, zero when the condition matched nothing.
            return rows;

        }
        public bool Delete(string @where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Reduces the count from DeleteWhere to true when at least one row was removed.
            if (this.DeleteWhere(@where, tran, param) > 0)
                return true;
            else
                return false;
        }



        //得到一个对象,根据列名
        public object GetScalar(string column, string @where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column is placed into the SELECT text as given, so it may be any expression. The
            // result is the first column of the first row, as the helper's scalar call returns it.
            string strsql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object obj = null;
            if (tran != null)
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strsql, param);
            else
                obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strsql, param);
            return obj;

        }



        //
        //得到对象数据集
        //

        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Example: Column "l_id,l_name", From "SOLLAZO_Leader", Where "l_sex=@s" and Order
            // "l_index" give Select l_id,l_name From SOLLAZO_Leader WHERE l_sex=@s ORDER BY
            // l_index. Unlike the other helpers, the FROM text comes from the caller, so the query
            // need not read this table.
            string strsql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable dt = null;
            if (tran != null)
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strsql, param);
            else
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strsql, param);
            return dt;
        }

        /// <summary>
        /// 新增则判断编号是否已存在。
        /// </summary>
        public bool isExistNumber(string l_number)
        {
            // The parameter shadows the l_number constant inside this method, so l_number here is
            // the value being checked. Any count above zero means the number is already taken.
            string strsql = "Select count(*) From SOLLAZO_Leader Where l_number=@l_number";
            SqlParameter param=new SqlParameter("@l_number",SqlDbType.NVarChar);
            param.Value=l_number;
            int count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strsql, param));
            return count > 0 ? true : false;
        }
        /// <summary>
        /// 更新则判断编号是否已存在。
        /// </summary>
        public bool isExistNumber(string l_number, Guid key)
        {
            // The l_id<>@l_id filter leaves out the row being edited, so a record that keeps its
            // own number is not reported as a duplicate.
            string strsql = "Select count(*) From SOLLAZO_Leader Where l_number=@l_number AND l_id<>@l_id";
            SqlParameter param = new SqlParameter("@l_number", SqlDbType.NVarChar);
            param.Value = l_number;
            SqlParameter  param2 =new SqlParameter("@l_id", SqlDbType.UniqueIdentifier);
            param2.Value=key;
            int count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strsql, param,param2));
            return count > 0 ? true : false; 
        }

        /// <summary>
        /// 新增则判断登录名是否已存在。
        /// </summary>
        public bool isExistUser(string l_user)
        {
            // Uses the same count test as isExistNumber, applied to the login name; the parameter
            // shadows the l_user constant.
            string strsql = "Select count(*) From SOLLAZO_Leader Where l_user=@l_user";
            SqlParameter param=new SqlParameter("@l_user",SqlDbType.NVarChar);
            param.Value=l_user;
            int count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strsql, param));
            return count > 0 ? true : false;
        }
        /// <summary>
        /// 更新则判断登录名是否已存在。
        /// </summary>
        public bool isExistUser(string l_user, Guid key)
        {
            // Leaves out the edited row by key, as the number check does, so the login a record
            // already holds is not counted against it.
            string strsql = "Select count(*) From SOLLAZO_Leader Where l_user=@l_user AND l_id<>@l_id";
            SqlParameter param = new SqlParameter("@l_user", SqlDbType.NVarChar);
            param.Value = l_user;
            SqlParameter param2 = new SqlParameter("@l_id", SqlDbType.UniqueIdentifier);
            param2.Value = key;
            int count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strsql, param, param2));
            return count > 0 ? true : false; 
        }
        /// <summary>
        /// 自动补全查询，返回ID，编号，姓名。
        /// </summary>
        public DataTable GetAutoComplete(string query)
        {
            // Both parameters carry the same %query% pattern, so a row matches when the text
            // appears anywhere in its name or its number. An empty query becomes %%, which matches
            // every row with a non-null name or number, and any % or _ in query act as LIKE
            // wildcards.
            string strsql = "Select l_id, l_number, l_name  From SOLLAZO_Leader where  l_name like @l_name OR l_number like @l_number ";
            SqlParameter param = new SqlParameter("@l_name", SqlDbType.NVarChar); param.Value = string.Format("%{0}%", query);
            SqlParameter param2 = new SqlParameter("@l_number", SqlDbType.NVarChar); param2.Value = string.Format("%{0}%", query);
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strsql, param,param2);
        }
        /// <summary>
        /// 登录时, 根据用户名密码返回记录.
        /// </summary>
        public DataRow LoginModel(string user, string pass)
        {
            // Selects every column of the row whose stored login and password both equal the
            // inputs; the helper's DataRow call produces the result.
            string strsql = string.Format("Select {0}  From SOLLAZO_Leader Where l_user=@l_user AND l_pass=@l_pass",
                GetAllColumn());
            SqlParameter param = new SqlParameter("@l_user",SqlDbType.NVarChar);param.Value =user;
            SqlParameter param2 = new SqlParameter("@l_pass", SqlDbType.NVarChar); param2.Value =pass;
            return SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, strsql, param,param2);
        }
     
        /// <summary>
        /// 修改用户名和密码
        /// </summary>
        public bool UpdateUserAndPass(Guid lid, string newUser, string newPass)
        {
            // Writes the login and password together for one key. The parameters are created in a
            // different order from the SQL text, which works because they are bound by name.
            string strsql = "Update  SOLLAZO_Leader SET  l_user=@l_user,l_pass=@l_pass  Where l_id=@l_id ";
            SqlParameter passParam = new SqlParameter("@"+l_pass,SqlDbType.NVarChar);
            passParam.Value =newPass;
            SqlParameter userParam = new SqlParameter("@" + l_user, SqlDbType.NVarChar);
            userParam.Value = newUser;
            SqlParameter idParam = new SqlParameter("@" + l_id,SqlDbType.UniqueIdentifier);
            idParam.Value = lid;

            int rowaffected = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strsql, idParam, passParam, userParam);
            // Returns false when no row has that key, and true once the row has been changed.
            if (rowaffected > 0)
            {
                return true;
            }
            return false;
        }
     
        #endregion
    }
}
