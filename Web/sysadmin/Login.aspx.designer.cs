public partial class sysadmin_Login {
    /// <summary>
    /// txtUsername 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUsername;

    /// <summary>
    /// txtPassword 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPassword;

    /// <summary>
    /// txtValid 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtValid;
}
