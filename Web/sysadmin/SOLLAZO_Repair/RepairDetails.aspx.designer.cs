public partial class sysadmin_RepairDetails
{
    protected global::System.Web.UI.WebControls.HyperLink hlsetState;

    protected global::System.Web.UI.WebControls.HyperLink hlrepairAssigned;

    protected global::System.Web.UI.WebControls.HyperLink hlcostCreate;

    protected global::System.Web.UI.WebControls.Literal litTitle;

    protected global::System.Web.UI.WebControls.Literal litPriority;

    protected global::System.Web.UI.WebControls.Literal litlinkMan;

    protected global::System.Web.UI.WebControls.Literal litphone;

    protected global::System.Web.UI.WebControls.Literal litaddress;

    protected global::System.Web.UI.WebControls.Literal litDetails;

    protected global::System.Web.UI.WebControls.Literal litEvaluation;

    protected global::System.Web.UI.WebControls.Literal litLeader;

    protected global::System.Web.UI.WebControls.HiddenField hfSpeed;

    protected global::System.Web.UI.WebControls.HiddenField hfAttitude;

    protected global::System.Web.UI.WebControls.HiddenField hfQuality;

    protected global::System.Web.UI.WebControls.Repeater rptPhoto;

    protected global::System.Web.UI.WebControls.Repeater rptProcess;

    protected global::System.Web.UI.WebControls.Repeater rptCost;

    protected global::System.Web.UI.WebControls.Repeater rptReassigned;
}
