using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace RansomGuard
{
    /// <summary>
    /// This PC's information, from what .NET gives on Windows and Mono alike (no WMI).
    /// </summary>
    public class PdInfo
    {
        /// <summary>
        /// MAC address of the first working non-loopback interface, e.g. "00:1A:2B:3C:4D:5E".
        /// </summary>
        public string mac = "";

        public PdInfo()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(
                n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);

            if (nic != null)
                mac = String.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// A hash of this PC's PcInfo, the same from run to run.
        /// </summary>
        public string GetComputerId()
        {
            PcInfo pcInfo = new PcInfo(Environment.MachineName, null, mac, Environment.OSVersion.Platform.ToString(),
                                       Environment.ProcessorCount.ToString(), null);
            string json = new JavaScriptSerializer().Serialize(pcInfo);

            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(json))).Replace("-", "");
            }
        }
    }
}
