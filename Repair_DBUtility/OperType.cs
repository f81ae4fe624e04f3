namespace Repair_DBUtility
{
    /// <summary>
    /// 比较操作符
    /// </summary>
    public enum OperType
    {
        /// <summary>
        /// Numbering starts at 1, so an unset OperType is 0 and matches no member.
        /// </summary>
        Equals = 1,//等于
        NotEquals = 2, //不等于
        Contains = 3,//包含
        GreaterThan = 4,//大于
        LessThan = 5, //小于
        NotContains = 6, //不包含
        StartContains = 7,//开头包含
        EndContains = 8,//结尾包含
        NotStartContains = 9, //开头不包含
        NotEndContains = 10 ,//结尾不包含
        isNull = 11, //为null
        isNotNull =12,//不为null
        GreaterThanAndEquals=13,//大于并等于
        LessThanAndEquals=14//小于并等于

    }
}
