/*
 * Administrator account logic: mapping rows to SOLLAZO_SystemAdmin_Model, encrypting passwords,
 * looking up logins and keeping login state in the ASP.NET session under the key held in Admin.
 * NotLoginBack checks that session entry, GetLoginKey parses it as a Guid and Exit clears it.
 * GetLoginKey must therefore only run once the entry is known to exist. LoginModel and ResetPass
 * pass plaintext through EncryptPass, which always turns the same input into the same hex string.
 * This lets the data layer compare passwords in encrypted form.
 */
using System;
using System.Data;
using System.Web;
using Repair_Model;
using Repair_DAL;
using Repair_Common;

namespace Repair_BLL
{
    /// <summary>
    /// SOLLAZO_SystemAdmin_BLL
    /// </summary>
    public class SOLLAZO_SystemAdmin_BLL
    {
        private SOLLAZO_SystemAdmin_DAL service = new SOLLAZO_SystemAdmin_DAL();

        #region 公共方法
        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(SOLLAZO_SystemAdmin_Model model)
        {
            return service.Update(model, null);
        }
        /// <summary>
        /// 获取详细信息
        /// </summary>
        public SOLLAZO_SystemAdmin_Model GetModel(Guid key)
        {
            // A null row from the data layer becomes a null model through the first check in
            // DataRowToModel.
            return DataRowToModel(service.GetModelData(key, null));
        }
        /// <summary>
        /// DataRow转Model
        /// </summary>
        public SOLLAZO_SystemAdmin_Model DataRowToModel(DataRow row)
        {
            // A column is copied only when it is not DBNull; otherwise its DBNull_ flag is set, so
            // NULL stays distinguishable from a default value. Every listed column must exist in
            // the row, or the indexer throws ArgumentException.
            if (row != null)
            {
                SOLLAZO_SystemAdmin_Model model = new SOLLAZO_SystemAdmin_Model();
                if (row["sa_id"] != Convert.DBNull)
                {
                    // Guid and int go through ToString and Parse, so the cell may hold the native
                    // type or text in a parseable form.
                    model.sa_id = new Guid(row["sa_id"].ToString());
                }
                else
                {
                    model.DBNull_sa_id = true;
                }
                if (row["sa_index"] != Convert.DBNull)
                {
                    model.sa_index = int.Parse(row["sa_index"].ToString());
                }
                else
                {
                    model.DBNull_sa_index = true;
                }
                if (row["sa_name"] != Convert.DBNull)
                {
                    model.sa_name = (string)row["sa_name"];
                }
                else
                {
                    model.DBNull_sa_name = true;
                }
                if (row["sa_user"] != Convert.DBNull)
                {
                    model.sa_user = (string)row["sa_user"];
                }
                else
                {
                    model.DBNull_sa_user = true;
                }
                if (row["sa_pass"] != Convert.DBNull)
                {
                    model.sa_pass = (string)row["sa_pass"];
                }
                else
                {
                    model.DBNull_sa_pass = true;
                }
                if (row["sa_cdate"] != Convert.DBNull)
                {
                    // DateTime.ToString and DateTime.Parse both use the current culture, so the
                    // value round-trips within one thread, but fractions of a second are dropped.
                    model.sa_cdate = DateTime.Parse(row["sa_cdate"].ToString());
                }
                else
                {
                    model.DBNull_sa_cdate = true;
                }
                if (row["sa_udate"] != Convert.DBNull)
                {
                    model.sa_udate = DateTime.Parse(row["sa_udate"].ToString());
                }
                else
                {
                    model.DBNull_sa_udate = true;
                }
                if (row["sa_note"] != Convert.DBNull)
                {
                    model.sa_note = (string)row["sa_note"];
                }
                else
                {
                    model.DBNull_sa_note = true;
                }
                return model;
            }
            return null;
        }
        #endregion

        #region 应用方法

        /// <summary>
        /// 管理员密码加密串
        /// </summary>
        public static readonly byte[] defaultKey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
        /// <summary>
        /// 登录标识符
        /// </summary>
        public static string Admin = "sysadmin";
        /// <summary>
        /// 系统管理员的主键（sa_id）
        /// </summary>
        public static Guid sysKey = new Guid("2b1c5e6f-7a8d-4e9f-9a0b-1c2d3e4f5a6b");

        /// <summary>
        /// 加密密码
        /// </summary>
        public static string EncryptPass(string pass)
        {
            // ECB with a fixed key gives the same ciphertext for the same password, which is what
            // LoginModel and ResetPass rely on.
            return EncryptString.Encrypt(pass, defaultKey);
        }

        /// <summary>
        /// 没有登录就调转到登录页面
        /// </summary>
        public static void NotLoginBack()
        {
            // Only the existence of the session entry is checked here, not its content.
            if (HttpContext.Current.Session[Admin] == null)
            {
                string url = StaticOper.ResolveUrl("/sysadmin/Login.aspx");
                const string str = "登陆超时，请重新登陆！";
                // Both the OK and the Cancel branch of the confirm send the top-level window to
                // the login page, so the dialog only informs.
                string script = "<Script Language='JavaScript'>if ( window.confirm('" + str + "！')) { top.location.href='" + url + "' }else{ top.location.href='" + url + "' } </script>";
                HttpContext.Current.Response.Write(script);
                // Response.End stops the rest of the page from running, so anything after this
                // call is skipped when no login exists.
                HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// 必须已经登录的方法，所以在之前需要判断
        /// </summary> 
        public static Guid GetLoginKey()
        {
            // Precondition: Session[Admin] must hold Guid text. A missing entry throws
            // NullReferenceException and a malformed one throws FormatException.
            Guid uid = new Guid(HttpContext.Current.Session[Admin].ToString());
            return uid;
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public static void Exit()
        {
            // The entry is cleared before the redirect is written, so a later NotLoginBack in this
            // session sees no login.
            HttpContext.Current.Session[Admin] = null;

            string str = string.Empty;
            string url = StaticOper.ResolveUrl("/sysadmin/Login.aspx");

            str = "<Script Language='JavaScript'> top.location.href='" + url + "'  </script>";
            HttpContext.Current.Response.Write(str);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 登录验证并返回管理员的Model（pass为明文）
        /// </summary>
        public SOLLAZO_SystemAdmin_Model LoginModel(string user, string pass)
        {
            // The plaintext is encrypted here. Whatever row the data layer returns for that user
            // and ciphertext becomes the model, or null if there is none.
            return DataRowToModel(service.LoginModel(user, EncryptPass(pass)));
        }

        /// <summary>
        /// 根据主键修改账号和密码
        /// </summary>
        public bool UpdateUserAndPass(Guid said, string newUser, string newPass)
        {
            // Both the new account name and the new password are passed to the data layer
            // unchanged.
            return service.UpdateUserAndPass(said, newUser, newPass);
        }

        /// <summary>
        /// 根据问题答案重置密码，newPass 为随机生成的新密码
        /// </summary>
        public bool ResetPass(string user, string note, out string newPass)
        {
            // Guid "N" format is 32 lowercase hex digits, so the new password is 8 characters from
            // 0-9 and a-f. The plaintext goes out through newPass, and only its encrypted form
            // goes to the data layer.
            newPass = Guid.NewGuid().ToString("N").Substring(0, 8);
            return service.ResetPass(user, note, EncryptPass(newPass));
        }
        #endregion
    }
}
