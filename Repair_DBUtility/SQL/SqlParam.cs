/*
 * Pairs one SqlParameter with a comparison operator, an AND/OR link to the condition before it,
 * and optional opening and closing brackets. SqlWhere creates these objects and reads Or and the
 * bracket flags to join conditions. It reads Column to get the predicate text and Param to collect
 * the parameters. SourceColumn supplies the column name and ParameterName the placeholder, so both
 * must be set before Column is read.
 */
using System.Data.SqlClient;

namespace Repair_DBUtility
{
    /// <summary>
    /// SqlParameter，操作符，参数关系符，放到SqlParam类中
    /// </summary>
    public class SqlParam
    {
        private SqlParameter _Param;
        private OperType _Operators;
        /// <summary>
        /// True joins this condition to the previous one with OR, false with AND; SqlWhere ignores
        /// this flag for the first condition.
        /// </summary>
        private bool _Or;
        private bool _startBrackets;
        private bool _endBrackets;

        /// <param name="Param">SqlParameter参数</param>
        /// <param name="Operators">操作符</param>
        /// <param name="Or">与前一个参数关系，如果是True为 Or，否则为 And</param>
        /// <param name="_startBrackets">前置括号</param>
        /// <param name="_endBrackets">后置括号</param>
        public SqlParam(SqlParameter Param, OperType Operators, bool Or, bool _startBrackets, bool _endBrackets)
        {
            this._Param = Param;
            this._Operators = Operators;
            this._Or = Or;
            this._startBrackets = _startBrackets;
            this._endBrackets = _endBrackets;
        }

        public bool startBrackets
        {
            get
            {
                return _startBrackets;
            }
            set
            {
                _startBrackets = value;
            }
        }

        public bool endBrackets
        {
            get
            {
                return _endBrackets;
            }
            set
            {
                _endBrackets = value;
            }
        }

        public bool Or
        {
            get
            {
                return _Or;
            }
            set
            {
                _Or = value;
            }
        }

        public SqlParameter Param
        {
            get { return _Param; }
            set { _Param = value; }
        }

        /// <summary>
        /// 转成Sql格式
        /// </summary>
         public string Column
        {
            // Building the text has a side effect for the six Like operators: it rewrites the
            // parameter's Value with % wildcards. The where text therefore has to be produced
            // before the parameters are sent. Every further read wraps the value again, so ab
            // becomes %ab% and then %%ab%%.
            get
            {
                string col = string.Empty;

                switch (_Operators)
                {
                    case OperType.NotEquals://不等于
                        col = string.Format("{0} <> {1}", _Param.SourceColumn, _Param.ParameterName);
                        break;
                    case OperType.Equals://等于
                        col = string.Format("{0} = {1}", _Param.SourceColumn, _Param.ParameterName);
                        break;
                    case OperType.GreaterThan://大于
                        col = string.Format("{0} > {1}", _Param.SourceColumn, _Param.ParameterName);
                        break;
                    case OperType.GreaterThanAndEquals://大于等于
                        col = string.Format("{0} >= {1}", _Param.SourceColumn, _Param.ParameterName);
                        break;
                    // The two null tests ignore the value and emit no placeholder, yet the
                    // parameter still stays in the array SqlWhere.ToParameter returns.
                    case OperType.isNotNull://不为空
                        col = string.Format("{0} Is Not Null ", _Param.SourceColumn, _Param.ParameterName);
                        break;
                    case OperType.isNull://为空
                        col = string.Format("{0} Is Null ", _Param.SourceColumn);
                        break;
                    case OperType.LessThan://小于
                        col = string.Format("{0} < {1} ", _Param.SourceColumn, _Param.ParameterName);
                        break;
                    case OperType.LessThanAndEquals://小于等于
                        col = string.Format("{0} <= {1} ", _Param.SourceColumn, _Param.ParameterName);
                        break;
                    // Contains and NotContains wrap the value as %value%, so it may appear
                    // anywhere in the column.
                    case OperType.NotContains://不包含
                        col = string.Format("{0} Not Like {1} ", _Param.SourceColumn, _Param.ParameterName);
                        _Param.Value = string.Format("%{0}%", _Param.Value);
                        break;
                    case OperType.Contains://包含
                        col = string.Format("{0} Like {1} ", _Param.SourceColumn, _Param.ParameterName);
                        _Param.Value = string.Format("%{0}%", _Param.Value);
                        break;
                    // The end-match operators put % only in front, so the column has to end with
                    // the value; the start-match operators below put % only after it.
                    case OperType.NotEndContains://不以。。结尾
                        col = string.Format("{0} Not Like {1} ", _Param.SourceColumn, _Param.ParameterName);
                        _Param.Value = string.Format("%{0}", _Param.Value);
                        break;
                    case OperType.EndContains://以。。结尾
                        col = string.Format("{0} Like {1} ", _Param.SourceColumn, _Param.ParameterName);
                        _Param.Value = string.Format("%{0}", _Param.Value);
                        break;
                    case OperType.NotStartContains://不以。。开头
                        col = string.Format("{0} Not Like {1} ", _Param.SourceColumn, _Param.ParameterName);
                        _Param.Value = string.Format("{0}%", _Param.Value);
                        break;
                    case OperType.StartContains://以。。开头
                        col = string.Format("{0} Like {1} ", _Param.SourceColumn, _Param.ParameterName);
                        _Param.Value = string.Format("{0}%", _Param.Value);
                        break;
                }
                // An operator with no case here yields an empty string, which SqlWhere still
                // places between its AND/OR links.
                return col;
            }
        }
    }
}
