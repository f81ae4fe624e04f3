/*
 * Business layer for leader accounts. Besides the same pass-through paging, insert, update, delete
 * and DataRow-to-model mapping, it manages login state stored in the ASP.NET session under the key
 * held in Admin. GetLoginKey reads that session value without checking it, so NotLoginBack or
 * IsLogin must run first. EncryptPass turns a plain password into its stored form with defaultKey.
 * LoginModel, the uniqueness checks and UpdateUserAndPass hand their arguments to the data-access
 * object. NotLoginBack and Exit write a redirect script and end the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Repair_DBUtility;
using Repair_Model;
using Repair_DAL;
using Repair_Common;
using System.Web;
using System.Management;
using System.Web.Security;

namespace Repair_BLL
{
    /// <summary>
    /// SOLLAZO_Leader_BLL
    /// </summary>
    public class SOLLAZO_Leader_BLL
    {
        /// <summary>
        /// One data-access object per instance; every database call below goes through it.
        /// </summary>
        private SOLLAZO_Leader_DAL service = new SOLLAZO_Leader_DAL();

        #region 公共方法
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param,
               int pageStart, int pageEnd, out int count)
        {
            // A direct pass-through; the data-access call sets count.
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        public bool Add(SOLLAZO_Leader_Model model)
        {
            return service.Add(model, null);
        }
        /// <summary>
        /// 添加
        /// </summary>
        public bool Add(SOLLAZO_Leader_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(SOLLAZO_Leader_Model model)
        {
            return service.Update(model, null);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(SOLLAZO_Leader_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(params string[] keys)
        {
            // Keys must be GUID strings, or new Guid throws FormatException. One key is deleted
            // without a transaction and yields 1 or 0. Several keys run in one shared transaction
            // and the result counts the deletes that reported true, so four keys with one false
            // result give 3. An empty array yields 0.
            if (keys.Length == 1)
            {
                // The condition reads l_id=@l_id, with the value supplied by the parameter from
                // l_idParam.
                return service.Delete(string.Format("{0}=@{0}", "l_id"), null, service.l_idParam(new Guid(keys[0]))) ? 1 : 0;
            }
            else if (keys.Length > 1)
            {
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int i = 0;
                    foreach (string key in keys)
                    {
                        if (Delete(new Guid(key), tran))
                        {
                           i++; 
                        }
                    }
                    // The transaction is committed after the loop regardless of individual
                    // results, so one false delete leaves the successful ones in place.
                    tran.Commit();
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format("{0}=@{0}", "l_id"), tran, service.l_idParam(key));
        }
        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(Guid key)
        {
            return service.Delete(string.Format("{0}=@{0}", "l_id"), null, service.l_idParam(key));
        }
        /// <summary>
        /// 某个字段value是否存在
        /// </summary>
        public bool isExist(string columnName, Object value)
        {
            // columnName is used in the condition text and as the parameter name; for l_user the
            // condition becomes l_user = @l_user with value bound.
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }
        public SOLLAZO_Leader_Model GetModel(Guid key)
        {
            // If the data layer returns no row, DataRowToModel turns the null into a null model.
            return DataRowToModel(service.GetModelData(key, null));
        }
        /// <summary>
        /// 获取详细信息
        /// </summary>
        public SOLLAZO_Leader_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }
        /// <summary>
        /// DataRow转Model
        /// </summary>
        public SOLLAZO_Leader_Model DataRowToModel(DataRow row)
        {
            // Every one of the sixteen columns is checked for DBNull. Present values are converted
            // and stored; NULL values set the matching DBNull_ flag instead and leave the property
            // at its default. A missing column throws ArgumentException.
            if (row != null)
            {
                SOLLAZO_Leader_Model model = new SOLLAZO_Leader_Model();
                if (row["l_id"] != Convert.DBNull)
                {
                    // Guid, int and DateTime fields are parsed back from their ToString text under
                    // the current culture.
                    model.l_id = new Guid(row["l_id"].ToString());
                }
                else
                {
                    model.DBNull_l_id = true;
                }
                if (row["l_index"] != Convert.DBNull)
                {
                    model.l_index = int.Parse(row["l_index"].ToString());
                }
                else
                {
                    model.DBNull_l_index = true;
                }
                if (row["l_number"] != Convert.DBNull)
                {
                    // String columns are cast directly and must hold string values.
                    model.l_number = (string)row["l_number"];
                }
                else
                {
                    model.DBNull_l_number = true;
                }
                if (row["l_name"] != Convert.DBNull)
                {
                    model.l_name = (string)row["l_name"];
                }
                else
                {
                    model.DBNull_l_name = true;
                }
                if (row["l_user"] != Convert.DBNull)
                {
                    model.l_user = (string)row["l_user"];
                }
                else
                {
                    model.DBNull_l_user = true;
                }
                if (row["l_pass"] != Convert.DBNull)
                {
                    model.l_pass = (string)row["l_pass"];
                }
                else
                {
                    model.DBNull_l_pass = true;
                }
                if (row["l_sex"] != Convert.DBNull)
                {
                    model.l_sex = (string)row["l_sex"];
                }
                else
                {
                    model.DBNull_l_sex = true;
                }
                if (row["l_beginDate"] != Convert.DBNull)
                {
                    // Date columns take the same ToString and DateTime.Parse route as the other
                    // typed fields.
                    model.l_beginDate = DateTime.Parse(row["l_beginDate"].ToString());
                }
                else
                {
                    model.DBNull_l_beginDate = true;
                }
                if (row["l_phone"] != Convert.DBNull)
                {
                    model.l_phone = (string)row["l_phone"];
                }
                else
                {
                    model.DBNull_l_phone = true;
                }
                if (row["l_idNumber"] != Convert.DBNull)
                {
                    model.l_idNumber = (string)row["l_idNumber"];
                }
                else
                {
                    model.DBNull_l_idNumber = true;
                }
                if (row["l_address"] != Convert.DBNull)
                {
                    model.l_address = (string)row["l_address"];
                }
                else
                {
                    model.DBNull_l_address = true;
                }
                if (row["l_email"] != Convert.DBNull)
                {
                    model.l_email = (string)row["l_email"];
                }
                else
                {
                    model.DBNull_l_email = true;
                }
                if (row["l_specialty"] != Convert.DBNull)
                {
                    model.l_specialty = (string)row["l_specialty"];
                }
                else
                {
                    model.DBNull_l_specialty = true;
                }
                if (row["l_note"] != Convert.DBNull)
                {
                    model.l_note = (string)row["l_note"];
                }
                else
                {
                    model.DBNull_l_note = true;
                }
                if (row["l_cdate"] != Convert.DBNull)
                {
                    model.l_cdate = DateTime.Parse(row["l_cdate"].ToString());
                }
                else
                {
                    model.DBNull_l_cdate = true;
                }
                if (row["l_udate"] != Convert.DBNull)
                {
                    model.l_udate = DateTime.Parse(row["l_udate"].ToString());
                }
                else
                {
                    model.DBNull_l_udate = true;
                }
                return model;
            }
            return null;
        }
        /// <summary>
        /// DataTable转List
        /// </summary>
        public List<SOLLAZO_Leader_Model> DataTableToList(DataTable dt)
        {
            // An empty table returns an empty list rather than null; passing null throws.
            List<SOLLAZO_Leader_Model> ls = new List < SOLLAZO_Leader_Model>();
            if (dt.Rows.Count <= 0)
            {
                return ls;
            }
            foreach (DataRow row in dt.Rows)
            {
                ls.Add(DataRowToModel(row));
            }
            return ls;
        }

        #endregion

        #region 应用方法

        /// <summary>
        /// 用户密码加密串
        /// </summary>
        public static readonly byte[] defaultKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// 登录标识符
        /// </summary>
        public static string Admin = "leader";

        /// <summary>
        /// 加密密码
        /// </summary>
        /// <param name="pass"></param>
        /// <returns></returns>
        public static string EncryptPass(string pass)
        {
            // Every call uses the one class-wide defaultKey, so passwords encrypted for storage
            // and for later comparison get the same key input.
            return EncryptString.Encrypt(pass, defaultKey);
        }

        /// <summary>
        /// 没有登录就调转到登录页面
        /// </summary>
        public static void NotLoginBack()
        {
            // The session entry named by Admin marks a logged-in leader. When it is absent, the
            // written script sends the top frame to the login page whichever confirm button is
            // pressed. Response.End stops the page by throwing ThreadAbortException, so later page
            // code does not run.
            if (HttpContext.Current.Session[Admin] == null)
            {
                string url = StaticOper.ResolveUrl("/LeaderLogin.aspx");
                const string str = "登陆超时，请重新登陆！";
                // top.location is used so the redirect replaces the whole window even when the
                // page sits inside a frame.
                string script = "<Script Language='JavaScript'>if ( window.confirm('" + str + "！')) { top.location.href='" + url + "' }else{ top.location.href='" + url + "' } </script>";
                HttpContext.Current.Response.Write(script);
                HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// 必须已经登录的方法，所以在之前需要判断
        /// </summary> 
        public static Guid GetLoginKey()
        {
            // Session[Admin] must hold a GUID string; when it is absent, ToString throws
            // NullReferenceException, which is why the login check has to come first.
            Guid uid = new Guid(HttpContext.Current.Session[Admin].ToString());
            return uid;
        }

        /// <summary>
        /// 判断是否登录
        /// </summary>
        public static bool IsLogin()
        {
            if (HttpContext.Current.Session[Admin] == null)
            {
                
                return false;
            }
            return true;
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public static void Exit()
        {
            // Only the Admin entry is cleared; other session entries stay as they are before the
            // redirect script is sent.
            HttpContext.Current.Session[Admin] = null;

            string str = string.Empty;
            string url = StaticOper.ResolveUrl("/LeaderLogin.aspx");

            str = "<Script Language='JavaScript'> top.location.href='" + url + "'  </script>";
            HttpContext.Current.Response.Write(str);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 登录验证并返回管理员的Model
        /// </summary>
        public SOLLAZO_Leader_Model LoginModel(string user, string pass)
        {

            // The data layer's row for user and pass is mapped to a model; a null row maps to
            // null, which callers can take as a failed login.
            return DataRowToModel(service.LoginModel(user, pass));
        }

        /// <summary>
        /// 判断学号是否唯一
        /// </summary>
        /// <returns></returns>
        public bool isExistNumber(string l_number)
        {
            // Without lid every record counts toward a clash.
            return service.isExistNumber(l_number);
        }

        /// <summary>
        /// 判断学号是否唯一(排除此学号)
        /// </summary>
        public bool isExistNumber(string l_number, Guid lid)
        {
            // The lid overload excludes that leader's own record, so an edit that keeps the
            // current number is not reported as a clash.
            return service.isExistNumber(l_number,lid);
        }
        /// <summary>
        /// 判断登陆账号是否唯一
        /// </summary>
        /// <returns></returns>
        public bool isExistUser(string l_user)
        {
            // Checks the login account across all records.
            return service.isExistUser(l_user);
        }
        /// <summary>
        /// 判断登陆账号是否唯一(排除此账号)
        /// </summary>
        public bool isExistUser(string l_user, Guid lid)
        {
            // Passing the edited leader's lid leaves that record out, so saving an unchanged
            // account is not counted as a duplicate.
            return service.isExistUser(l_user, lid);
        }

        /// <summary>
        /// 获取自动补齐数据
        /// </summary>
        public DataTable GetAutoComplete(string query)
        {
            // The query text is handed unchanged to the data layer, which returns the matching
            // rows as a table.
            return service.GetAutoComplete(query);
        }

        /// <summary>
        /// 根据主键修改账号和密码
        /// </summary>
        public bool UpdateUserAndPass(Guid lid, string newUser, string newPass)
        {
            // Account and password are changed together for the given key, and the bool result
            // comes straight from the data layer.
            return service.UpdateUserAndPass(lid, newUser, newPass);
        }
        #endregion
    }
}
