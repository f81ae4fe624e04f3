public partial class sysadmin_SOLLAZO_Repair_RepairList
{
    protected global::System.Web.UI.WebControls.Literal litstate_2;

    protected global::System.Web.UI.WebControls.Literal litstate_1;

    protected global::System.Web.UI.WebControls.Literal litstate0;

    protected global::System.Web.UI.WebControls.Literal litstate1;

    protected global::System.Web.UI.WebControls.Literal litstate2;

    protected global::System.Web.UI.WebControls.Literal litstate3;

    protected global::System.Web.UI.WebControls.Literal litstate4;

    protected global::System.Web.UI.WebControls.Literal litPage;

    protected global::System.Web.UI.WebControls.Repeater rptData;
}
