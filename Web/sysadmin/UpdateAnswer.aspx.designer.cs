public partial class sysadmin_UpdateAnswer {
    /// <summary>
    /// MainHeader1 控件。
    /// </summary>
    protected global::sysadmin_MainHeader MainHeader1;

    /// <summary>
    /// txtPass 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPass;

    /// <summary>
    /// txtNewPass 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtNewPass;
}
