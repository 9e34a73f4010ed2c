using System;
using System.Diagnostics;

namespace RansomGuard
{
    /// <summary>
    /// Writes a log line, tagged with its type, to the debug/trace output.
    /// </summary>
    public static class RgDebug
    {
        public enum DebugType
        {
            SafeCaseLog,
        }

        public static void WriteLine(DebugType type, string format, params object[] args)
        {
            Trace.WriteLine(String.Format(format, args), type.ToString());
        }
    }
}
