/*
 * Maps the SOLLAZO_User table to SQL Server commands through the shared SQLServerHelper and the
 * paging helpers inherited from SqlPagingHandler. Column-name constants and one typed SqlParameter
 * factory per column feed Add and Update, which build their statements only from the fields a
 * SOLLAZO_User_Model marks as assigned. Methods that take a SqlTransaction run on it when it is
 * non-null and otherwise open work on WebConnection.ConnectionString. The generic query methods
 * splice caller-supplied column, from, where and order text into the SQL and bind the caller's
 * parameters. The rest are fixed queries for user-name checks, login lookup, credential change and
 * u_verify counts.
 */
using System;
using System.Data;
using System.Text;
using Repair_DBUtility;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.Common;
using Repair_Model;
namespace Repair_DAL
{
    /// <summary>
    /// Data access for SOLLAZO_User: each instance method builds its SQL text and hands it, with
    /// its parameters, to SQLServerHelper or to the SqlPagingHandler base.
    /// </summary>
    public class SOLLAZO_User_DAL:SqlPagingHandler
    {
        
        /// <summary>
        /// Read by Add, Update, GetModelData, isExist, DeleteWhere and GetScalar when they build
        /// SQL; the fixed queries further down write SOLLAZO_User literally and ignore this field.
        /// </summary>
        public static string TableName="SOLLAZO_User";
        public const string u_id = "u_id";
        public const string u_index = "u_index";
        public const string u_name = "u_name";
        public const string u_user = "u_user";
        public const string u_pass = "u_pass";
        public const string u_sex = "u_sex";
        public const string u_beiginDate = "u_beiginDate";
        public const string u_phone = "u_phone";
        public const string u_email = "u_email";
        public const string u_idNumber = "u_idNumber";
        public const string u_address = "u_address";
        public const string u_verify = "u_verify";
        public const string u_islogin = "u_islogin";
        public const string u_cdate = "u_cdate";
        public const string u_udate = "u_udate";
        
        /// <summary>
        /// Each factory binds the value as given, with no null handling; callers pass
        /// System.Convert.DBNull themselves to store NULL. SourceColumn ties the parameter to the
        /// column of the same name.
        /// </summary>
        public SqlParameter u_idParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_id", SqlDbType.UniqueIdentifier);
            param.SourceColumn = u_id;
            param.Value = value;
            return param;
        }
        public SqlParameter u_indexParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_index", SqlDbType.Int);
            param.SourceColumn = u_index;
            param.Value = value;
            return param;
        }
        public SqlParameter u_nameParam(object value)
        {
            // NVarChar parameters are created without a Size, so ADO.NET derives the size from the
            // value at execution.
            SqlParameter param = new SqlParameter("@u_name", SqlDbType.NVarChar);
            param.SourceColumn = u_name;
            param.Value = value;
            return param;
        }
        public SqlParameter u_userParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_user", SqlDbType.NVarChar);
            param.SourceColumn = u_user;
            param.Value = value;
            return param;
        }
        public SqlParameter u_passParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_pass", SqlDbType.NVarChar);
            param.SourceColumn = u_pass;
            param.Value = value;
            return param;
        }
        public SqlParameter u_sexParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_sex", SqlDbType.NVarChar);
            param.SourceColumn = u_sex;
            param.Value = value;
            return param;
        }
        public SqlParameter u_beiginDateParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_beiginDate", SqlDbType.DateTime);
            param.SourceColumn = u_beiginDate;
            param.Value = value;
            return param;
        }
        public SqlParameter u_phoneParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_phone", SqlDbType.NVarChar);
            param.SourceColumn = u_phone;
            param.Value = value;
            return param;
        }
        public SqlParameter u_emailParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_email", SqlDbType.NVarChar);
            param.SourceColumn = u_email;
            param.Value = value;
            return param;
        }
        public SqlParameter u_idNumberParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_idNumber", SqlDbType.NVarChar);
            param.SourceColumn = u_idNumber;
            param.Value = value;
            return param;
        }
        public SqlParameter u_addressParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_address", SqlDbType.NVarChar);
            param.SourceColumn = u_address;
            param.Value = value;
            return param;
        }
        public SqlParameter u_verifyParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_verify", SqlDbType.Int);
            param.SourceColumn = u_verify;
            param.Value = value;
            return param;
        }
        public SqlParameter u_isloginParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_islogin", SqlDbType.Bit);
            param.SourceColumn = u_islogin;
            param.Value = value;
            return param;
        }
        public SqlParameter u_cdateParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_cdate", SqlDbType.DateTime);
            param.SourceColumn = u_cdate;
            param.Value = value;
            return param;
        }
        public SqlParameter u_udateParam(object value)
        {
            SqlParameter param = new SqlParameter("@u_udate", SqlDbType.DateTime);
            param.SourceColumn = u_udate;
            param.Value = value;
            return param;
        }
        

        /// <summary>
        /// Inserts one row from the model's assigned fields and returns true when the command
        /// reports at least one affected row. u_index has no branch here, so it is never part of
        /// the insert.
        /// </summary>
        public bool Add(SOLLAZO_User_Model model, SqlTransaction tran)
        {
            List<SqlParameter> @params = new List<SqlParameter>();            
            List<string> columnList = new List<string>();
            // IsAssignment decides whether a column takes part at all; DBNull decides, for a
            // taking-part column, whether NULL is stored instead of the model value.
            if (model.IsAssignment_u_id) 
            {
                columnList.Add(u_id);
                @params.Add(u_idParam(model.DBNull_u_id ? System.Convert.DBNull : model.u_id)); 
            }
            if (model.IsAssignment_u_name) 
            {
                columnList.Add(u_name);
                @params.Add(u_nameParam(model.DBNull_u_name ? System.Convert.DBNull : model.u_name)); 
            }
            if (model.IsAssignment_u_user) 
            {
                columnList.Add(u_user);
                @params.Add(u_userParam(model.DBNull_u_user ? System.Convert.DBNull : model.u_user)); 
            }
            if (model.IsAssignment_u_pass) 
            {
                columnList.Add(u_pass);
                @params.Add(u_passParam(model.DBNull_u_pass ? System.Convert.DBNull : model.u_pass)); 
            }
            if (model.IsAssignment_u_sex) 
            {
                columnList.Add(u_sex);
                @params.Add(u_sexParam(model.DBNull_u_sex ? System.Convert.DBNull : model.u_sex)); 
            }
            if (model.IsAssignment_u_beiginDate) 
            {
                columnList.Add(u_beiginDate);
                @params.Add(u_beiginDateParam(model.DBNull_u_beiginDate ? System.Convert.DBNull : model.u_beiginDate)); 
            }
            if (model.IsAssignment_u_phone) 
            {
                columnList.Add(u_phone);
                @params.Add(u_phoneParam(model.DBNull_u_phone ? System.Convert.DBNull : model.u_phone)); 
            }
            if (model.IsAssignment_u_email) 
            {
                columnList.Add(u_email);
                @params.Add(u_emailParam(model.DBNull_u_email ? System.Convert.DBNull : model.u_email)); 
            }
            if (model.IsAssignment_u_idNumber) 
            {
                columnList.Add(u_idNumber);
                @params.Add(u_idNumberParam(model.DBNull_u_idNumber ? System.Convert.DBNull : model.u_idNumber)); 
            }
            if (model.IsAssignment_u_address) 
            {
                columnList.Add(u_address);
                @params.Add(u_addressParam(model.DBNull_u_address ? System.Convert.DBNull : model.u_address)); 
            }
            if (model.IsAssignment_u_verify) 
            {
                columnList.Add(u_verify);
                @params.Add(u_verifyParam(model.DBNull_u_verify ? System.Convert.DBNull : model.u_verify)); 
            }
            if (model.IsAssignment_u_islogin) 
            {
                columnList.Add(u_islogin);
                @params.Add(u_isloginParam(model.DBNull_u_islogin ? System.Convert.DBNull : model.u_islogin)); 
            }
            if (model.IsAssignment_u_cdate) 
            {
                columnList.Add(u_cdate);
                @params.Add(u_cdateParam(model.DBNull_u_cdate ? System.Convert.DBNull : model.u_cdate)); 
            }
            if (model.IsAssignment_u_udate) 
            {
                columnList.Add(u_udate);
                @params.Add(u_udateParam(model.DBNull_u_udate ? System.Convert.DBNull : model.u_udate)); 
            }
            // columnList and @params are filled in the same order by the branches above, so the
            // column list and the VALUES list line up. Example: only u_id and u_name assigned
            // gives "INSERT INTO SOLLAZO_User(u_id,u_name) VALUES (@u_id,@u_name)".
            StringBuilder sb = new StringBuilder();
            sb.Append(@"INSERT INTO "); sb.Append(TableName); sb.Append(@"(");           
            sb.Append(string.Join(",", columnList.ToArray()));
            sb.Append(@") VALUES (");            
            foreach (string item in columnList)
            {
                sb.Append(@"@");                
                sb.Append(item);
                sb.Append(@",");
            }
            // Strips the comma left after the last "@column" in the VALUES list before the closing
            // parenthesis is added.
            sb.Remove(sb.Length - 1, 1);
            sb.Append(')');
            int result = 0;
            // With a transaction the insert joins it and commits or rolls back with the caller's
            // work; without one it runs on its own connection from the connection string.
            if (tran != null)
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), @params.ToArray());
            else
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), @params.ToArray());           
            if (result > 0) { return true; }
            return false;
        }
        /// <summary>
        /// Updates the row whose u_id equals model.u_id, setting only the assigned fields; returns
        /// true when at least one row was affected. u_id is never in the SET list and u_index has
        /// no branch, so neither is changed here.
        /// </summary>
        public bool Update(SOLLAZO_User_Model model, SqlTransaction tran)
        {
            List<SqlParameter> @params = new List<SqlParameter>();            
            StringBuilder sb = new StringBuilder();
            // Example: with u_name and u_phone assigned the final text is "Update SOLLAZO_User Set
            // u_name = @u_name,u_phone = @u_phone Where u_id=@u_id".
            sb.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_u_name) 
            {
                sb.Append(string.Format("{0} = @{0},",u_name));
                @params.Add(u_nameParam(model.DBNull_u_name ? System.Convert.DBNull : model.u_name));
            }
            if (model.IsAssignment_u_user) 
            {
                sb.Append(string.Format("{0} = @{0},",u_user));
                @params.Add(u_userParam(model.DBNull_u_user ? System.Convert.DBNull : model.u_user));
            }
            if (model.IsAssignment_u_pass) 
            {
                sb.Append(string.Format("{0} = @{0},",u_pass));
                @params.Add(u_passParam(model.DBNull_u_pass ? System.Convert.DBNull : model.u_pass));
            }
            if (model.IsAssignment_u_sex) 
            {
                sb.Append(string.Format("{0} = @{0},",u_sex));
                @params.Add(u_sexParam(model.DBNull_u_sex ? System.Convert.DBNull : model.u_sex));
            }
            if (model.IsAssignment_u_beiginDate) 
            {
                sb.Append(string.Format("{0} = @{0},",u_beiginDate));
                @params.Add(u_beiginDateParam(model.DBNull_u_beiginDate ? System.Convert.DBNull : model.u_beiginDate));
            }
            if (model.IsAssignment_u_phone) 
            {
                sb.Append(string.Format("{0} = @{0},",u_phone));
                @params.Add(u_phoneParam(model.DBNull_u_phone ? System.Convert.DBNull : model.u_phone));
            }
            if (model.IsAssignment_u_email) 
            {
                sb.Append(string.Format("{0} = @{0},",u_email));
                @params.Add(u_emailParam(model.DBNull_u_email ? System.Convert.DBNull : model.u_email));
            }
            if (model.IsAssignment_u_idNumber) 
            {
                sb.Append(string.Format("{0} = @{0},",u_idNumber));
                @params.Add(u_idNumberParam(model.DBNull_u_idNumber ? System.Convert.DBNull : model.u_idNumber));
            }
            if (model.IsAssignment_u_address) 
            {
                sb.Append(string.Format("{0} = @{0},",u_address));
                @params.Add(u_addressParam(model.DBNull_u_address ? System.Convert.DBNull : model.u_address));
            }
            if (model.IsAssignment_u_verify) 
            {
                sb.Append(string.Format("{0} = @{0},",u_verify));
                @params.Add(u_verifyParam(model.DBNull_u_verify ? System.Convert.DBNull : model.u_verify));
            }
            if (model.IsAssignment_u_islogin) 
            {
                sb.Append(string.Format("{0} = @{0},",u_islogin));
                @params.Add(u_isloginParam(model.DBNull_u_islogin ? System.Convert.DBNull : model.u_islogin));
            }
            if (model.IsAssignment_u_cdate) 
            {
                sb.Append(string.Format("{0} = @{0},",u_cdate));
                @params.Add(u_cdateParam(model.DBNull_u_cdate ? System.Convert.DBNull : model.u_cdate));
            }
            if (model.IsAssignment_u_udate) 
            {
                sb.Append(string.Format("{0} = @{0},",u_udate));
                @params.Add(u_udateParam(model.DBNull_u_udate ? System.Convert.DBNull : model.u_udate));
            }            
            // Removes the comma appended after the last "col = @col" pair so the WHERE clause
            // follows a valid SET list.
            sb=sb.Length > 0 ? sb.Remove(sb.Length - 1, 1) : sb;
            sb.Append(" Where u_id=@u_id  ");
            // The key is bound straight from model.u_id; the DBNull_u_id flag is not consulted for
            // the WHERE parameter.
            @params.Add(u_idParam(model.u_id));
            int result = 0;
            if (tran != null)
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), @params.ToArray());
            else
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), @params.ToArray());           
            if (result > 0) { return true; } else {  return false; }
        }
        
                
        
        /// <summary>
        /// Loads one row by primary key with every column from GetAllColumn, returning the first
        /// row found or null when the table holds no match.
        /// </summary>
        public DataRow GetModelData(System.Guid key,SqlTransaction tran)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"Select ");
            sb.Append(GetAllColumn());
            sb.Append(string.Format(@" From {0} ", TableName));
            sb.Append(string.Format(@" Where {0}=@{0} ",u_id));
            DataTable dt=null;
            // Note the branch order is reversed from Add and Update: the connection string is used
            // when tran is null, the transaction otherwise.
            if (tran == null)
              dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), u_idParam(key));
            else
              dt = SQLServerHelper.DataTable(tran, CommandType.Text, sb.ToString(), u_idParam(key));   
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
                
        
        
        
        
        /// <summary>
        /// Fixed list of all fifteen columns in declaration order; GetModelData and LoginModel both
        /// use it, so the rows they return share the same column layout.
        /// </summary>
        public string  GetAllColumn()
        {                      
            return "u_id, u_index, u_name, u_user, u_pass, u_sex, u_beiginDate, u_phone, u_email, u_idNumber, u_address, u_verify, u_islogin, u_cdate, u_udate";            
        }
        
        
        
        /// <summary>
        /// Passes caller-written SQL straight to the inherited cursor pager, always on the
        /// connection string, with no transaction; pageCount and recoredcount come back from the
        /// base method.
        /// </summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {           
            return base.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }
        
        
        /// <summary>
        /// Two queries: the inherited counter first reports how many rows match, then the
        /// row-number pager fetches the slice between pageStart and pageEnd. Column, From, Where
        /// and Order are raw SQL fragments, and the same param array serves both queries.
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd,out int count)
        {
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From,param);
            // With zero matches the second query is skipped and an empty DataTable with no columns
            // is returned, so callers must not expect the result schema in that case.
            if (count == 0) { return new DataTable(); }           
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }        
        
        /// <summary>
        /// Checks whether any SOLLAZO_User row satisfies the caller's where text; takes no
        /// transaction and always uses the connection string.
        /// </summary>
        public bool isExist(string @where, params  SqlParameter[] param)
        {
            // An empty where string drops the WHERE keyword, so the check becomes "does the table
            // have any row". The outer "Select 1 Where Exists" yields one row when a match exists
            // and no row otherwise.
            string execSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, @where == string.Empty ? string.Empty : "WHERE", @where);
            object obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, execSql, param);
            // No matching row leaves the outer select empty, so the scalar is null and the result
            // is false.
            if (obj!=null) { return true; }           
            return false;
        }
        
        /// <summary>
        /// Deletes the rows matching the caller's where text and returns the affected-row count. An
        /// empty where string omits the WHERE keyword, so the statement targets every row in the
        /// table.
        /// </summary>
        public int DeleteWhere(string @where, SqlTransaction tran, params SqlParameter[] param)
        {
            string execSql = string.Format("Delete From {0} {1} {2} ", TableName, @where == string.Empty ? string.Empty : "Where", @where);
            int result = 0;
            if (tran != null)
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, execSql, param);
            else
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, execSql, param);
            return result;
        }
        
        /// <summary>
        /// Boolean form of DeleteWhere: true when one or more rows were deleted, false when the
        /// count is zero.
        /// </summary>
        public bool Delete(string @where, SqlTransaction tran, params SqlParameter[] param)
        {
            
            if (DeleteWhere(@where, tran, param) > 0) return true;
            return false;
        }
        
        /// <summary>
        /// Reads one value from the first row of "Select column From SOLLAZO_User [WHERE where]";
        /// column is raw SQL, so it may be an expression such as an aggregate. The result object is
        /// returned unconverted.
        /// </summary>
        public object GetScalar(string column, string @where, SqlTransaction tran, params SqlParameter[] param) 
        {
            string execSql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, @where == string.Empty ? string.Empty : "WHERE", @where);
            object obj = null;
            if (tran != null)
                obj=SQLServerHelper.ExecuteScalar(tran, CommandType.Text, execSql, param);
            else
                obj= SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, execSql, param);                         
            return obj;
        }        
        
        
        /// <summary>
        /// General select where From is supplied by the caller rather than TableName, so it may
        /// name other tables or joins.
        /// </summary>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param) 
        {
            // The WHERE and ORDER BY keywords are inserted only when their fragment is non-empty;
            // example: Where "u_verify=@v" and Order "" give "Select cols From tbl WHERE
            // u_verify=@v".
            string execSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable dt = null;
            if (tran != null)
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, execSql, param);
            else
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, execSql, param);
            return dt;
        }
        /// <summary>
        /// 根据用户名判断该用户名是否存在
        /// </summary>
        /// <param name="u_user"></param>
        /// <returns></returns>
        public bool isExistUserName(string u_user)
        {
            // Same outer "Select 1 Where exists" pattern as isExist, so a null scalar means the
            // name is free.
            string sql = "Select 1 Where exists(Select 1 From SOLLAZO_User Where  u_user=@u_user)";
            SqlParameter para = new SqlParameter("@u_user", SqlDbType.NVarChar);
            para.Value = u_user;
            object obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, para);
            if (obj != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断用户名是否存在，排除当前用户Id
        /// </summary>
        /// <param name="u_id"></param>
        /// <param name="u_user"></param>
        /// <returns></returns>
        public bool isExistUserName(Guid u_id, string u_user)
        {
            // The u_id<>@u_id condition skips the user's own row, so keeping one's current name
            // does not count as a clash while any other row with that name does.
            string sql = "Select 1 Where Exists(Select 1 From SOLLAZO_User Where  u_user=@u_user AND u_id<>@u_id)";
            SqlParameter para = new SqlParameter("@u_user",SqlDbType.NVarChar);
            para.Value = u_user;
            SqlParameter para2 = new SqlParameter("@u_id",SqlDbType.UniqueIdentifier);
            para2.Value = u_id;
            object obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, para, para2);
            if (obj != null)
                return true;
            else
                return false;
        }
        
        public int GetValidCount()
        {
            // Counts rows whose u_verify is not -1. Rows with NULL u_verify fail both this test
            // and GetNotValidCount's, since comparisons with NULL are not true in SQL, so the two
            // counts can sum to less than the table total.
            string sql = string.Format("Select Count(*) From SOLLAZO_User Where u_verify <> -1");
            return Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql));
        }
        /// <summary>
        /// 获取无效会员的数目
        /// </summary>
        /// <returns></returns>
        public int GetNotValidCount()
        {
            // Counts rows with u_verify exactly -1; see GetValidCount for how NULL values fall
            // outside both counts.
            string sql = string.Format("Select Count(*) From SOLLAZO_User Where u_verify = -1");
            return Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql));
        }
        
        /// <summary>
        /// Looks up the row whose u_user and u_pass both equal the given strings, comparing pass
        /// exactly as stored in the table, and returns it in GetAllColumn layout.
        /// </summary>
        public DataRow LoginModel(string user,string pass)
        {
            // The column list is spliced in with string.Format while the user and password values
            // travel only as parameters.
            string sql = string.Format(@"Select {0} From SOLLAZO_User Where u_user=@u_user AND u_pass=@u_pass", GetAllColumn());
            SqlParameter para=new SqlParameter("@u_user",SqlDbType.NVarChar);
            para.Value = user;
            SqlParameter para2 = new SqlParameter("@u_pass", SqlDbType.NVarChar);
            para2.Value = pass;
            return SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, sql, para, para2);
        }
        
        /// <summary>
        /// Replaces both u_user and u_pass for one u_id in a single statement; returns true when a
        /// row was changed, false when no row has that id.
        /// </summary>
        public bool UpdateUserAndPass(Guid userid,string newUser,string newPass)
        {
            string sql = "Update SOLLAZO_User Set u_user=@u_user ,u_pass=@u_pass Where u_id=@u_id ";
            SqlParameter para=new SqlParameter("@u_user",SqlDbType.NVarChar);
            para.Value = newUser;
            SqlParameter para2 = new SqlParameter("@u_pass", SqlDbType.NVarChar);
            para2.Value = newPass;
            SqlParameter para3 = new SqlParameter("@u_id", SqlDbType.UniqueIdentifier);
            para3.Value = userid;
            // Parameters bind by name, so passing the id parameter first does not affect which
            // placeholder each value fills.
            int result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql, para3, para, para2);
            return result > 0 ? true : false;
        }
        
        public DataTable VerifyGroupNumber()
        {
            // One row per distinct u_verify value with its row count; count(u_verify) skips NULLs,
            // so a NULL group, if present, reports 0 in number.
            string sql = "select u_verify,count(u_verify) as number from SOLLAZO_User GROUP BY u_verify  ";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql);
        }
    }
}
