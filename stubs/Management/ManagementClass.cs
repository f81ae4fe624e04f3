// Stand-in for WMI (System.Management): Mono's System.Management throws NotImplementedException.
// Only what ClientFunction.GetMAC uses: new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances(),
// enumerating the ManagementObject items and reading mo["IPEnabled"], mo["MACAddress"], mo["IPAddress"].
// The answers come from this machine's real network interfaces (System.Net.NetworkInformation).
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementClass
    {
        public ManagementClass(string path) { }

        /// <summary>Win32_NetworkAdapterConfiguration: one item per network adapter (loopback excluded, as on Windows)</summary>
        public ManagementObjectCollection GetInstances()
        {
            var list = new ManagementObjectCollection();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                byte[] mac = ni.GetPhysicalAddress().GetAddressBytes();
                string[] ips = ni.GetIPProperties().UnicastAddresses
                    .OrderBy(a => a.Address.AddressFamily == AddressFamily.InterNetwork ? 0 : 1)
                    .Select(a => a.Address.ToString()).ToArray();
                var mo = new ManagementObject();
                mo.Properties["IPEnabled"] = ni.OperationalStatus == OperationalStatus.Up && ips.Length > 0 && mac.Length > 0;
                mo.Properties["MACAddress"] = mac.Length > 0 ? string.Join(":", mac.Select(b => b.ToString("X2"))) : null;
                mo.Properties["IPAddress"] = ips.Length > 0 ? ips : null;
                list.Add(mo);
            }
            return list;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return Properties[propertyName]; }
        }
    }
}
