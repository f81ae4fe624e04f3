/*
 * Returns one page of rows from an OLE DB source by counting the matching rows first and then
 * nesting two TOP queries. PageInfo calls SelectCount with the same FROM text, WHERE text and
 * parameter array. It uses that count to shrink or skip the last page, then hands the built SQL to
 * SQLAccessHelper. The class is abstract and its methods are instance methods, so callers reach
 * them through a subclass.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Repair_DBUtility
{
    public abstract class AccessPagingHandler
    {
        /// <summary>
        /// 返回分页后的DataTable
        /// </summary>
        /// <param name="ConnectionString">数据库连接字符串</param>
        /// <param name="formStr">from条件</param>
        /// <param name="pageindex">当前页(从1开始)</param>
        /// <param name="pageSize">每页显示记录数</param>
        /// <param name="columns">所要查询的列</param>
        /// <param name="orderby">排序方式</param>
        /// <param name="pageOrder">第2次排序(即要将分页后的顺序恢复)</param>
        /// <param name="whereClauses">查询条件</param>
        /// <param name="paramenters">总参数</param>
        /// <param name="dataCount">返回总记录数</param>
        /// <returns></returns>
        public DataTable PageInfo(string ConnectionString, string formStr, int pageindex, int pageSize, string columns, string orderby, string pageOrder, string whereClauses, OleDbParameter[] paramenters, out int dataCount)
        {
            string sqlStr = null;


            // The count runs before the page query and is reported through dataCount even when the
            // page turns out empty.
            int reCount = SelectCount(ConnectionString, formStr, whereClauses, paramenters);
            dataCount = reCount;
            int finalSize = pageSize;
            int lastrecored = pageSize * (pageindex);
            //！,如果count小于现有查询结果的条数，则下一页读取记录总数为现有总数-上个查询总数
            if (reCount < lastrecored)
            {
                finalSize -= (lastrecored - reCount);
            }
            if (finalSize > 0)
            {
                // The inner query takes the first pageSize × pageindex rows in orderby order, and
                // the outer TOP keeps finalSize of them sorted by pageOrder; for those to be the
                // tail of the inner set, pageOrder has to sort the opposite way to orderby.
                sqlStr = "SELECT TOP {0} * FROM  (SELECT TOP {1} {2}  FROM {3} {4} ORDER BY {5}) AS T_T ORDER BY {6}";

                // A null or empty whereClauses drops the WHERE keyword; otherwise the clause goes
                // in as written, and its placeholders have to match paramenters, which serve both
                // queries.
                sqlStr = string.Format(sqlStr, finalSize, pageSize * (pageindex), columns, formStr, whereClauses == null || whereClauses == string.Empty ? "" : " WHERE " + whereClauses, orderby, pageOrder);
            }
            else
            {
                // A page past the end comes back as an empty table without a second query.
                return new System.Data.DataTable();
            }

            return SQLAccessHelper.DataTable(ConnectionString, System.Data.CommandType.Text, sqlStr, paramenters);
        }
        /// <summary>
        /// 记录数查询
        /// </summary>
        /// <param name="ConnectionString"></param>
        /// <param name="formStr"></param>
        /// <param name="whereClauses"></param>
        /// <param name="paramenters"></param>
        /// <returns></returns>
        public int SelectCount(string ConnectionString, string formStr, string whereClauses, OleDbParameter[] paramenters)
        {
            string countStr = "Select Count(*) From {0} {1}";
            countStr = string.Format(countStr, formStr, whereClauses == null || whereClauses == string.Empty ? "" : " WHERE " + whereClauses);

            return Convert.ToInt32(SQLAccessHelper.ExecuteScalar(ConnectionString, System.Data.CommandType.Text, countStr, paramenters));
        }
    }
}
