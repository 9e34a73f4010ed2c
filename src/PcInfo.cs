using System.Management;
using System.Security.Cryptography;
using System.Web.Script.Serialization;

namespace RansomGuard
{
    /// <summary>
    /// Plain data holder whose properties remain settable after construction.
    /// </summary>
    class PcInfo
    {
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string MacAddr { get; set; }
        public string OsVersion { get; set; }
        public string Cpu { get; set; }
        public string ComputerId { get; set; }

        /// <summary>
        /// Stores each argument unchecked, so null or empty values reach the properties as given.
        /// </summary>
        public PcInfo(string mo, string mf, string ma, string ov, string cpu, string cpId)
        {
            Model = mo;
            Manufacturer = mf;
            MacAddr = ma;
            OsVersion = ov;
            Cpu = cpu;
            ComputerId = cpId;
        }
    }
}
