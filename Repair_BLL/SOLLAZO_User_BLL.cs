/*
 * Business layer for user accounts, built on SOLLAZO_User_DAL, plus static helpers for the
 * logged-in session. Row-to-model mapping, paging and delete follow the same pattern as the other
 * BLL classes. LoginModel encrypts the supplied password with EncryptString.Encrypt and defaultKey
 * before asking the DAL for a matching row. Login state is the Session entry named by Admin:
 * IsLogin tests it, GetLoginKey reads it as a Guid, and Exit clears it. NotLoginBack and Exit
 * write a script that sends the top window to /Default.aspx, then end the response.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Repair_Model;
using Repair_DBUtility;
using System.Web;
using Repair_Common;

namespace Repair_BLL
{
    //SOLLAZO_User

    public class SOLLAZO_User_BLL
    {
        /// <summary>
        /// One DAL instance per BLL object; every non-static member delegates to it.
        /// </summary>
        private readonly Repair_DAL.SOLLAZO_User_DAL service = new Repair_DAL.SOLLAZO_User_DAL();
        public SOLLAZO_User_BLL() { }

        #region  BasicMethod
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param,
                                 int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Repair_Model.SOLLAZO_User_Model model)
        {
            return service.Add(model, null);
        }

        public bool Add(Repair_Model.SOLLAZO_User_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据        
        /// </summary>
        public bool Update(Repair_Model.SOLLAZO_User_Model model)
        {
            return service.Update(model, null);
        }

        public bool Update(Repair_Model.SOLLAZO_User_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }

        /// <summary>
        /// One key deletes without a transaction and returns 1 or 0. Several keys run in one
        /// transaction that commits whatever succeeded and returns the count. No keys returns 0.
        /// Malformed GUID text throws.
        /// </summary>
        public int Delete(params string[] keys)
        {
            if (keys.Length == 1)
            {
                return service.Delete(string.Format(@"{0}=@{0}", "u_id"), null, service.u_idParam(new Guid(keys[0]))) ? 1 : 0;
            }
            else if (keys.Length > 1)
            {
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int count = 0;
                    foreach (string key in keys)
                    {
                        bool flag = Delete(new Guid(key), tran);
                        if (flag) count++;
                    }
                    tran.Commit();
                    return count;
                }

            }
            return 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format(@"{0}=@{0}", "u_id"), tran, service.u_idParam(key));
        }

        public bool Delete(Guid key)
        {
            return service.Delete(string.Format(@"{0}=@{0}", "u_id"), null, service.u_idParam(key));
        }

        public bool isExist(string columnName, object value)
        {
            // Rejects names that are empty or not ^\w+$, because the name is formatted into the
            // condition text. The value is sent as a parameter.
            if (string.IsNullOrEmpty(columnName) || !System.Text.RegularExpressions.Regex.IsMatch(columnName, @"^\w+$"))
            {
                return false;
            }
            return service.isExist(string.Format(@"{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }
        #endregion  BasicMethod

        #region  ExtensionMethod

        public Repair_Model.SOLLAZO_User_Model GetModel(Guid key)
        {
            return DataRowToModel(service.GetModelData(key, null));
        }

        public Repair_Model.SOLLAZO_User_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// Each column is either copied to the model or marked with its DBNull_ flag. A null row
        /// gives null, which LoginModel relies on to signal no match.
        /// </summary>
        public Repair_Model.SOLLAZO_User_Model DataRowToModel(DataRow row)
        {
            if (row != null)
            {
                Repair_Model.SOLLAZO_User_Model model = new Repair_Model.SOLLAZO_User_Model();
                if (row["u_id"] != DBNull.Value)
                {
                    model.u_id = new Guid(row["u_id"].ToString());
                }
                else
                {
                    model.DBNull_u_id = true;
                }
                if (row["u_index"] != DBNull.Value)
                {
                    model.u_index = int.Parse(row["u_index"].ToString());
                }
                else
                {
                    model.DBNull_u_index = true;
                }
                if (row["u_name"] != DBNull.Value)
                {
                    // Text columns are cast directly, so they must hold strings when not NULL.
                    model.u_name = (string) row["u_name"];
                }
                else
                {
                    model.DBNull_u_name = true;
                }
                if (row["u_user"] != DBNull.Value)
                {
                    model.u_user = (string) row["u_user"];
                }
                else
                {
                    model.DBNull_u_user = true;
                }
                if (row["u_pass"] != DBNull.Value)
                {
                    model.u_pass = (string) row["u_pass"];
                }
                else
                {
                    model.DBNull_u_pass = true;
                }
                if (row["u_sex"] != DBNull.Value)
                {
                    model.u_sex = (string) row["u_sex"];
                }
                else
                {
                    model.DBNull_u_sex = true;
                }
                if (row["u_beiginDate"] != DBNull.Value)
                {
                    model.u_beiginDate = DateTime.Parse(row["u_beiginDate"].ToString());
                }
                else
                {
                    model.DBNull_u_beiginDate = true;
                }
                if (row["u_phone"] != DBNull.Value)
                {
                    model.u_phone = (string) row["u_phone"];
                }
                else
                {
                    model.DBNull_u_phone = true;
                }
                if (row["u_email"] != DBNull.Value)
                {
                    model.u_email = (string) row["u_email"];
                }
                else
                {
                    model.DBNull_u_email = true;
                }
                if (row["u_idNumber"] != DBNull.Value)
                {
                    model.u_idNumber = (string) row["u_idNumber"];
                }
                else
                {
                    model.DBNull_u_idNumber = true;
                }
                if (row["u_address"] != DBNull.Value)
                {
                    model.u_address = (string) row["u_address"];
                }
                else
                {
                    model.DBNull_u_address = true;
                }
                if (row["u_verify"] != DBNull.Value)
                {
                    model.u_verify = int.Parse(row["u_verify"].ToString());
                }
                else
                {
                    model.DBNull_u_verify = true;
                }
                if (row["u_islogin"] != DBNull.Value)
                {
                    // A direct bool cast, so u_islogin must come back as a boolean column value.
                    model.u_islogin = (bool) row["u_islogin"];
                }
                else
                {
                    model.DBNull_u_islogin = true;
                }
                if (row["u_cdate"] != DBNull.Value)
                {
                    model.u_cdate = DateTime.Parse(row["u_cdate"].ToString());
                }
                else
                {
                    model.DBNull_u_cdate = true;
                }
                if (row["u_udate"] != DBNull.Value)
                {
                    model.u_udate = DateTime.Parse(row["u_udate"].ToString());
                }
                else
                {
                    model.DBNull_u_udate = true;
                }

                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// An empty table gives an empty list. Otherwise there is one model per row.
        /// </summary>
        public List<Repair_Model.SOLLAZO_User_Model> DataTableToList(DataTable dt)
        {
            List<Repair_Model.SOLLAZO_User_Model> modelList = new List<Repair_Model.SOLLAZO_User_Model>();
            if (dt.Rows.Count == 0)
            {
                return modelList;
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    modelList.Add(DataRowToModel(row));
                }
                return modelList;
            }
        }

        #endregion  ExtensionMethod

        /// <summary>
        /// 获取验证状态
        /// </summary>
        /// <param name="verify"></param>
        /// <returns></returns>
        public static string GetValidHtmlLabel(int verify)
        {
            string ret = string.Empty;
            // Maps the verify state to a Bootstrap label span. Values outside the three cases give
            // an empty string.
            switch ((UserVerify)verify)
            {
                case UserVerify.NOT_VERRIFY:
                    ret = "<span class=\'label label-danger\'>未审核</span>";
                    break;
                case UserVerify.VERIFY_NO:
                    ret = "<span class=\'label label-default\'>未通过</span>";
                    break;
                case UserVerify.VERIFY_OK:
                    ret = "<span class=\'label label-success\'>通过</span>";
                    break;
            }

            return ret;


        }

        /// <summary>
        /// 是否存在用户名
        /// </summary>
        /// <param name="u_user"></param>
        /// <returns></returns>
        public bool isExistUserName(Guid u_id, string u_user)
        {
            // Pass-through. The u_id argument is forwarded to the DAL along with the name.
            return service.isExistUserName(u_id, u_user);
        }

        /// <summary>
        /// 是否存在用户名
        /// </summary>
        /// <param name="u_user"></param>
        /// <returns></returns>
        public bool isExistUserName(string u_user)
        {
            return service.isExistUserName(u_user);
        }


        /// <summary>
        /// 通过验证用户数
        /// </summary>
        /// <returns></returns>
        public int GetValidCount()
        {
            return service.GetValidCount();
        }


        /// <summary>
        /// 没有通过验证用户
        /// </summary>
        /// <returns></returns>
        public int GetNotValidCount()
        {
            return service.GetNotValidCount();
        }

        /// <summary>
        /// 密码加密
        /// </summary>
        /// <param name="pass"></param>
        /// <returns></returns>
        public static string EncryptPass(string pass)
        {
            // The same defaultKey is used here for every password, so LoginModel's encrypted value
            // can match what was stored with this method.
            return EncryptString.Encrypt(pass, defaultKey);
        }


        /// <summary>
        /// Static key bytes handed to EncryptString.Encrypt. Changing them changes every value
        /// EncryptPass produces.
        /// </summary>
        public static readonly byte[] defaultKey = new byte[]
{ 1, 2, 3, 4,
5, 6, 7, 8, 
9, 10, 11, 12,
13, 14, 15, 16, 
17, 18, 19, 20,
21, 22, 23, 24 };


        /// <summary>
        /// Name of the Session entry that marks a logged-in user. It is public static and writable,
        /// so every session helper reads whatever value it holds.
        /// </summary>
        public static string Admin = "user";

        /// <summary>
        /// 没有登陆返回到登陆界面
        /// </summary>
        public static void NotLoginBack()
        {
            // Acts only when the session entry is missing. Otherwise it returns without writing
            // anything.
            if (HttpContext.Current.Session[Admin] == null)
            {

                string LoginPage = StaticOper.ResolveUrl("/Default.aspx");
                string message = "登陆超时，请重新登陆！";
                // Both branches of the confirm dialog load the login page, so the dialog only
                // delays the redirect.
                string script = "<Script Language='JavaScript'>if ( window.confirm('" + message + "！')) { top.location.href='" + LoginPage + "' }else{ top.location.href='" + LoginPage + "' } </script>";
                HttpContext.Current.Response.Write(script);
                // Response.End stops the rest of the page from running after the redirect script.
                HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// 没有登陆返回到登陆界面
        /// </summary>
        public static void NotLoginBack(string key)
        {
            if (HttpContext.Current.Session[Admin] == null)
            {

                string LoginPage = StaticOper.ResolveUrl("/Default.aspx");
                string message = "登陆超时，请重新登陆！";
                string script = "<Script Language='JavaScript'>if ( window.confirm('" + message + "！')) { top.location.href='" + LoginPage + "' }else{ top.location.href='" + LoginPage + "' } </script>";
                HttpContext.Current.Response.Write(script);
                HttpContext.Current.Response.End();
            }
        }


        /// <summary>
        /// 获取Guid
        /// </summary>
        /// <returns></returns>
        public static Guid GetLoginKey()
        {
            // Throws if the session entry is missing, so call IsLogin first. The stored value's
            // ToString must be GUID text.
            Guid key = new Guid(HttpContext.Current.Session[Admin].ToString());
            return key;
        }

        ///<summary>
        ///是否允许用户登陆
        ///</summary>
        ///<returns></returns>
        public static bool IsLogin()
        {
            return (HttpContext.Current.Session[Admin] == null) ? false : true;
        }


        /// <summary>
        /// 用户退出
        /// </summary>
        public static void Exit()
        {
            // The session entry is cleared before the redirect, so IsLogin is false on the next
            // request.
            HttpContext.Current.Session[Admin] = null;
            string LoginPage = StaticOper.ResolveUrl("/Default.aspx");
            string script = "<Script Language='JavaScript'> top.location.href='" + LoginPage + "'  </script>";
            HttpContext.Current.Response.Write(script);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 登陆验证
        /// </summary>
        /// <param name="user"></param>
        /// <param name="pass"></param>
        /// <returns></returns>
        public Repair_Model.SOLLAZO_User_Model LoginModel(string user, string pass)
        {
            // The plain password is encrypted first, and the DAL compares the encrypted form. A
            // null result means no user matched.
            return DataRowToModel(service.LoginModel(user, EncryptPass(pass)));
        }


        /// <summary>
        /// 修改用户名密码
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="newUser"></param>
        /// <param name="newPass"></param>
        /// <returns></returns>
        public bool UpdateUserAndPass(Guid userid, string newUser, string newPass)
        {
            // Pass-through. newUser and newPass are given to the DAL as received.
            return service.UpdateUserAndPass(userid, newUser, newPass);
        }


        /// <summary>
        /// 验证组数量
        /// </summary>
        /// <returns></returns>
        public DataTable VerifyGroupNumber()
        {
            return service.VerifyGroupNumber();
        }

    }
}
