/*
 * Fills the admin header's badge counters and product menus. On the first request only, it asks
 * three BLL classes for counts of unassigned repairs, unviewed reassignments and unvalidated
 * registrations. It copies each count into several literals, so every place a count appears shows
 * the same number. It then fetches a product list from a remote handler and renders it twice as
 * HTML list items, once as plain links and once with download buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_Common;

public partial class sysadmin_MainHeader : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Runs on every request, postbacks included, and before any count is read or the product
        // list is requested.
        Repair_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        // The counts and the product request are fetched only on the initial load, not on
        // postbacks.
        if (!IsPostBack)
        {
            StateNumber();
            ReassignedNumber();
            NotValidRegister();
            InitProduct();
        }
    }

    //获取各类数量
    private void StateNumber()
    {
        Repair_BLL.SOLLAZO_Repair_BLL repairBLL = new Repair_BLL.SOLLAZO_Repair_BLL();
        int notAssignedNumber = repairBLL.GetStateNotAssignedNumber();
        litstate_1.Text = notAssignedNumber.ToString();
        // The same count goes into three literals; litstate and litstatemobile copy litstate_1's
        // text rather than querying again.
        litstate.Text = litstate_1.Text;
        litstatemobile.Text=litstate.Text;
    }

    private void ReassignedNumber()
    {
        Repair_BLL.SOLLAZO_Reassigned_BLL bll = new Repair_BLL.SOLLAZO_Reassigned_BLL();
        int count = bll.GetReassignedNotLookNumber();
        litReassignedNumber.Text = count.ToString();
        // One query feeds both reassignment literals.
        litReassignedNumber2.Text = litReassignedNumber.Text;
    }
    
    //未验证注册会员数
    public void NotValidRegister()
    {
        Repair_BLL.SOLLAZO_User_BLL bll = new Repair_BLL.SOLLAZO_User_BLL();
        litNotValid.Text = bll.GetNotValidCount().ToString();
        litNotValid_2.Text = litNotValid.Text;
        litNotValid2.Text = litNotValid.Text;
    }

    /// <summary>
    /// 产品列表
    /// </summary>
    private void InitProduct()
    {
        try
        {
            // Sends a POST with an empty form body, waits up to 10 seconds and does not follow
            // redirects; any failure is caught below, and the product literals keep their markup
            // values.
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://products.example/SysType.ashx");
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Accept = "*/*";
            request.Timeout = 10000;
            request.AllowAutoRedirect = false;
            request.ContentLength = 0;

            System.Net.WebResponse response = null;
            string results = null;

            response = request.GetResponse();
            if (response != null)
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);
                results = reader.ReadToEnd();
                reader.Close();
            }
            // The reply is parsed as a JSON object whose "data" member holds the product array;
            // that member is turned back into text and deserialized again by JavaScriptSerializer
            // into SysType items.
            Jayrock.Json.JsonReader rd = new Jayrock.Json.JsonTextReader(new System.IO.StringReader(results));
            Jayrock.Json.JsonObject jo = new Jayrock.Json.JsonObject();
            jo.Import(rd);
            string data = jo["data"].ToString();

            System.Web.Script.Serialization.JavaScriptSerializer converter = new System.Web.Script.Serialization.JavaScriptSerializer();
            List<Repair_Model.SysType> productList = converter.Deserialize<List<Repair_Model.SysType>>(data);
            string html = "";
            // First list: plain links that open in a new tab, for Lit_Product1.
            for (int i = 0; i < productList.Count(); i++)
            {
                html += "<li><a href='" + productList[i].SysLink + "' target='_blank'>" + productList[i].SysTypeName + "</a></li>";
            }
            Lit_Product1.Text = html;
            html = "";
            // Second list: the same links at a fixed width, each followed by a button that
            // navigates to the remote download handler with the product's ID as SysID.
            for (int i = 0; i < productList.Count(); i++)
            {
                html += "<li><a href='" + productList[i].SysLink + "' target='_blank' style='float:left;width:180px'>" + productList[i].SysTypeName + "</a><button onclick='location.href=&quot;http://products.example/Admin/DownLoad.ashx?SysID=" + productList[i].ID + "&quot;' style='float:left;width:40px;margin-top:8px' class='btn btn-info btn-xs'>下载</button></li>";
            }
            Lit_Product.Text = html;
        }
        catch (Exception ex)
        {

        }
    }
}
