/*
 * Wraps a sequence of TCP rows so it can be enumerated directly or through Rows, and both
 * enumerators forward to the stored sequence.
 */
using System.Collections;
using System.Collections.Generic;

namespace RansomGuard
{
    public class TcpTable : IEnumerable<TcpRow>
    {
        private IEnumerable<TcpRow> tcpRows;

        public TcpTable(IEnumerable<TcpRow> tcpRows)
        {
            // The sequence is kept by reference, so a lazy source runs again on each enumeration.
            this.tcpRows = tcpRows;
        }

        public IEnumerable<TcpRow> Rows
        {
            get { return tcpRows; }
        }

        public IEnumerator<TcpRow> GetEnumerator()
        {
            return tcpRows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return tcpRows.GetEnumerator();
        }
    }
}
