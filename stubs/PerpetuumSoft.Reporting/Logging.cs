// Stand-in for PerpetuumSoft.Framework.Logging (the report renderer's log), which can't be had here.
using System.Diagnostics;

namespace PerpetuumSoft.Framework.Logging
{
    /// <summary>The renderer's log: messages go to the process's trace listeners.</summary>
    public static class Logger
    {
        public static void WriteError(string message)
        {
            Trace.TraceError(message);
        }
    }
}
