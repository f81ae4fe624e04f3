public partial class sysadmin_Dashboard {
    /// <summary>
    /// MainHeader1 控件。
    /// </summary>
    protected global::sysadmin_MainHeader MainHeader1;

    /// <summary>
    /// litLiKE 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litLiKE;

    /// <summary>
    /// litYouXian 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litYouXian;

    /// <summary>
    /// litPuTong 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litPuTong;

    /// <summary>
    /// litZhanHuan 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litZhanHuan;

    /// <summary>
    /// litRepairNotice 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Literal litRepairNotice;

    /// <summary>
    /// rptBadEvaluation 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Repeater rptBadEvaluation;

    /// <summary>
    /// rptPraisePercent 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Repeater rptPraisePercent;
}
