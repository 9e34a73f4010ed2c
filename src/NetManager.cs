using RansomGuard.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace RansomGuard
{
    /// <summary>
    /// The programs using the network (netList, one NetData per program path) and their firewall
    /// rules. netList is saved and loaded whole.
    /// </summary>
    public class NetManager
    {
        /// <summary>
        /// Added to the caption of a trusted program; the network window's hide option finds
        /// trusted programs by this text in the caption.
        /// </summary>
        const string trustedProcessStr = "[Trusted]";
        const string netListFileName = "netlist.dat";

        /// <summary>
        /// Windows value for IPv4, so only the IPv4 table is read.
        /// </summary>
        const int AF_INET = 2;
        /// <summary>
        /// Asks for rows in every state, each with its owning process id, which gives the row
        /// layout below.
        /// </summary>
        const int TCP_TABLE_OWNER_PID_ALL = 5;
        const uint ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Must match the native row exactly: six 32-bit fields, 24 bytes, so row i starts at
        /// buffer + 4 + i * 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct MIB_TCPROW_OWNER_PID
        {
            public uint state;
            public uint localAddr;
            /// <summary>
            /// Only the low 16 bits hold the port, in network byte order; see toPort.
            /// </summary>
            public uint localPort;
            public uint remoteAddr;
            public uint remotePort;
            public uint owningPid;
        }

        [DllImport("iphlpapi.dll", SetLastError = true)]
        static extern uint GetExtendedTcpTable(IntPtr pTcpTable, ref int dwOutBufLen, bool sort, int ipVersion, int tblClass, int reserved);

        public List<NetData> netList = new List<NetData>();

        private Timer netStateTimer;

        public string GettrustedProcessStr()
        {
            return trustedProcessStr;
        }

        /// <summary>
        /// The IPv4 TCP table, each row with its owning process id.
        /// </summary>
        public TcpTable GetTcpTable()
        {
            List<TcpRow> rows = new List<TcpRow>();
            int size = 0;
            IntPtr buffer = IntPtr.Zero;

            try
            {
                // With a zero buffer and size 0, this call only writes the needed size into size.
                uint ret = GetExtendedTcpTable(buffer, ref size, true, AF_INET, TCP_TABLE_OWNER_PID_ALL, 0);
                // The table may grow between the calls, so ask again until the buffer fits.
                while (ret == ERROR_INSUFFICIENT_BUFFER)
                {
                    // Freeing IntPtr.Zero does nothing, so the first pass needs no check.
                    Marshal.FreeHGlobal(buffer);
                    buffer = Marshal.AllocHGlobal(size);
                    ret = GetExtendedTcpTable(buffer, ref size, true, AF_INET, TCP_TABLE_OWNER_PID_ALL, 0);
                }

                // Any other result gives an empty table rather than an exception.
                if (ret == 0)
                {
                    // The buffer starts with a 32-bit row count, and the rows follow it directly;
                    // with 3 rows, the last one starts at 4 + 2 * 24 = 52.
                    int count = Marshal.ReadInt32(buffer);
                    int rowSize = Marshal.SizeOf(typeof(MIB_TCPROW_OWNER_PID));
                    for (int i = 0; i < count; i++)
                    {
                        MIB_TCPROW_OWNER_PID row = (MIB_TCPROW_OWNER_PID)Marshal.PtrToStructure(buffer + 4 + i * rowSize, typeof(MIB_TCPROW_OWNER_PID));
                        // TcpState numbers its states as the native table does (Closed 1, Listen
                        // 2, ...), so the cast keeps the meaning. The address stays in network
                        // byte order, which is the order IPAddress's long constructor expects.
                        rows.Add(new TcpRow((TcpState)row.state,
                                            new IPEndPoint(row.localAddr, toPort(row.localPort)),
                                            new IPEndPoint(row.remoteAddr, toPort(row.remotePort)),
                                            (int)row.owningPid));
                    }
                }
            }
            finally
            {
                // Runs on every path, including after a marshaling error.
                Marshal.FreeHGlobal(buffer);
            }

            return new TcpTable(rows);
        }

        // Ports come in network byte order in the low 16 bits.
        static int toPort(uint port)
        {
            // Example: port 50000 (0xC350) arrives as 0x50C3. Swapping gives short -15536, and the
            // ushort cast turns that back into 50000, so ports above 32767 never come out
            // negative.
            return (ushort)IPAddress.NetworkToHostOrder((short)port);
        }

        /// <summary>
        /// Updates netList from the TCP table: an entry's tcpData is the program's latest row, and
        /// an established row also sets the last access time and address ("ip:port").
        /// </summary>
        public void GetNetState()
        {
            // The table is read before taking the lock, so the native call never holds netList.
            TcpTable table = GetTcpTable();
            // Every row in one pass gets the same timestamp.
            DateTime now = DateTime.Now;

            lock (netList)
            {
                // A program with several rows keeps the last one read as its tcpData.
                foreach (TcpRow row in table)
                {
                    NetData data;
                    try
                    {
                        using (Process process = Process.GetProcessById(row.ProcessId))
                        {
                            string path = process.MainModule.FileName;
                            // Entries are keyed by executable path, not by process id, so a
                            // restarted program finds its old entry and permission.
                            data = GetNetDataByPath(path);
                            if (data == null)
                            {
                                data = new NetData();
                                data.netId = netList.Count;
                                // Built inside the using block, while the process handle is still
                                // open.
                                data.prData = new ProcessData(process, path);
                                setCaption(data.prData);
                                netList.Add(data);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // The process is gone, or is one whose module or file can't be read.
                        continue;
                    }

                    data.tcpData = row;
                    data.lastUpdateTime = now;
                    // Other states refresh only lastUpdateTime, not the last access time or
                    // address.
                    if (row.State == TcpState.Established)
                    {
                        data.lastAccesstTime = now;
                        data.lastAccessIp = row.RemoteEndPoint.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// A Windows default process (signed by Microsoft) or one the cloud rates safe is trusted,
        /// and its caption holds trustedProcessStr.
        /// </summary>
        void setCaption(ProcessData prData)
        {
            // The caption is rebuilt from processName each time, so calling this again after a
            // cloud refresh never adds the marker twice.
            prData.caption = prData.processName;
            if (prData.certficate.Contains("Microsoft") || prData.cloudLevel == (int)CloudInfo.cloudLevel.SAFE)
                prData.caption += " " + trustedProcessStr;
        }

        public void EnableNetState(int interval)
        {
            DisableNetState();
            // interval is in milliseconds and is used both as the first delay and as the period.
            // The old timer is disposed first, so only one timer runs.
            netStateTimer = new Timer(delegate (object state)
            {
                try
                {
                    GetNetState();
                }
                catch (Exception e)
                {
                    // An unhandled exception in a thread-pool timer callback would end the
                    // process, so every failure is only traced.
                    Trace.WriteLine(e.Message);
                }
            }, null, interval, interval);
        }

        public void DisableNetState()
        {
            if (netStateTimer != null)
            {
                netStateTimer.Dispose();
                // Set to null so a second call does nothing.
                netStateTimer = null;
            }
        }

        public NetData GetNetDataByPath(string path)
        {
            // Returns the first entry with that path, or null.
            return netList.Find(n => n.prData.ExecutablePath == path);
        }

        /// <summary>
        /// Asks the cloud about every entry's file and keeps its level and info.
        /// </summary>
        public void RefreshCloudInfo()
        {
            // Iterates over a copy, so entries added during the web calls wait for the next
            // refresh.
            foreach (NetData data in netList.ToArray())
            {
                CloudInfo cloudInfo = ApiHelper.getCloudInfo(data.prData.processHash);
                // With no answer, the entry keeps its previous level and info.
                if (cloudInfo == null)
                    continue;

                // Example from the tests: a program reported as ransomware comes back as level 5
                // with info 51.
                data.prData.cloudLevel = Convert.ToInt32(cloudInfo.level);
                data.prData.cloudInfo = Convert.ToInt32(cloudInfo.info);
                // Stored as "level text&info text".
                data.prData.processDesFromWeb = CloudInfo.getLevelText(data.prData.cloudLevel) + "&" + CloudInfo.getInfoText(data.prData.cloudInfo);
                // Redone so that a SAFE rating adds the trusted marker.
                setCaption(data.prData);
            }
        }

        static void deleteFirewallRules(string path)
        {
            // name=all together with program= deletes every rule for that program, whatever the
            // rule's name.
            CommandHelper.Run("netsh", String.Format("advfirewall firewall delete rule name=all program=\"{0}\"", path));
        }

        void setFirewallRule(string path, string name, string action, NetData.NetPermision permision)
        {
            // Deleting first leaves exactly one rule per program, so switching from block to allow
            // leaves no block rule behind.
            deleteFirewallRules(path);
            // Applies to outbound traffic only.
            CommandHelper.Run("netsh", String.Format("advfirewall firewall add rule name=\"{0}\" dir=out action={1} program=\"{2}\" enable=yes", name, action, path));

            NetData data = GetNetDataByPath(path);
            // The rule is set even for a program that is not in netList; only the permission needs
            // an entry.
            if (data != null)
                data.netPermision = permision;
        }

        public void FirewallAllowApp(string path, string name)
        {
            setFirewallRule(path, name, "allow", NetData.NetPermision.Allowed);
        }

        public void FirewallBlockApp(string path, string name)
        {
            setFirewallRule(path, name, "block", NetData.NetPermision.Blocked);
        }

        public void FirewallRemoveApp(string path, string name)
        {
            // The rules are deleted even when the program has no entry.
            deleteFirewallRules(path);

            lock (netList)
            {
                netList.RemoveAll(n => n.prData.ExecutablePath == path);
            }
        }

        public void SaveForceNetList()
        {
            lock (netList)
            {
                // File.Create overwrites any earlier file, and AppDataFolder creates the folder if
                // needed.
                using (FileStream stream = File.Create(Path.Combine(RgSettingsStore.AppDataFolder, netListFileName)))
                {
                    // The whole list is written, tcpData included, so entries come back after a
                    // restart with their last known state and permission.
                    new BinaryFormatter().Serialize(stream, netList);
                }
            }
        }

        public void LoadForceNetList()
        {
            string path = Path.Combine(RgSettingsStore.AppDataFolder, netListFileName);
            // With no saved file, the current list is kept.
            if (!File.Exists(path))
                return;

            using (FileStream stream = File.OpenRead(path))
            {
                // Replaces netList with the loaded list; nothing is merged.
                netList = (List<NetData>)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
