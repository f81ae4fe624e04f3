/*
 * Base class for the data layer with two ways to page. CursorPageInfo loads the whole result and
 * copies one page in memory. RowNumberPageingCount and RowNumberPaging let SQL Server count and
 * slice the rows with ROW_NUMBER. The last two share WherePart and can take the same parameter
 * array in turn, since SQLServerHelper clears parameters after each call.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Repair_DBUtility
{
    /// <summary>
    /// SQL Server 分页处理（所有DAL的基类）
    /// </summary>
    public abstract class SqlPagingHandler
    {
        /// <summary>
        /// 游标分页：执行查询语句（或表名），返回第pageindex页的数据
        /// </summary>
        public DataTable CursorPageInfo(string connString, string execSql, int pageindex, int pagesize, out int pageCount, out int recordCount)
        {
            // Text with no space after trimming is taken as a table name, so "Users" runs "SELECT
            // * FROM Users"; anything else runs as written.
            string sql = execSql.Trim().IndexOf(' ') < 0 ? "SELECT * FROM " + execSql : execSql;
            DataTable all = SQLServerHelper.DataTable(connString, CommandType.Text, sql);
            recordCount = all.Rows.Count;
            pageCount = pagesize > 0 ? (recordCount + pagesize - 1) / pagesize : 0;

            DataTable result = all.Clone();
            // With 23 rows and pagesize 10 there are 3 pages, and pageindex 3 starts at row 20 and
            // copies rows 20 to 22. A pageindex below 1 is treated as 1, and pagesize 0 returns no
            // rows.
            int start = (Math.Max(pageindex, 1) - 1) * pagesize;
            for (int i = start; i < start + pagesize && i < recordCount; i++)
            {
                result.ImportRow(all.Rows[i]);
            }
            return result;
        }

        /// <summary>
        /// RowNumber分页的总行数
        /// </summary>
        public int RowNumberPageingCount(string connString, string where, string from, SqlParameter[] param)
        {
            string sql = string.Format("SELECT COUNT(*) FROM {0}{1}", from, WherePart(where));
            return Convert.ToInt32(SQLServerHelper.ExecuteScalar(connString, CommandType.Text, sql, param));
        }

        /// <summary>
        /// RowNumber分页查询，pageStart、pageEnd为从1开始的行号（含）
        /// </summary>
        public DataTable RowNumberPaging(string connString, string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd)
        {
            // The inner query filters, the middle one numbers the rows by order, and the outer one
            // keeps the inclusive range, so pageStart 11 and pageEnd 20 give page 2 of size 10.
            // order must be non-empty and the column list must give unique names, since OVER(ORDER
            // BY) and the derived table t require them.
            string sql = string.Format("SELECT * FROM (SELECT ROW_NUMBER() OVER(ORDER BY {0}) AS __rn, t.* FROM (SELECT {1} FROM {2}{3}) t) x WHERE __rn BETWEEN {4} AND {5} ORDER BY __rn",
                order, column, from, WherePart(where), pageStart, pageEnd);
            DataTable dt = SQLServerHelper.DataTable(connString, CommandType.Text, sql, param);
            // The helper __rn column is dropped, so callers see only the requested columns.
            if (dt.Columns.Contains("__rn")) dt.Columns.Remove("__rn");
            return dt;
        }

        private static string WherePart(string where)
        {
            // The leading space joins the clause to the FROM text; a null or blank filter adds
            // nothing.
            return string.IsNullOrEmpty(where) || where.Trim().Length == 0 ? string.Empty : " WHERE " + where;
        }
    }
}
