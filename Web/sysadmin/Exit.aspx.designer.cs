using System.Web.UI;
using System.Web.UI.WebControls;

public partial class sysadmin_Exit : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
}
