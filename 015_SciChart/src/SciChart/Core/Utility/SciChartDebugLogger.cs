/*
 * One shared instance writes lines to the debug output; Debug.WriteLine is conditional on DEBUG,
 * so these calls are dropped when this assembly is built without it.
 */
using System.Diagnostics;

namespace SciChart.Core.Utility
{
    /// <summary>
    /// Writes diagnostic lines to the debug output.
    /// </summary>
    public class SciChartDebugLogger
    {
        public static readonly SciChartDebugLogger Instance = new SciChartDebugLogger();

        public void WriteLine(string format, params object[] args)
        {
            if (format != null)
            {
                // Without arguments the format is written as is, so its braces need no escaping.
                Debug.WriteLine(args == null || args.Length == 0 ? format : string.Format(format, args));
            }
        }
    }
}
