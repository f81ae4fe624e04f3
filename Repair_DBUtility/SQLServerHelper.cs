/*
 * Static ADO.NET helpers for SQL Server. Each public method takes either a connection string or an
 * open transaction and funnels into one of the two Run overloads, with a delegate that fills a
 * DataTable, runs a non-query or reads a scalar. The connection-string path opens and disposes its
 * own connection per call. The transaction path uses the transaction's connection and leaves
 * opening, committing and closing to the caller. Both paths clear the command's parameters
 * afterwards, so the same SqlParameter objects can be passed to a later command.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Repair_DBUtility
{
    /// <summary>
    /// SQL Server 数据访问帮助类
    /// </summary>
    public abstract class SQLServerHelper
    {
        /// <summary>
        /// 准备命令：加入参数
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, CommandType cmdType, SqlParameter[] param)
        {
            cmd.CommandType = cmdType;
            // A null array and null entries in it are skipped, so callers can pass optional
            // parameters as null.
            if (param == null) return;
            foreach (SqlParameter p in param)
            {
                if (p != null) cmd.Parameters.Add(p);
            }
        }

        private static DataTable Fill(SqlCommand cmd)
        {
            DataTable dt = new DataTable();
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 查询，返回DataTable（不会为null）
        /// </summary>
        public static DataTable DataTable(string connString, CommandType cmdType, string cmdText, params SqlParameter[] param)
        {
            return Run(connString, cmdType, cmdText, param, Fill);
        }

        /// <summary>
        /// 在事务内查询，返回DataTable（不会为null）
        /// </summary>
        public static DataTable DataTable(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] param)
        {
            return Run(tran, cmdType, cmdText, param, Fill);
        }

        /// <summary>
        /// 查询第一行，没有数据时返回null
        /// </summary>
        public static DataRow DataRow(string connString, CommandType cmdType, string cmdText, params SqlParameter[] param)
        {
            DataTable dt = DataTable(connString, cmdType, cmdText, param);
            // Only the first row is kept; an empty result gives null rather than an exception.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(string connString, CommandType cmdType, string cmdText, params SqlParameter[] param)
        {
            return Run(connString, cmdType, cmdText, param, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// 在事务内执行命令，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] param)
        {
            return Run(tran, cmdType, cmdText, param, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// 返回第一行第一列，没有数据时返回null
        /// </summary>
        public static object ExecuteScalar(string connString, CommandType cmdType, string cmdText, params SqlParameter[] param)
        {
            // ExecuteScalar gives null when there are no rows and DBNull.Value when the first cell
            // is NULL, so callers must handle both.
            return Run(connString, cmdType, cmdText, param, cmd => cmd.ExecuteScalar());
        }

        /// <summary>
        /// 在事务内返回第一行第一列，没有数据时返回null
        /// </summary>
        public static object ExecuteScalar(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] param)
        {
            return Run(tran, cmdType, cmdText, param, cmd => cmd.ExecuteScalar());
        }

        /// <summary>
        /// 打开连接执行命令，执行后（出错时也）移除参数（参数对象会被重复使用）
        /// </summary>
        private static T Run<T>(string connString, CommandType cmdType, string cmdText, SqlParameter[] param, Func<SqlCommand, T> execute)
        {
            using (SqlConnection conn = new SqlConnection(connString))
            using (SqlCommand cmd = new SqlCommand(cmdText, conn))
            {
                PrepareCommand(cmd, cmdType, param);
                try
                {
                    // The connection opens only after the parameters are attached. The using
                    // blocks close it even when execute throws.
                    conn.Open();
                    return execute(cmd);
                }
                finally
                {
                    // A SqlParameter can belong to only one command's collection at a time.
                    // Clearing it here lets the caller reuse the same objects, for example for a
                    // count query and then a page query.
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// 在事务的连接上执行命令，执行后移除参数
        /// </summary>
        private static T Run<T>(SqlTransaction tran, CommandType cmdType, string cmdText, SqlParameter[] param, Func<SqlCommand, T> execute)
        {
            // The command is bound to both the transaction's connection and the transaction. SQL
            // Server rejects commands on that connection that are not enlisted in its pending
            // transaction.
            using (SqlCommand cmd = new SqlCommand(cmdText, tran.Connection, tran))
            {
                PrepareCommand(cmd, cmdType, param);
                try
                {
                    // There is no Open here: the connection is already open because a transaction
                    // exists on it.
                    return execute(cmd);
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
