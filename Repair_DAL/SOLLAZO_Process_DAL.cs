/*
 * Reads and writes rows of the SOLLAZO_Process table by building SQL text at run time and handing
 * it to Repair_DBUtility.SQLServerHelper. Each row is tied to a repair id (p_rid) and carries
 * process text, a description and two dates. The column-name constants feed both the SQL text and
 * the parameter factories, and the "@" + column-name convention links each placeholder to its
 * parameter. Add and Update write only the model properties whose IsAssignment flag is set, and
 * send System.Convert.DBNull wherever the matching DBNull flag is set. Methods that take a
 * SqlTransaction join it when it is non-null, and otherwise run on their own connection from
 * WebConnection.ConnectionString; paging is handed to the SqlPagingHandler base class.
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

    /// SOLLAZO_Process_DAL管理表

    /// </summary>

    public class SOLLAZO_Process_DAL : Repair_DBUtility.SqlPagingHandler

    {

        #region 字段声明

        /// <summary>

        /// 主鍵id

        /// </summary>

        public const string p_id = "p_id";

        /// <summary>

        /// 序號

        /// </summary>

        public const string p_index = "p_index";

        /// <summary>

        /// 維修唯一id

        /// </summary>

        public const string p_rid = "p_rid";

        /// <summary>

        /// 流程

        /// </summary>

        public const string p_process = "p_process";

        /// <summary>

        /// 描述

        /// </summary>

        public const string p_discription = "p_discription";

        /// <summary>

        /// 創建日期

        /// </summary>

        public const string p_cdate = "p_cdate";

        /// <summary>

        /// 修改日期

        /// </summary>

        public const string p_udate = "p_udate";



        #endregion


        #region 字段參數

        /// <summary>
        /// Each factory creates a parameter whose SQL type matches its column and whose name is "@"
        /// plus the column constant, so it binds to the placeholders that Add, Update and
        /// GetModelData build. It also sets SourceColumn to the same constant. The value is stored
        /// as given, so callers pass System.Convert.DBNull to write SQL NULL.
        /// </summary>
        public SqlParameter p_idParam(object value)

        {

            SqlParameter p = new SqlParameter("@p_id", SqlDbType.UniqueIdentifier);

            p.SourceColumn = p_id;

            p.Value = value;

            return p;

        }

        /// <summary>
        /// Add and Update do not check p_index, so neither of them ever writes that column through
        /// this factory.
        /// </summary>
        public SqlParameter p_indexParam(object value)

        {

            SqlParameter p = new SqlParameter("@p_index", SqlDbType.Int);

            p.SourceColumn = p_index;

            p.Value = value;

            return p;

        }

        public SqlParameter p_ridParam(object value)

        {

            SqlParameter p = new SqlParameter("@p_rid", SqlDbType.UniqueIdentifier);

            p.SourceColumn = p_rid;

            p.Value = value;

            return p;

        }

        public SqlParameter p_processParam(object value)

        {

            SqlParameter p = new SqlParameter("@p_process", SqlDbType.NVarChar);

            p.SourceColumn = p_process;

            p.Value = value;

            return p;

        }

        public SqlParameter p_discriptionParam(object value)

        {

            SqlParameter p = new SqlParameter("@p_discription", SqlDbType.NVarChar);

            p.SourceColumn = p_discription;

            p.Value = value;

            return p;

        }

        public SqlParameter p_cdateParam(object value)

        {

            SqlParameter p = new SqlParameter("@p_cdate", SqlDbType.DateTime);

            p.SourceColumn = p_cdate;

            p.Value = value;

            return p;

        }

        public SqlParameter p_udateParam(object value)

        {

            SqlParameter p = new SqlParameter("@p_udate", SqlDbType.DateTime);

            p.SourceColumn = p_udate;

            p.Value = value;

            return p;

        }

        #endregion

        /// <summary>
        /// This field is static but not readonly, so every SQL string below reads whatever value it
        /// holds at call time.
        /// </summary>
        public static string TableName = "SOLLAZO_Process";
#region 成員方法

/// <summary>
/// 增加一條數據
/// </summary>

public bool Add(SOLLAZO_Process_Model model, SqlTransaction tran)

{

    // The two lists grow in step, one entry each per assigned property, so the column order in the
    // INSERT matches the order of the placeholders built from columnList.
    List<SqlParameter> paramList = new List<SqlParameter>();

    List<string> columnList = new List<string>();

    // Only properties flagged as assigned are written; any column left out is simply not named in
    // the INSERT.
    if (model.IsAssignment_p_id == true)

    {

        columnList.Add(p_id);

        // A set DBNull flag takes precedence over the property value, so the column is inserted as
        // NULL.
        paramList.Add(p_idParam(model.DBNull_p_id == true ? System.Convert.DBNull : model.p_id));

    }

    if (model.IsAssignment_p_rid == true)

    {

        columnList.Add(p_rid);

        paramList.Add(p_ridParam(model.DBNull_p_rid == true ? System.Convert.DBNull : model.p_rid));

    }

    if (model.IsAssignment_p_process == true)

    {

        columnList.Add(p_process);

        paramList.Add(p_processParam(model.DBNull_p_process == true ? System.Convert.DBNull : model.p_process));

    }

    if (model.IsAssignment_p_discription == true)

    {

        columnList.Add(p_discription);

        paramList.Add(p_discriptionParam(model.DBNull_p_discription == true ? System.Convert.DBNull : model.p_discription));

    }

    if (model.IsAssignment_p_cdate == true)

    {

        columnList.Add(p_cdate);

        paramList.Add(p_cdateParam(model.DBNull_p_cdate == true ? System.Convert.DBNull : model.p_cdate));

    }

    if (model.IsAssignment_p_udate == true)

    {

        columnList.Add(p_udate);

        paramList.Add(p_udateParam(model.DBNull_p_udate == true ? System.Convert.DBNull : model.p_udate));

    }

    StringBuilder builder = new StringBuilder();

    builder.Append(@"INSERT INTO ");

    builder.Append(TableName);

    builder.Append(@"(");

    builder.Append(string.Join(@",", columnList.ToArray()));

    builder.Append(@") VALUES (");

    // Adds one placeholder per column. For example, with p_rid and p_process assigned, the text so
    // far is "INSERT INTO SOLLAZO_Process(p_rid,p_process) VALUES (@p_rid,@p_process,".
    foreach (string s in columnList)

    {

        builder.Append(@"@");

        builder.Append(s);

        builder.Append(@",");

    }

    // Drops the comma after the last placeholder before the closing parenthesis goes on.
    builder.Remove(builder.Length - 1, 1);

    builder.Append(@")");

    int result = 0;

    // With a transaction, the insert commits or rolls back together with the caller's other work;
    // without one, it runs alone on the configured connection.
    if (tran!=null)

        result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, builder.ToString(), paramList.ToArray()); 

    else result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, builder.ToString(), paramList.ToArray());

    // Reports success only when the helper says at least one row was affected.
    if (result > 0) { return true; }

    else return false;

}


/// <summary>

/// 更新一條數據(除主鍵外)

/// </summary>

public bool Update(SOLLAZO_Process_Model model, SqlTransaction tran)

{

    List<SqlParameter> paramList = new List<SqlParameter>();

    StringBuilder builder = new StringBuilder();

    // The SET list is built only from assigned properties. p_id is left out of it because p_id
    // selects the row in the WHERE clause.
    builder.Append(string.Format("Update {0} Set ", TableName));

    if (model.IsAssignment_p_rid == true)

    {

        // Each assigned column appends "name = @name,". For example, with only p_process assigned
        // the text becomes "Update SOLLAZO_Process Set p_process = @p_process,".
        builder.Append(string.Format("{0} = @{0},",p_rid));

        paramList.Add(p_ridParam(model.DBNull_p_rid == true ? System.Convert.DBNull : model.p_rid));

    }

    if (model.IsAssignment_p_process == true)

    {

        builder.Append(string.Format("{0} = @{0},",p_process));

        paramList.Add(p_processParam(model.DBNull_p_process == true ? System.Convert.DBNull : model.p_process));

    }

    if (model.IsAssignment_p_discription == true)

    {

        builder.Append(string.Format("{0} = @{0},",p_discription));

        paramList.Add(p_discriptionParam(model.DBNull_p_discription == true ? System.Convert.DBNull : model.p_discription));

    }

    if (model.IsAssignment_p_cdate == true)

    {

        builder.Append(string.Format("{0} = @{0},",p_cdate));

        paramList.Add(p_cdateParam(model.DBNull_p_cdate == true ? System.Convert.DBNull : model.p_cdate));

    }

    if (model.IsAssignment_p_udate == true)

    {

        builder.Append(string.Format("{0} = @{0},",p_udate));

        paramList.Add(p_udateParam(model.DBNull_p_udate == true ? System.Convert.DBNull : model.p_udate));

    }

    // The builder always holds at least the "Update ... Set " prefix, so this step removes the
    // comma left by the last assignment.
    builder = builder.Length > 0 ? builder.Remove(builder.Length - 1, 1) : builder;

    builder.Append(" Where " + p_id + "=@" + p_id + "  ");

    // model.p_id is bound as it stands, without checking its assignment or DBNull flags, so it
    // must already hold the key of the row to change.
    paramList.Add(p_idParam(model.p_id));

    int result = 0;

    if (tran!=null)

    result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, builder.ToString(), paramList.ToArray());

    else 

    result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, builder.ToString(), paramList.ToArray());


    // Returns false when no row has that p_id, since nothing was updated.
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

    // The select list comes from GetAllColumn, so the returned row carries all seven columns in
    // that order.
    builder.Append(GetAllColumn());

    builder.Append(string.Format(@" From {0} ",TableName));

    builder.Append(string.Format(@" Where {0}=@{0} ",p_id));

    DataTable dt = null;

    if (tran == null)

        dt = Repair_DBUtility.SQLServerHelper.DataTable(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, builder.ToString(), 

    new SqlParameter[]{           

            p_idParam(key)});

    else dt = Repair_DBUtility.SQLServerHelper.DataTable(tran, CommandType.Text, builder.ToString(), 

    new SqlParameter[]{           

            p_idParam(key)});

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
    return @"p_id, p_index, p_rid, p_process, p_discription, p_cdate, p_udate";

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

    // Always runs on its own connection, outside any transaction; the base class sets pageCount
    // and recoredcount.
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
	// Counts first with the same From, Where and parameters, and the same param array is then
	// reused for the page query.
	count = this.RowNumberPageingCount(Repair_DBUtility.WebConnection.ConnectionString, Where, From, param);
	// When nothing matches, the page query is skipped: count stays 0 and an empty table with no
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

    // The where text goes after WHERE unchanged, so values have to arrive through param. For
    // example, "p_rid=@p_rid" gives "Select 1 Where Exists (Select 1 From SOLLAZO_Process WHERE
    // p_rid=@p_rid )". An empty string drops WHERE and just asks whether the table has any row.
    string strsql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);

    object obj = Repair_DBUtility.SQLServerHelper.ExecuteScalar(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, strsql, param);

    // A non-null scalar means the outer SELECT returned its single 1.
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

    // An empty where leaves no WHERE clause at all, so every row in the table is deleted.
    string sql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);

    int result=0;

    if (tran != null) result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, param);

    else result = Repair_DBUtility.SQLServerHelper.ExecuteNonQuery(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, param);

    // Hands back the affected-row count that the helper reports.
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

    // The column text is placed as given, so it can be an expression such as "count(*)" or
    // "max(p_index)" as well as a plain column name.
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

    // From comes from the caller rather than TableName, so other tables or joins can be read. For
    // example, Column "p_process", From "SOLLAZO_Process", where "p_rid=@p_rid" and Order
    // "p_index" give Select p_process From SOLLAZO_Process WHERE p_rid=@p_rid ORDER BY p_index,
    // spacing aside.
    string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", 

        Column,From,where != string.Empty ? "WHERE " : string.Empty, where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);

    DataTable dt = null;

    if (tran != null) dt = Repair_DBUtility.SQLServerHelper.DataTable(tran, CommandType.Text,sql, param);

    else dt = Repair_DBUtility.SQLServerHelper.DataTable(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, param);

    return dt;

}
#endregion

        /// <summary>
        /// 獲取指定維修id的工程history
        /// </summary>
        public DataTable RepairProcess(Guid rid)
        {
            // Returns only the process text, description and creation date for one repair id,
            // ordered by p_index. It builds its own parameter and always runs without a
            // transaction.
            string sql = "Select p_process,p_discription,p_cdate From SOLLAZO_Process Where p_rid=@p_rid Order by p_index ";
            SqlParameter  paramRid = new SqlParameter("@p_rid", SqlDbType.UniqueIdentifier);
            paramRid.Value=rid;
            return Repair_DBUtility.SQLServerHelper.DataTable(Repair_DBUtility.WebConnection.ConnectionString, CommandType.Text, sql, paramRid);
        }
    




    }

}
