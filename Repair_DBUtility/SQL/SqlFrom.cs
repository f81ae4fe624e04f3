/*
 * Builds a FROM clause from a main table and an ordered list of joins. Each join method stores a
 * SqlFromItem tagged 0, 1 or 2 for inner, left outer or right join, and returns the same instance
 * so calls chain. ToFrom then wraps the accumulated text once per join, in the order the joins
 * were added.
 */
using System.Collections.Generic;

namespace Repair_DBUtility
{
    /// <summary>
    /// SQL语句的From信息
    /// </summary>
    public class SqlFrom
    {
        private List<SqlFromItem> list = null;
        /// <summary>
        /// The table the clause starts from; each join's own mainTable only feeds its ON condition.
        /// </summary>
        private string mainTable = string.Empty;

        public SqlFrom(string mainTable)
        {
            list = new List<SqlFromItem>();
            this.mainTable = mainTable;
        }

        /// <summary>
        /// Overloads without an alias reuse the joined table name as its alias, so the text reads
        /// "B as B".
        /// </summary>
        public SqlFrom InnerJoin(string mainTable, string forignTable, string Mainkey, string foreignKey)
        {
            list.Add(new SqlFromItem(mainTable, forignTable, Mainkey, foreignKey, 0));
            return this;
        }
        public SqlFrom InnerJoin(string mainTable, string forignTable, string asForignTable, string Mainkey, string foreignKey)
        {
            list.Add(new SqlFromItem(mainTable, forignTable, asForignTable, Mainkey, foreignKey, 0));
            return this;
        }

        public SqlFrom LeftOutJoin(string mainTable, string forignTable, string Mainkey, string foreignKey)
        {
            list.Add(new SqlFromItem(mainTable, forignTable, Mainkey, foreignKey, 1));
            return this;
        }
        public SqlFrom LeftOutJoin(string mainTable, string forignTable, string asForignTable, string Mainkey, string foreignKey)
        {
            list.Add(new SqlFromItem(mainTable, forignTable, asForignTable, Mainkey, foreignKey, 1));
            return this;
        }

        public SqlFrom RightOutJoin(string mainTable, string forignTable, string Mainkey, string foreignKey)
        {
            list.Add(new SqlFromItem(mainTable, forignTable, Mainkey, foreignKey, 2));
            return this;
        }

        public SqlFrom RightOutJoin(string mainTable, string forignTable, string asForignTable, string Mainkey, string foreignKey)
        {
            list.Add(new SqlFromItem(mainTable, forignTable, asForignTable, Mainkey, foreignKey, 2));
            return this;
        }

        public string ToFrom()
        {
            string resultFrom = mainTable;
            string tableEnd = string.Empty;
            string tableFront = string.Empty;
            // Each pass places the previous text in front of the new join. With A joined to B and
            // then C, the result is, apart from spacing, "( A INNER JOIN B as B ON A.k = B.f INNER
            // JOIN C as C ON … )".
            foreach (SqlFromItem o in list)
            {
                // A type other than 0, 1 or 2 adds no join text.
                switch (o.type)
                {
                    case 0:
                        resultFrom = string.Format(" {0}  INNER JOIN {1} as {6} ON {2}.{3} = {6}.{4} {5}",
                            resultFrom, o.forignTable, o.mainTable, o.mainKey, o.foreignKey, tableEnd, o.asForignTable);
                        break;
                    case 1:
                        resultFrom = string.Format(" {0} LEFT OUTER JOIN {1} as {6} ON {2}.{3} = {6}.{4} {5}",
                            resultFrom, o.forignTable, o.mainTable, o.mainKey, o.foreignKey, tableEnd, o.asForignTable);
                        break;
                    case 2:
                        resultFrom = string.Format(" {0} RIGHT JOIN {1} as {6} ON {2}.{3} = {6}.{4} {5}",
                            resultFrom, o.forignTable, o.mainTable, o.mainKey, o.foreignKey, tableEnd, o.asForignTable);
                        break;
                }
                // From the second join on, every join appends a closing bracket and adds one
                // opening bracket in front, so n joins yield n − 1 of each. The first join adds
                // none because tableEnd is still empty.
                if (tableEnd != string.Empty)
                {
                    tableFront += "(";
                }
                tableEnd = ")";
            }
            // With no joins the result is just a space followed by the main table name.
            return string.Format("{0} {1}", tableFront, resultFrom);
        }
    }
}
