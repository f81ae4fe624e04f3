public partial class sysadmin_UpdatePass {
    /// <summary>
    /// MainHeader1 控件。
    /// </summary>
    protected global::sysadmin_MainHeader MainHeader1;

    /// <summary>
    /// txtUser 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUser;

    /// <summary>
    /// txtPass 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPass;

    /// <summary>
    /// txtNewUser 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtNewUser;

    /// <summary>
    /// txtNewPass 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtNewPass;

    /// <summary>
    /// txtNewPass2 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtNewPass2;
}
