/*
 * Gives the site's configuration records a business layer. Every data call forwards to the
 * SOLLAZO_Config_DAL held in the service field, passing null as the transaction unless the caller
 * supplies one. DataRowToModel turns rows returned by the DAL into SOLLAZO_Config_Model objects,
 * and both GetModel overloads and DataTableToList share it. The multi-key Delete opens its own
 * connection and transaction and reuses the single-key transactional Delete for each key. The
 * static Guid fields and the allowed image extension list are shared values for other code to
 * read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

using Repair_Common;
using Repair_DAL;
using Repair_DBUtility;
using Repair_Model;

namespace Repair_BLL
{
    public class SOLLAZO_Config_BLL
	{
        /// <summary>
        /// Each instance creates its own DAL object, and every method below goes through it, so the
        /// class holds no other per-instance state.
        /// </summary>
        SOLLAZO_Config_DAL service = new SOLLAZO_Config_DAL();
        /// <summary>
        /// These Guid values are public static fields and are not readonly, so an assignment
        /// anywhere changes them for every later reader in the application.
        /// </summary>
        public static Guid BAO_XIU_XU_ZHI = new Guid("b7bd7df3-2cc7-4e3a-aea4-e4f8ce6b77f9");
        public static Guid PING_JIA_XU_ZHI = new Guid("7a698967-40df-4150-910b-b4766a21989d");
        public static Guid FU_ZHE_REN_XU_ZHI = new Guid("af45b9da-fe9e-4797-ba4a-150e19f8ef76");
        public static Guid ZHU_CE_XU_ZHI = new Guid("75dca741-5b07-4c93-b16a-f6752bfea733");
        public static Guid BANNER = new Guid("5bde9076-5414-4d48-8678-ccf3cb687526");//首页轮换图片
        public static Guid FOOTER_INFO = new Guid("53abeaca-fcbd-4e69-a54d-1616ce642e43");//网站最下方系统信息
        public static Guid RCODE = new Guid("d16ebbf1-ddb3-4a5e-b209-99b7e1409473");//二维码图片

        /// <summary>
        /// 允许上传的图片后缀
        /// </summary>
        public static ArrayList allowImgList = new ArrayList(
            new string[] { ".jpg", ".jpeg", ".gif", ".png", ".bmp" });

        #region 数据访问基础方法

        /// <summary>
        /// The SQL fragments reach the DAL unchanged, so where should refer to parameters supplied
        /// in param rather than embed values; count gets whatever the DAL writes to its out
        /// parameter.
        /// </summary>
        public DataTable Pageing(String column, String from, String where, String order, SqlParameter[] param,
                                 int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        public bool Add(SOLLAZO_Config_Model model)
        {
            return service.Add(model, null);
        }

        public bool Add(SOLLAZO_Config_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }

        public bool Update(SOLLAZO_Config_Model model)
        {
            return service.Update(model, null);
        }

        public bool Update(SOLLAZO_Config_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }


        /// <summary>
        /// Returns how many keys the DAL reported as deleted. A single key is deleted without a
        /// transaction and true/false becomes 1/0; several keys share one transaction; an empty
        /// array returns 0. Each key must be Guid text, or new Guid throws FormatException.
        /// Example: for keys a, b and c where b matches no row, the result is 2.
        /// </summary>
        public int Delete(params String[] keys)
        {
            if (keys.Length == 1)
            {
                return service.Delete(String.Format("{0}=@{0}", SOLLAZO_Config_Model._.cg_id), null,
                service.cg_idParam(new Guid(keys[0]))) ? 1 : 0;
            }
            else if (keys.Length > 1)
            {
                using (SqlConnection Conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    Conn.Open();
                    // A delete that returns false only lowers the count; it does not stop the loop
                    // or prevent the commit.
                    SqlTransaction Tran = Conn.BeginTransaction();
                    int result = 0;
                    foreach (String key in keys)
                        if (Delete(new Guid(key), Tran))
                            result += 1;
                    Tran.Commit();
                    return result;
                }
            }
            else return 0;
        }

        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(String.Format("{0}=@{0}", SOLLAZO_Config_Model._.cg_id), tran,
                service.cg_idParam(key));
        }

        public bool Delete(Guid key)
        {
            return service.Delete(String.Format("{0}=@{0}", SOLLAZO_Config_Model._.cg_id), null,
                service.cg_idParam(key));
        }

        public Boolean isExist(String columnName, Object value)
        {
            return service.isExist(String.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        public SOLLAZO_Config_Model GetModel(Guid key)
        {
            return DataRowToModel(service.GetModelData(key, null));
        }

        public SOLLAZO_Config_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// Returns null for a null row. Each of the six columns is copied only when it is not
        /// DBNull; otherwise its DBNull_ flag is set, so callers can tell a database null from a
        /// default value. Guid, int and DateTime columns are parsed from their ToString text, and
        /// every column must be present in the row.
        /// </summary>
        public SOLLAZO_Config_Model DataRowToModel(DataRow row)
        {

            if (row != null)
            {
                SOLLAZO_Config_Model model = new SOLLAZO_Config_Model();

                if (row["cg_id"] != Convert.DBNull)
                {
                    model.cg_id = new Guid(row["cg_id"].ToString());
                }
                else
                {
                    model.DBNull_cg_id = true;
                }

                if (row["cg_index"] != Convert.DBNull)
                {
                    model.cg_index = Int32.Parse(row["cg_index"].ToString());
                }
                else
                {
                    model.DBNull_cg_index = true;
                }

                if (row["cg_title"] != Convert.DBNull)
                {
                    model.cg_title = (String)row["cg_title"];
                }
                else
                {
                    model.DBNull_cg_title = true;
                }

                if (row["cg_content"] != Convert.DBNull)
                {
                    model.cg_content = (String)row["cg_content"];
                }
                else
                {
                    model.DBNull_cg_content = true;
                }

                if (row["cg_cdate"] != Convert.DBNull)
                {
                    model.cg_cdate = DateTime.Parse(row["cg_cdate"].ToString());
                }
                else
                {
                    model.DBNull_cg_cdate = true;
                }

                if (row["cg_udate"] != Convert.DBNull)
                {
                    model.cg_udate = DateTime.Parse(row["cg_udate"].ToString());
                }
                else
                {
                    model.DBNull_cg_udate = true;
                }

                return model;
            }
            else return null;
        }

        /// <summary>
        /// Always returns a list, with one model per row in table order and empty when dt has no
        /// rows; dt itself must not be null.
        /// </summary>
        public List<SOLLAZO_Config_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_Config_Model> models = new List<SOLLAZO_Config_Model>();

            if (dt.Rows.Count == 0)
            {
                return models;
            }
            foreach (DataRow dr in dt.Rows)
            {
                models.Add(DataRowToModel(dr));
            }
            return models;
        }
        #endregion

    }
}
