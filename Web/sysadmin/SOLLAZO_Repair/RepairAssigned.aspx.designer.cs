public partial class sysadmin_RepairAssigned
{
    protected global::System.Web.UI.WebControls.Literal litTitle;

    protected global::System.Web.UI.WebControls.Literal litPriority;

    protected global::System.Web.UI.WebControls.Literal litName;

    protected global::System.Web.UI.WebControls.Literal litPhone;

    protected global::System.Web.UI.WebControls.Literal litAddress;

    protected global::System.Web.UI.WebControls.Literal litDetails;

    protected global::System.Web.UI.WebControls.Literal litLeader;

    protected global::System.Web.UI.WebControls.Repeater rptPhoto;

    protected global::System.Web.UI.WebControls.HiddenField hfLeader;

    protected global::System.Web.UI.WebControls.Button btnSubmit;
}
