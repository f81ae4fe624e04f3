/*
 * Maps each ORDER BY column to a descending flag and renders the pairs as one comma-separated
 * list, with each change returning the same instance so calls chain.
 */
using System.Collections.Generic;
using System.Text;

namespace Repair_DBUtility
{
    /// <summary>
    /// SQL语句的Order by 信息
    /// </summary>
    public class SqlOrder
    {
        private Dictionary<string, bool> list = null;

        public SqlOrder()
        {
            list = new Dictionary<string, bool>();
        }
        public SqlOrder Add(string column, bool isDesc)
        {
            // Dictionary.Add throws ArgumentException if the column is already present; Update is
            // the way to change the direction of an existing column.
            list.Add(column, isDesc);
            return this;
        }

        public SqlOrder Remove(string column)
        {
            list.Remove(column);
            return this;
        }

        public SqlOrder Update(string column, bool isDesc)
        {
            // Unknown columns are ignored rather than added.
            if (list.ContainsKey(column))
            {
                list.Remove(column);
                list.Add(column, isDesc);
            }
            return this;
        }

        public string ToOrder()
        {
            StringBuilder sb = new StringBuilder();

            foreach (KeyValuePair<string, bool> o in list)
            {
                // Each entry renders as "column ASC" or "column Desc"; an empty map gives an empty
                // string.
                sb.Append(string.Format("{0} {1},", o.Key, o.Value ? "Desc" : "ASC"));
            }

            return sb.Length > 0 ? sb.Remove(sb.Length - 1, 1).ToString() : sb.ToString();
        }
    }
}
