/*
 * Collects WHERE conditions with generated parameter names and turns them into clause text plus a
 * matching SqlParameter array. Each Add overload funnels into the last one, which wraps the
 * parameter in a SqlParam. ToWhere renders the conditions in insertion order, and ToParameter
 * returns the same parameter objects in that order. Call ToWhere before using the array, because
 * rendering a Like condition rewrites its parameter's value.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Web;

using System.Web.SessionState;
using System.Web.UI;

namespace Repair_DBUtility
{
    /// <summary>
    /// SQL语句的Where信息
    /// </summary>
    public class SqlWhere
    {
        /// <summary>
        /// A running counter appended to every generated parameter name. It is shared by all
        /// columns and never reset, so names stay distinct within one instance.
        /// </summary>
        private int index;
        private List<SqlParam> list = null;

        public SqlWhere()
        {
            list = new List<SqlParam>();
            index = 0;
        }

        /// <summary>
        /// 添加查询条件,自动生成参数，如果是个参数化查询，调另外的函数,默认与的关心,此函数在与重复使用很方便
        /// </summary>
        /// <param name="Column">查询的列</param>
        /// <param name="Request">请求</param>
        /// <param name="Operators">操作符</param>
        public SqlWhere Add(string Column, HttpRequest Request, OperType Operators)
        {
            // Looks the value up under the column name through HttpRequest's indexer, which yields
            // null when the request carries no such key.
            return Add(Column, Request[Column], Operators, false, false, false);
        }

        /// <summary>
        /// 添加查询条件,自动生成参数，如果是个参数化查询，调另外的函数,默认与的关心
        /// </summary>
        /// <param name="Column">查询的列</param>
        /// <param name="Value">值</param>
        /// <param name="Operators">操作符</param>
        public SqlWhere Add(string Column, object Value, OperType Operators)
        {
            return Add(Column, Value, Operators, false, false, false);
        }

        /// <summary>
        /// 添加查询条件,自动生成参数，如果是个参数化查询，调另外的函数
        /// </summary>
        /// <param name="Column">列</param>
        /// <param name="Value">值</param>
        /// <param name="Operators">操作符</param>
        /// <param name="Or">与前一个参数关系，如果是True为 Or，否则为 And</param>
        /// <returns></returns>
        public SqlWhere Add(string Column, object Value, OperType Operators, bool Or)
        {
            return Add(Column, Value, Operators, Or, false, false);
        }

        /// <summary>
        /// 添加查询条件,自动生成参数，如果是个参数化查询，调另外的函数
        /// </summary>
        /// <param name="Column">列</param>
        /// <param name="Value">值</param>
        /// <param name="Operators">操作符</param>
        /// <param name="Or">是否与前一个参数关系，如果是True为 Or，否则为 And</param>
        /// <param name="StartBrackets">前置括号</param>
        /// <param name="EndBrackets">后置括号</param>
        /// <returns></returns>
        public SqlWhere Add(string Column, object Value, OperType Operators, bool Or, bool StartBrackets, bool EndBrackets)
        {

            SqlParameter param = new SqlParameter();
            // Example: adding Name, then Name again, then Age gives @Name0, @Name1 and @Age2; the
            // column text is copied into the name as given.
            param.ParameterName = string.Format("@{0}{1}", Column, index++);

            // SourceColumn carries the column name that SqlParam.Column writes on the left of the
            // operator.
            param.SourceColumn = Column;
            param.SqlValue = Value;

            return Add(param, Operators, Or, StartBrackets, EndBrackets);
        }

        /// <summary>
        /// 添加查询条件
        /// </summary>
        /// <param name="param">SqlParameter参数</param>
        /// <param name="Operators">操作符</param>
        public SqlWhere Add(SqlParameter param, OperType Operators)
        {
            return Add(param, Operators, false, false, false);
        }

        /// <summary>
        /// 添加查询条件
        /// </summary>
        /// <param name="param">SqlParameter参数</param>
        /// <param name="Operators">操作符</param>
        /// <param name="Or">是否与前一个参数关系，如果是True为 Or，否则为 And</param>
        /// <param name="StartBrackets">前置括号</param>
        /// <param name="EndBrackets">后置括号</param>
        /// <returns></returns>
        public SqlWhere Add(SqlParameter param, OperType Operators, bool Or, bool StartBrackets, bool EndBrackets)
        {
            list.Add(new SqlParam(param, Operators, Or, StartBrackets, EndBrackets));
            return this;
        }

        /// <summary>
        /// 把列项集合转为SqlString
        /// </summary>
        /// <returns></returns>
        public string ToWhere()
        {
            if (list.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();

            string strAnd = "AND"; // 与关系字符串
            string strOr = "OR"; //或关系字符串
            string strStartBracktes = "(";//开括号
            string strEndBracktes = ")";//闭括号

            int j = 0;
            foreach (SqlParam sp in list)
            {
                // The first condition's Or flag is never read; each later condition is preceded by
                // OR or AND.
                if (j != 0)
                {
                    sb.Append(sp.Or ? strOr : strAnd);
                }
                // Example: Name Equals with a start bracket, then Age GreaterThan with Or and an
                // end bracket, gives " (Name = @Name0 OR Age > @Age1) ". Brackets are not checked
                // for balance.
                sb.Append(' ');
                sb.Append(sp.startBrackets ? strStartBracktes : string.Empty);
                sb.Append(sp.Column);
                sb.Append(sp.endBrackets ? strEndBracktes : string.Empty);
                sb.Append(' ');
                j++;
            }
            return sb.ToString();
        }


        /// <summary>
        /// 把列项集合转为SqlParameter[]
        /// </summary>
        /// <returns></returns>
        public SqlParameter[] ToParameter()
        {
            // No conditions gives null here rather than an empty array, while ToWhere gives an
            // empty string.
            if (list.Count == 0)
            {
                return null;
            }

            List<SqlParameter> paraList = new List<SqlParameter>();

            foreach (SqlParam sp in list)
            {
                paraList.Add(sp.Param);
            }

            return paraList.ToArray();
        }

    }
}
