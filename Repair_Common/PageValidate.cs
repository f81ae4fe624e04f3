/*
 * Cleans one text input for display: it trims it, cuts it to a maximum length and replaces quote
 * and angle-bracket characters.
 */
using System.Text;

namespace Repair_Common
{
    /// <summary>
    /// 页面输入校验
    /// </summary>
    public class PageValidate
    {
        /// <summary>
        /// 去掉首尾空白、截取到最大长度，并转义危险字符
        /// </summary>
        /// <param name="inputString">输入字符串</param>
        /// <param name="maxLength">最大长度</param>
        public static string InputText(string inputString, int maxLength)
        {
            StringBuilder retVal = new StringBuilder();
            // Null or empty input returns string.Empty.
            if (!string.IsNullOrEmpty(inputString))
            {
                inputString = inputString.Trim();
                // The cut happens before escaping, so the result can exceed maxLength. With
                // maxLength 3, "a<b" becomes "a&lt;b", which is six characters.
                if (inputString.Length > maxLength)
                {
                    inputString = inputString.Substring(0, maxLength);
                }
                foreach (char c in inputString)
                {
                    switch (c)
                    {
                        case '"': retVal.Append("&quot;"); break;
                        case '<': retVal.Append("&lt;"); break;
                        case '>': retVal.Append("&gt;"); break;
                        // A single quote becomes a space, not an entity.
                        case '\'': retVal.Append(' '); break;
                        default: retVal.Append(c); break;
                    }
                }
            }
            return retVal.ToString();
        }
    }
}
