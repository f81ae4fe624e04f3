public partial class sysadmin_LeaderList
{
    protected global::System.Web.UI.WebControls.Repeater rptData;

    protected global::System.Web.UI.WebControls.Literal litPage;
}
