/*
 * Reads and writes rows of the SOLLAZO_SystemAdmin table, which holds administrator accounts with
 * a name, user, pass, note and dates, by building SQL text and running it through
 * Repair_DBUtility.SQLServerHelper. The general members work the same way as in
 * SOLLAZO_Process_DAL: column constants feed both the SQL text and the typed parameter factories,
 * Add and Update write only the properties whose IsAssignment flag is set, and a non-null
 * SqlTransaction makes the command join it. The account methods at the end build their own fixed
 * SQL and parameters. LoginModel looks a row up by user and pass, UpdateUserAndPass rewrites both
 * for one sa_id, and isExistAdmin and ResetPass match a user together with sa_note; these four
 * always run on their own connection from WebConnection.ConnectionString.
 */
using System;

using System.Collections.Generic;

using System.Text;

using System.Data;

using System.Data.SqlClient;

using Repair_Model;



namespace Repair_DAL

{

    /// <summary>

    /// SOLLAZO_SystemAdmin_DAL管理表

    /// </summary>

    public class SOLLAZO_SystemAdmin_DAL : Repair_DBUtility.SqlPagingHandler

    {

        #region 字段声明

        /// <summary>

        /// 系统管理员主鍵id

        /// </summary>

        public const string sa_id = "sa_id";

        /// <summary>

        /// 序號

        /// </summary>

        public const string sa_index = "sa_index";

        /// <summary>

        /// 管理员姓名

        /// </summary>

        public const string sa_name = "sa_name";

        /// <summary>

        /// 账户

        /// </summary>

        public const string sa_user = "sa_user";

        /// <summary>

        /// 密碼

        /// </summary>

        public const string sa_pass = "sa_pass";

        /// <summary>

        /// 账户创建日期

        /// </summary>

        public const string sa_cdate = "sa_cdate";

        /// <summary>

        /// 修改日期

        /// </summary>

        public const string sa_udate = "sa_udate";

        /// <summary>

        /// 备注

        /// </summary>

        public const string sa_note = "sa_note";



        #endregion


        #region 字段参数

        /// <summary>
        /// Each factory creates a parameter named "@" plus the column constant, with the column's
        /// SQL type, so it binds to the placeholders built by Add, Update and GetModelData.
        /// SourceColumn is set to the same constant, and the value is stored unchanged, with
        /// System.Convert.DBNull standing for SQL NULL.
        /// </summary>
        public SqlParameter sa_idParam(object value)

        {

            SqlParameter p = new SqlParameter("@sa_id", SqlDbType.UniqueIdentifier);

            p.SourceColumn = sa_id;

            p.Value = value;

            return p;

        }

        /// <summary>
        /// Add and Update do not check sa_index, so neither of them writes that column.
        /// </summary>
        public SqlParameter sa_indexParam(object value)

        {

            SqlParameter p = new SqlParameter("@sa_index", SqlDbType.Int);

            p.SourceColumn = sa_index;

            p.Value = value;

            return p;

        }

        public SqlParameter sa_nameParam(object value)

        {

            SqlParameter p = new SqlParameter("@sa_name", SqlDbType.NVarChar);

            p.SourceColumn = sa_name;

            p.Value = value;

            return p;

        }

        public SqlParameter sa_userParam(object value)

        {

            SqlParameter p = new SqlParameter("@sa_user", SqlDbType.NVarChar);

            p.SourceColumn = sa_user;

            p.Value = value;

            return p;

        }

        public SqlParameter sa_passParam(object value)

        {

            SqlParameter p = new SqlParameter("@sa_pass", SqlDbType.NVarChar);

            p.SourceColumn = sa_pass;

            p.Value = value;

            return p;

        }

        public SqlParameter sa_cdateParam(object value)

        {

            SqlParameter p = new SqlParameter("@sa_cdate", SqlDbType.DateTime);

            p.SourceColumn = sa_cdate;

            p.Value = value;

            return p;

        }

        public SqlParameter sa_udateParam(object value)

        {

            SqlParameter p = new SqlParameter("@sa_udate", SqlDbType.DateTime);

            p.SourceColumn = sa_udate;

            p.Value = value;

            return p;

        }

        public SqlParameter sa_noteParam(object value)

        {

            SqlParameter p = new SqlParameter("@sa_note", SqlDbType.NVarChar);

            p.SourceColumn = sa_note;

            p.Value = value;

            return p;

        }

        #endregion

        /// <summary>
        /// This field is static but not readonly, so the SQL built by every method below uses its
        /// value at call time.
        /// </summary>
        public static string TableName = "SOLLAZO_SystemAdmin";
#region 成員方法

/// <summary>
/// 增加一條數據
/// </summary>

public bool Add(SOLLAZO_SystemAdmin_Model model, SqlTransaction tran)

{

    // Both lists gain exactly one entry per assigned property, which keeps the column names and
    // placeholders in the same order.
    List<SqlParameter> paramList = new List<SqlParameter>();

    List<string> columnList = new List<string>();

    // An unassigned property is not named in the INSERT at all, rather than being written as NULL.
    if (model.IsAssignment_sa_id == true)

    {

        columnList.Add(sa_id);

        // A set DBNull flag overrides the property value and inserts SQL NULL.
        paramList.Add(sa_idParam(model.DBNull_sa_id == true ? System.Convert.DBNull : model.sa_id));

    }

    if (model.IsAssignment_sa_name == true)

    {

        columnList.Add(sa_name);

        paramList.Add(sa_nameParam(model.DBNull_sa_name == true ? System.Convert.DBNull : model.sa_name));

    }

    if (model.IsAssignment_sa_user == true)

    {

        columnList.Add(sa_user);

        paramList.Add(sa_userParam(model.DBNull_sa_user == true ? System.Convert.DBNull : model.sa_user));

    }

    if (model.IsAssignment_sa_pass == true)

    {

        columnList.Add(sa_pass);

        paramList.Add(sa_passParam(model.DBNull_sa_pass == true ? System.Convert.DBNull : model.sa_pass));

    }

    if (model.IsAssignment_sa_cdate == true)

    {

        columnList.Add(sa_cdate);

        paramList.Add(sa_cdateParam(model.DBNull_sa_cdate == true ? System.Convert.DBNull : model.sa_cdate));

    }

    if (model.IsAssignment_sa_udate == true)

    {

        columnList.Add(sa_udate);

        paramList.Add(sa_udateParam(model.DBNull_sa_udate == true ? System.Convert.DBNull : model.sa_udate));

    }

    if (model.IsAssignment_sa_note == true)

    {

        columnList.Add(sa_note);

        paramList.Add(sa_noteParam(model.DBNull_sa_note == true ? System.Convert.DBNull : model.sa_note));

    }

    StringBuilder builder = new StringBuilder();

    builder.Append(@"INSERT INTO ");

    builder.Append(TableName);

    builder.Append(@"(");

    builder.Append(string.Join(@",", columnList.ToArray()));

    builder.Append(@") VALUES (");

    // Writes one placeholder per column. For example, with sa_name, sa_user and sa_pass assigned,
    // the text becomes "INSERT INTO SOLLAZO_SystemAdmin(sa_name,sa_user,sa_pass) VALUES
    // (@sa_name,@sa_user,@sa_pass," before the trim.
    foreach (string s in columnList)

    {

        builder.Append(@"@");

        builder.Append(s);

        builder.Append(@",");

    }

    // Removes the comma after the last placeholder so the closing parenthesis follows it directly.
    builder.Remove(builder.Length - 1, 1);

    builder.Append(@")");

    int result = 0;

    // A supplied transaction makes the insert part of the caller's unit of work; otherwise it runs
    // alone on the configured connection.
    if (tran!=null)

        result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, builder.ToString(), paramList.ToArray()); 

    else result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, builder.ToString(), paramList.ToArray());

    // Returns true only when the helper reports at least one affected row.
    if (result > 0) { return true; }

    else return false;

}


/// <summary>

/// 更新一條數據(除主鍵外)

/// </summary>

public bool Update(SOLLAZO_SystemAdmin_Model model, SqlTransaction tran)

{

    List<SqlParameter> paramList = new List<SqlParameter>();

    StringBuilder builder = new StringBuilder();

    // The SET list covers only assigned properties; sa_id is left out because it selects the row
    // in the WHERE clause.
    builder.Append(string.Format("Update {0} Set ", TableName));

    if (model.IsAssignment_sa_name == true)

    {

        // Each assigned column appends "name = @name,". For example, with sa_note alone the text
        // becomes "Update SOLLAZO_SystemAdmin Set sa_note = @sa_note,".
        builder.Append(string.Format("{0} = @{0},",sa_name));

        paramList.Add(sa_nameParam(model.DBNull_sa_name == true ? System.Convert.DBNull : model.sa_name));

    }

    if (model.IsAssignment_sa_user == true)

    {

        builder.Append(string.Format("{0} = @{0},",sa_user));

        paramList.Add(sa_userParam(model.DBNull_sa_user == true ? System.Convert.DBNull : model.sa_user));

    }

    if (model.IsAssignment_sa_pass == true)

    {

        builder.Append(string.Format("{0} = @{0},",sa_pass));

        paramList.Add(sa_passParam(model.DBNull_sa_pass == true ? System.Convert.DBNull : model.sa_pass));

    }

    if (model.IsAssignment_sa_cdate == true)

    {

        builder.Append(string.Format("{0} = @{0},",sa_cdate));

        paramList.Add(sa_cdateParam(model.DBNull_sa_cdate == true ? System.Convert.DBNull : model.sa_cdate));

    }

    if (model.IsAssignment_sa_udate == true)

    {

        builder.Append(string.Format("{0} = @{0},",sa_udate));

        paramList.Add(sa_udateParam(model.DBNull_sa_udate == true ? System.Convert.DBNull : model.sa_udate));

    }

    if (model.IsAssignment_sa_note == true)

    {

        builder.Append(string.Format("{0} = @{0},",sa_note));

        paramList.Add(sa_noteParam(model.DBNull_sa_note == true ? System.Convert.DBNull : model.sa_note));

    }

    // The "Update ... Set " prefix guarantees the builder is not empty, so this step strips the
    // comma after the last assignment.
    builder = builder.Length > 0 ? builder.Remove(builder.Length - 1, 1) : builder;

    builder.Append(" Where " + sa_id + "=@" + sa_id + "  ");

    // model.sa_id is bound without checking its assignment or DBNull flags, so it must hold the
    // key of the row to change.
    paramList.Add(sa_idParam(model.sa_id));

    int result = 0;

    if (tran!=null)

    result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, builder.ToString(), paramList.ToArray());

    else 

    result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, builder.ToString(), paramList.ToArray());


    // Returns false when no row has that sa_id.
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

/// 得到一個Model

/// </summary>

public DataRow GetModelData(Guid key, SqlTransaction tran)

{

    StringBuilder builder = new StringBuilder();

    builder.Append(@"Select ");

    // The select list comes from GetAllColumn, so the row carries all eight columns, sa_pass
    // included.
    builder.Append(GetAllColumn());

    builder.Append(string.Format(@" From {0} ",TableName));

    builder.Append(string.Format(@" Where {0}=@{0} ",sa_id));

    DataTable dt = null;

    if (tran == null)

        dt = Repair_DBUtility.SQLServerHelper.DataTable(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, builder.ToString(), 

    new SqlParameter[]{           

            sa_idParam(key)});

    else dt = Repair_DBUtility.SQLServerHelper.DataTable(tran, CommandType.Text, builder.ToString(), 

    new SqlParameter[]{           

            sa_idParam(key)});

        // Only the first row of the result is returned, and null means no row has that key.
        if (dt.Rows.Count > 0)

    {

        return dt.Rows[0];

    }

    return null;

}

/// <summary>

/// 獲取所有列

/// </summary>

public string GetAllColumn()

{

    // This list is kept by hand in the same order as the column constants above.
    return @"sa_id, sa_index, sa_name, sa_user, sa_pass, sa_cdate, sa_udate, sa_note";

}

/// <summary>

/// 支持給予一個遊標下的基本分頁

/// </summary>

/// <param name="execSql">執行語句，請確保語句中的字母大小寫與查詢條件一致,不要以分號結束</param>

/// <param name="pageindex">當前索引頁</param>

/// <param name="pagesize">每頁顯示的記錄數</param>

/// <param name="pageCount">總頁數</param>

/// <param name="recoredcount">總記錄數</param>

public  DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize,out int pageCount,out int recoredcount)

{

    // Always runs on its own connection, outside any transaction; the base class fills in both out
    // counts.
    return CursorPageInfo(Repair_DBUtility.WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount); 

}

/// <summary>
/// 物理分頁查詢(只允許查詢一個表)
/// </summary>
/// <param name="pageStart">頁碼從</param>
/// <param name="pageEnd">頁碼到</param>
/// <param name="count">總記錄數</param>
/// <param name="param">查詢字段參數</param>
public System.Data.DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
{
	// Counts the matching rows first, using the same From, Where and param that the page query
	// then reuses.
	count = this.RowNumberPageingCount(Repair_DBUtility.WebConnection.ConnectionString, Where, From, param);
	// With zero matches, the page query is never run: count stays 0 and an empty table with no
	// columns is returned.
	if (count == 0)
	{
		return new System.Data.DataTable();
	}
	return this.RowNumberPaging(Repair_DBUtility.WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
}

/// <summary>
/// 是否存在此條件的記錄
/// </summary>
/// <param name="where">條件</param>
/// <param name="param">參數</param>

public bool isExist(string where, params SqlParameter[] param)

{

    // The where text goes after WHERE unchanged, so values must come in through param. For
    // example, "sa_user=@sa_user" gives "Select 1 Where Exists (Select 1 From SOLLAZO_SystemAdmin
    // WHERE sa_user=@sa_user )". An empty where only asks whether the table has any row.
    string strsql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);

    object obj = Repair_DBUtility.SQLServerHelper.ExecuteScalar(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, strsql, param);

    // A non-null scalar means the outer SELECT produced its single 1.
    if (obj != null)

    {

    return true;

    }

    else return false;

}

/// <summary>

/// 刪除數據

/// </summary>

/// <param name="where">條件</param>

/// <param name="param">參數</param>

public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)

{

    // An empty where leaves no WHERE clause, so every account row is deleted.
    string sql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);

    int result=0;

    if (tran != null) result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, param);

    else result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, param);

    // Returns the affected-row count that the helper reports.
    return result;

}

/// <summary>

/// 刪除數據

/// </summary>

public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)

{

    // Turns the DeleteWhere count into true when at least one row was removed.
    if (this.DeleteWhere(where, tran, param) > 0) return true;

    else return false;

}


/// <summary>

/// 返回一個標量(需指定列)

/// </summary>

/// <param name="column">欄位</param>

/// <param name="where">條件</param>

/// <param name="param">參數</param>

public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)

{

    // The column text is inserted as given, so an expression such as "count(*)" works as well as a
    // plain column name.
    string sql = string.Format("Select {0} From {1} {2} {3} ", 

        column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);

    object result = null;

    if (tran != null) result = Repair_DBUtility.SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param);

    else result = Repair_DBUtility.SQLServerHelper.ExecuteScalar(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, param);    

    return result;    

}

/// <summary>

/// 獲取數據

/// </summary>

/// <param name="where">條件</param>

/// <param name="param">參數</param>

public DataTable GetData(string Column,string  From, string where, string Order, SqlTransaction tran, params SqlParameter[] param)

{

    // From is supplied by the caller instead of TableName, and an empty where or Order drops its
    // keyword. For example, Column "sa_name", From "SOLLAZO_SystemAdmin", where "" and Order
    // "sa_index" give Select sa_name From SOLLAZO_SystemAdmin ORDER BY sa_index, spacing aside.
    string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", 

        Column,From,where != string.Empty ? "WHERE " : string.Empty, where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);

    DataTable dt = null;

    if (tran != null) dt = Repair_DBUtility.SQLServerHelper.DataTable(tran, CommandType.Text,sql, param);

    else dt = Repair_DBUtility.SQLServerHelper.DataTable(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, param);

    return dt;

}
#endregion



        /// <summary>
        /// 用戶登陸
        /// </summary>
        public DataRow LoginModel(string user,string pass)
        {
            // A row is found only when both sa_user and sa_pass equal the given values, and the
            // comparison is done in SQL. The select list comes from GetAllColumn, so the row
            // carries all eight columns.
            string sql = string.Format("Select {0}  From SOLLAZO_SystemAdmin Where sa_user=@sa_user AND sa_pass=@sa_pass", GetAllColumn());
            SqlParameter paramUser = new SqlParameter("@sa_user", SqlDbType.NVarChar);
            paramUser.Value=user;
            SqlParameter paramPass = new SqlParameter("@sa_pass", SqlDbType.NVarChar);
            paramPass.Value=pass;
            
           
            // Whatever comes back when no row matches is decided by SQLServerHelper.DataRow and
            // passed on to the caller unchanged.
            return Repair_DBUtility.SQLServerHelper.DataRow(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, paramUser,paramPass);           
        }

        /// <summary>
        /// 修改密碼及用戶名
        /// </summary>
        public bool UpdateUserAndPass(Guid said, string newUser,string newPass)
        {
            // Changes user and pass together for the one row whose sa_id matches; every other
            // column, sa_udate included, keeps its value.
            string sql = "Update  SOLLAZO_SystemAdmin SET  sa_user=@sa_user,sa_pass=@sa_pass  Where sa_id=@sa_id ";
            SqlParameter paramId = new SqlParameter("@sa_id", SqlDbType.UniqueIdentifier);
            paramId.Value = said;
            SqlParameter paramPass = new SqlParameter("@sa_pass", SqlDbType.NVarChar);
            paramPass.Value = newPass;
            SqlParameter paramUser = new SqlParameter("@sa_user", SqlDbType.NVarChar);
            paramUser.Value = newUser;
            // The parameters are passed in a different order from the placeholders in the SQL;
            // SqlClient binds them by name, so the order has no effect.
            int result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, paramId, paramPass, paramUser);
            // Returns false when no row has that sa_id, since nothing was changed.
            if(result>0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 用戶驗證
        /// </summary>
        public bool isExistAdmin(string user,string note)
        {
            // Only sa_user and sa_note are compared here; sa_pass plays no part in this check.
            string sql = "select * from SOLLAZO_SystemAdmin where sa_user=@user and sa_note=@note";
            SqlParameter[] sqlp ={
                                  new SqlParameter("user",user),
                                  new SqlParameter("note",note)
                              };
            DataTable dt = Repair_DBUtility.SQLServerHelper.DataTable(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, sqlp);
            // Any number of matching rows, one or several, gives true.
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 重置密碼
        /// </summary>
        public bool ResetPass(string user,string note,string sqlPass)
        {
            // sqlPass is written into sa_pass exactly as given, and every row matching both the
            // user and sa_note receives it.
            string sql = "update SOLLAZO_SystemAdmin set sa_pass=@pass where sa_user=@user and sa_note=@note";
            SqlParameter[] sqlp ={
                                  new SqlParameter("pass",sqlPass),
                                  new SqlParameter("user",user),
                                  new SqlParameter("note",note)
                              };
            int result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, sqlp);
            // Returns true when at least one row was changed; a user or note that matches nothing
            // gives false and leaves the table untouched.
            if (result > 0)
                return true;
            else
                return false;   
        }

    }

}
