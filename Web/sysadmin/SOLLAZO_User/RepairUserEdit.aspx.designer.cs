public partial class sysadmin_SOLLAZO_User_RepairUserEdit
{
    protected global::System.Web.UI.WebControls.TextBox txtu_idNumber;

    protected global::System.Web.UI.WebControls.TextBox txtu_address;

    protected global::System.Web.UI.WebControls.TextBox txtu_name;

    protected global::System.Web.UI.WebControls.TextBox txtu_user;

    protected global::System.Web.UI.WebControls.TextBox txtu_pass;

    protected global::System.Web.UI.WebControls.TextBox txtu_beiginDate;

    protected global::System.Web.UI.WebControls.TextBox txtu_phone;

    protected global::System.Web.UI.WebControls.TextBox txtu_email;

    protected global::System.Web.UI.WebControls.RadioButton txtu_nan;

    protected global::System.Web.UI.WebControls.RadioButton txtu_nv;

    protected global::System.Web.UI.WebControls.Button btnSubmit;
}
