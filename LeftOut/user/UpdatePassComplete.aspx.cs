/*
 * Backs the page shown after a password update; on each load its only server-side work is one
 * static user check from Repair_BLL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Repair_BLL;


    public partial class user_UpdatePassComplete : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included, and does nothing besides calling
        /// NotLoginBack.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果都成功了才可以修改密码，所以直接检查
            Repair_BLL.SOLLAZO_User_BLL.NotLoginBack();
        }

  

    }
