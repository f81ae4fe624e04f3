public partial class MyFooter
{
    protected global::System.Web.UI.WebControls.Literal litFooter;

    protected global::System.Web.UI.WebControls.Literal litCompany;
}
