// Stand-in for Jayrock.Json (Jayrock is served by no package registry): JsonObject with the members
// that the built pages call (Accumulate, ToString), and the namespaces that they name in `using`.
using System.Collections.Generic;
using System.Text;
using System.Web.Script.Serialization;

// A namespace only exists in an assembly when a type is in it.
namespace Jayrock.Json.Conversion { internal static class NamespaceMarker { } }
namespace Jayrock.JsonRpc { internal static class NamespaceMarker { } }

namespace Jayrock.Json
{
    /// <summary>
    /// A JSON object whose members keep their insertion order.
    /// </summary>
    public class JsonObject
    {
        private readonly List<KeyValuePair<string, object>> members = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// Adds a member.
        /// </summary>
        public void Accumulate(string name, object value)
        {
            members.Add(new KeyValuePair<string, object>(name, value));
        }

        /// <summary>
        /// Compact JSON text, members in insertion order.
        /// </summary>
        public override string ToString()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            StringBuilder sb = new StringBuilder("{");
            foreach (KeyValuePair<string, object> m in members)
            {
                if (sb.Length > 1) sb.Append(',');
                sb.Append(serializer.Serialize(m.Key)).Append(':').Append(serializer.Serialize(m.Value));
            }
            return sb.Append('}').ToString();
        }
    }
}
