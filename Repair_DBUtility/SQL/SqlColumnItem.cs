/*
 * Holds one SELECT column as an expression, an optional alias and an optional owning table, which
 * SqlColumn reads when it renders and edits its list.
 */
namespace Repair_DBUtility
{
    /// <summary>
    /// SQL语句的列信息
    /// </summary>
    public class SqlColumnItem
    {
        /// <summary>
        /// All three fields start as string.Empty, so constructors that omit the table or alias
        /// leave those parts empty. That emptiness is what SqlColumn.ToColumn and GetName test to
        /// drop the table prefix and the AS part.
        /// </summary>
        private string _columnExpression = string.Empty;
        private string _alias = string.Empty;
        private string _table = string.Empty;

        /// <summary>
        /// SQL语句的列信息
        /// </summary>
        /// <param name="table">所属表名</param>
        /// <param name="columnExpression">列名</param>
        /// <param name="alias">别名</param>
        public SqlColumnItem(string table, string columnExpression, string alias)
        {
            this._table = table;
            this._columnExpression = columnExpression;
            this._alias = alias;
        }

        /// <summary>
        /// SQL语句的列信息
        /// </summary>
        /// <param name="columnExpression">列名</param>
        /// <param name="alias">别名</param>
        public SqlColumnItem(string columnExpression, string alias)
        {
            this._columnExpression = columnExpression;
            this._alias = alias;
        }

        /// <summary>
        /// SQL语句的列信息
        /// </summary>
        /// <param name="columnExpression">列名</param>
        public SqlColumnItem(string columnExpression)
        {
            this._columnExpression = columnExpression;
        }

        /// <summary>
        /// 列名
        /// </summary>
        public string columnExpression
        {
            get { return _columnExpression; }
            set { _columnExpression = value; }
        }
        /// <summary>
        /// 别名
        /// </summary>
        public string alias
        {
            get { return _alias; }
            set { _alias = value; }
        }
        /// <summary>
        /// 所属表
        /// </summary>
        public string table
        {
            get { return _table; }
            set { _table = value; }
        }
        /// <summary>
        /// Returns the name the column carries in the result: the alias when one is set, otherwise
        /// the raw expression. A null alias does not equal string.Empty, so it is returned as null.
        /// </summary>
        public string GetName()
        {
            if (this._alias == string.Empty)
            {
                return this._columnExpression;
            }
            return this._alias;
        }

    }
}
