public partial class sysadmin_LeaveList {
    /// <summary>
    /// MainHeader1 控件。
    /// </summary>
    protected global::sysadmin_MainHeader MainHeader1;

    /// <summary>
    /// rptData 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Repeater rptData;

    /// <summary>
    /// litPage 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litPage;
}
