public partial class sysadmin_SOLLAZO_Repair_BadEvaluation
{
    protected global::System.Web.UI.WebControls.Literal litHp;

    protected global::System.Web.UI.WebControls.Literal litZp;

    protected global::System.Web.UI.WebControls.Literal litCp;

    protected global::System.Web.UI.WebControls.Literal litPage;

    protected global::System.Web.UI.WebControls.Repeater rptData;
}
