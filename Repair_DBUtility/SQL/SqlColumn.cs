/*
 * Collects SELECT column entries in insertion order and renders them as one comma-separated list.
 * Each Add overload wraps its arguments in a SqlColumnItem and returns the same instance so calls
 * chain. Remove and Update find an entry by its exact column expression. The List property hands
 * out the internal list itself, so changes made through it show up in ToColumn.
 */
using System.Collections.Generic;
using System.Text;

namespace Repair_DBUtility
{
    /// <summary>
    /// SQL语句的列信息
    /// </summary>
    public class SqlColumn
    {
        private List<SqlColumnItem> list = null;

        public SqlColumn()
        {
            list = new List<SqlColumnItem>();
        }

        /// <summary>
        /// 添加一个列
        /// </summary>
        /// <param name="columnExpression">列名</param>
        public SqlColumn Add(string columnExpression)
        {
            list.Add(new SqlColumnItem(columnExpression));

            return this;
        }

        /// <summary>
        /// 添加一个列
        /// </summary>
        /// <param name="columnExpression">列名</param>
        /// <param name="alias">别名</param>
        public SqlColumn Add(string columnExpression, string alias)
        {
            list.Add(new SqlColumnItem(columnExpression, alias));

            return this;
        }

        /// <summary>
        /// 添加一个列
        /// </summary>
        /// <param name="table">所属表</param>
        /// <param name="columnExpression">列名</param>
        /// <param name="alias">别名</param>
        public SqlColumn Add(string table, string columnExpression, string alias)
        {
            list.Add(new SqlColumnItem(table, columnExpression, alias));

            return this;
        }

        /// <summary>
        /// 添加一个列（数组：列名[,别名]）
        /// </summary>
        public SqlColumn Add(string[] column)
        {
            // The array needs at least one element: index 0 is the expression, index 1 when
            // present is the alias, and any further elements are ignored.
            return column.Length > 1 ? Add(column[0], column[1]) : Add(column[0]);
        }

        /// <summary>
        /// 获取列项集合
        /// </summary>
        public List<SqlColumnItem> List
        {
            get { return this.list; }
        }

        /// <summary>
        /// 移除一个列
        /// </summary>
        /// <param name="columnExpression">列名</param>
        public SqlColumn Remove(string columnExpression)
        {
            SqlColumnItem sqlColumnItem = null;

            // Only the first entry whose expression matches exactly is removed; an unknown
            // expression leaves the list unchanged.
            foreach (SqlColumnItem o in list)
            {
                if (o.columnExpression == columnExpression)
                {
                    sqlColumnItem = o;
                    break;
                }
            }

            if (sqlColumnItem != null)
                list.Remove(sqlColumnItem);

            return this;
        }


        /// <summary>
        /// 更新列的别名
        /// </summary>
        /// <param name="columnExpression">列名</param>
        /// <param name="alias">新的别名</param>
        public SqlColumn Update(string columnExpression, string alias)
        {
            // Only the first matching entry gets the new alias, and its table part is kept.
            foreach (SqlColumnItem o in list)
            {
                if (o.columnExpression == columnExpression)
                {
                    o.columnExpression = columnExpression;
                    o.alias = alias;

                    break;
                }
            }
            return this;
        }

        /// <summary>
        /// 把列项集合转为SqlColumn
        /// </summary>
        /// <returns>SqlColumn</returns>
        public string ToColumn()
        {
            StringBuilder sb = new StringBuilder();

            foreach (SqlColumnItem o in list)
            {
                // Each entry renders as an optional table prefix, the expression, and then AS plus
                // the alias when the alias is non-empty. For example, table Users, Name and alias
                // N give "Users.Name  AS  N,", while a bare Id gives "Id  ,"; the extra spaces
                // come from the fixed format.
                sb.Append(string.Format("{3}{0} {1} {2},", o.columnExpression, o.alias != string.Empty ? " AS " : string.Empty, o.alias, o.table != string.Empty ? o.table + "." : string.Empty));
            }

            // The trailing comma is cut off; with no entries an empty string is returned.
            return sb.Length > 0 ? sb.Remove(sb.Length - 1, 1).ToString() : sb.ToString();
        }
    }
}
