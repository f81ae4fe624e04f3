public partial class sysadmin_SOLLAZO_Repair_RepairState
{
    protected global::System.Web.UI.WebControls.Literal litTitle;

    protected global::System.Web.UI.WebControls.Literal litPriority;

    protected global::System.Web.UI.WebControls.Literal litName;

    protected global::System.Web.UI.WebControls.Literal litPhone;

    protected global::System.Web.UI.WebControls.Literal litAddress;

    protected global::System.Web.UI.WebControls.Literal litDetails;

    protected global::System.Web.UI.WebControls.Literal litSate;

    protected global::System.Web.UI.WebControls.Literal litLeader;

    protected global::System.Web.UI.WebControls.Literal litMsg;

    protected global::System.Web.UI.WebControls.Repeater rptPhoto;

    protected global::System.Web.UI.WebControls.Panel msgPanel;

    protected global::System.Web.UI.WebControls.Panel statePanel;

    protected global::System.Web.UI.WebControls.DropDownList ddlState;

    protected global::System.Web.UI.WebControls.TextBox txtNote;

    protected global::System.Web.UI.WebControls.Button btnSubmit;
}
