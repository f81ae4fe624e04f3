/*
 * Fills a sysadmin header control with three counts. On every load it first calls the login check,
 * then on the first request only it asks three BLL objects for unassigned repairs, unseen
 * reassignments and invalid registrations, and writes each count into literals.
 */
using Repair_BLL;
using System;

public class sysadmin_MainHeader : System.Web.UI.UserControl
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any count is loaded, on postbacks as well as the first request.
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        // Counts are not queried again on postback.
        if (!IsPostBack)
        {
            StateNumber();
            ReassignedNumber();
            NotValidRegister();
        }
            
    }

    private void StateNumber()
    {
        SOLLAZO_Repair_BLL oBLL = new SOLLAZO_Repair_BLL();
        int count = oBLL.GetStateNotAssignedNumber();
        litstate_1.Text = count.ToString();
        // Copies the text of the first literal rather than querying again, so both show the same
        // number.
        litstate.Text = litstate_1.Text;
    }

    private void ReassignedNumber()
    {
        SOLLAZO_Reassigned_BLL oBLL = new SOLLAZO_Reassigned_BLL();
        int count = oBLL.GetReassignedNotLookNumber();
        litReassignedNumber.Text = count.ToString();
    }

    /// <summary>
    /// Public, unlike the other two loaders, so callers outside the control can refresh this count.
    /// </summary>
    public void NotValidRegister()
    {
        SOLLAZO_User_BLL oBLL = new SOLLAZO_User_BLL();
        litNotValid.Text = oBLL.GetNotValidCount().ToString();
        litNotValid_2.Text = litNotValid.Text;
    }

    protected System.Web.UI.WebControls.Literal litNotValid;
    protected System.Web.UI.WebControls.Literal litNotValid_2;
    protected System.Web.UI.WebControls.Literal litReassignedNumber;
    protected System.Web.UI.WebControls.Literal litstate;
    protected System.Web.UI.WebControls.Literal litstate_1;
    protected System.Web.UI.WebControls.Literal litstate_2;
    protected System.Web.UI.WebControls.Literal litstate0;
    protected System.Web.UI.WebControls.Literal litstate1;
    protected System.Web.UI.WebControls.Literal litstate2;
    protected System.Web.UI.WebControls.Literal litstate3;
    protected System.Web.UI.WebControls.Literal litstate4;
}
