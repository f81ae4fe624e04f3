public partial class sysadmin_LeaderEdit
{
    protected global::System.Web.UI.WebControls.TextBox txtl_number;

    protected global::System.Web.UI.WebControls.TextBox txtl_idNumber;

    protected global::System.Web.UI.WebControls.TextBox txtl_address;

    protected global::System.Web.UI.WebControls.TextBox txtl_email;

    protected global::System.Web.UI.WebControls.TextBox txtl_specialty;

    protected global::System.Web.UI.WebControls.TextBox txtl_note;

    protected global::System.Web.UI.WebControls.TextBox txtl_name;

    protected global::System.Web.UI.WebControls.TextBox txtl_user;

    protected global::System.Web.UI.WebControls.TextBox txtl_pass;

    protected global::System.Web.UI.WebControls.TextBox txtl_beginDate;

    protected global::System.Web.UI.WebControls.TextBox txtl_phone;

    protected global::System.Web.UI.WebControls.RadioButton rbNan;

    protected global::System.Web.UI.WebControls.RadioButton rbNv;

    protected global::System.Web.UI.WebControls.Button btnSubmit;
}
