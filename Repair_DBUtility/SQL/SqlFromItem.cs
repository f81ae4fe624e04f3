/*
 * Holds one join for SqlFrom: the joined table and its alias, the table and key on the other side
 * of the ON condition, the foreign-key column, and a join kind code.
 */
namespace Repair_DBUtility
{
    /// <summary>
    /// SQL语句的From信息
    /// </summary>
    public class SqlFromItem
    {
        private string _forignTable = string.Empty;
        /// <summary>
        /// The value −1 marks no join kind, but both constructors overwrite it with the caller's
        /// code. SqlFrom.ToFrom reads that code as 0, 1 or 2.
        /// </summary>
        private int _type = -1;
        private string _mainKey = string.Empty;
        private string _asForignTable = string.Empty;
        private string _mainTable = string.Empty;
        private string _foreignKey = string.Empty;

        /// <summary>
        /// The parameter order differs from the property order: the alias comes third, the two keys
        /// fourth and fifth, and the kind last.
        /// </summary>
        public SqlFromItem(string mainTable, string forignTable, string asForignTable, string mainKey, string foreignKey, int type)
        {
            this._type = type;
            this._forignTable = forignTable;
            this._asForignTable = asForignTable;
            this._mainKey = mainKey;
            this._mainTable = mainTable;
            this._foreignKey = foreignKey;
        }

        /// <summary>
        /// Without an explicit alias the joined table's own name serves as its alias, so ToFrom's
        /// AS part and ON condition both refer to it by that name.
        /// </summary>
        public SqlFromItem(string mainTable, string forignTable, string mainKey, string foreignKey, int type)
        {
            this._type = type;
            this._forignTable = forignTable;
            this._asForignTable = forignTable;
            this._mainKey = mainKey;
            this._mainTable = mainTable;
            this._foreignKey = foreignKey;
        }

        /// <summary>
        /// INNER JOIN=0
        /// LEFT OUTER JOIN=1
        /// RIGHT OUTER JOIN=2
        /// </summary>    
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 表名
        /// </summary>
        public string forignTable
        {
            get { return _forignTable; }
            set { _forignTable = value; }
        }
        /// <summary>
        /// 表名的别名
        /// </summary>
        public string asForignTable
        {
            get { return _asForignTable; }
            set { _asForignTable = value; }
        }
        /// <summary>
        ///  forignTable的主表名
        /// </summary>
        public string mainTable
        {
            get { return _mainTable; }
            set { _mainTable = value; }
        }

        /// <summary>
        /// mainTable的主键
        /// </summary>
        public string mainKey
        {
            get { return _mainKey; }
            set { _mainKey = value; }
        }
        /// <summary>
        /// forignTable的外键
        /// </summary>
        public string foreignKey
        {
            get { return _foreignKey; }
            set { _foreignKey = value; }
        }
    }
}
