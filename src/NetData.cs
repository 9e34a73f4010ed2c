/*
 * Holds one serializable record that ties a process to a TCP row, together with a permission
 * verdict, access and update times, the last IP, a DNS name and two integer cloud values. Each
 * public property only reads or writes its private backing field, with no checks.
 */
using System;

namespace RansomGuard
{
    [Serializable]
    public class NetData
    {
        public enum NetPermision
        {
            Allowed = 0,
            Blocked = 1,
            /// <summary>
            /// The values are not consecutive, since Spyware is 16 rather than 2.
            /// </summary>
            Spyware = 16,
        }
        /// <summary>
        /// Unlike the other members, netId is a plain public field with no property.
        /// </summary>
        public int netId;

        private ProcessData prData1;
        private TcpRow tcpData1;
        private NetPermision netPermision1;
        
        private DateTime lastAccesstTime1;
        private DateTime lastUpdateTime1;
        private string lastAccessIp1;
        private string dns1;
        private int cloudLevel1;
        private int cloudInfo1;

        public ProcessData prData { get => prData1; set => prData1 = value; }
        public TcpRow tcpData { get => tcpData1; set => tcpData1 = value; }
        public NetPermision netPermision { get => netPermision1; set => netPermision1 = value; }
        public DateTime lastAccesstTime { get => lastAccesstTime1; set => lastAccesstTime1 = value; }
        public DateTime lastUpdateTime { get => lastUpdateTime1; set => lastUpdateTime1 = value; }
        public string lastAccessIp { get => lastAccessIp1; set => lastAccessIp1 = value; }
        public string dns { get => dns1; set => dns1 = value; }
        public int cloudLevel { get => cloudLevel1; set => cloudLevel1 = value; }
        public int cloudInfo { get => cloudInfo1; set => cloudInfo1 = value; }
    }
}
