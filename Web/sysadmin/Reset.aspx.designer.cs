public partial class sysadmin_Reset {
    /// <summary>
    /// txtUsername 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUsername;

    /// <summary>
    /// txtPassword2 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPassword2;

    /// <summary>
    /// txtValid 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtValid;
}
