using System;
using System.Net;
using System.Net.NetworkInformation;

namespace RansomGuard
{
    /// <summary>
    /// One row of the TCP table, with the id of the process that owns it.
    /// </summary>
    [Serializable]
    public class TcpRow
    {
        /// <summary>
        /// BinaryFormatter stores these fields by name inside netlist.dat, so renaming one stops an
        /// existing file from loading.
        /// </summary>
        private TcpState state;
        private IPEndPoint localEndPoint;
        private IPEndPoint remoteEndPoint;
        private int processId;

        public TcpRow(TcpState state, IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, int processId)
        {
            this.state = state;
            this.localEndPoint = localEndPoint;
            this.remoteEndPoint = remoteEndPoint;
            this.processId = processId;
        }

        public TcpState State { get { return state; } }
        public IPEndPoint LocalEndPoint { get { return localEndPoint; } }
        public IPEndPoint RemoteEndPoint { get { return remoteEndPoint; } }
        public int ProcessId { get { return processId; } }
    }
}
