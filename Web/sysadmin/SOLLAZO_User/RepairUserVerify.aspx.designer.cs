public partial class sysadmin_SOLLAZO_User_RepairUserVerify
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::sysadmin_MainHeader MainHeader1;

    protected global::System.Web.UI.WebControls.Literal litName;

    protected global::System.Web.UI.WebControls.Literal litSex;

    protected global::System.Web.UI.WebControls.Literal litDate;

    protected global::System.Web.UI.WebControls.Literal litPhone;

    protected global::System.Web.UI.WebControls.Literal litEmail;

    protected global::System.Web.UI.WebControls.Literal litIDNumber;

    protected global::System.Web.UI.WebControls.Literal litAddress;

    protected global::System.Web.UI.WebControls.Button btnSubmit;

    protected global::System.Web.UI.WebControls.Button btnNotSubmit;

    protected global::System.Web.UI.HtmlControls.HtmlForm verify;
}
