/*
 * Global switch, off by default, plus a generic extension that finalizers can call; it returns at
 * once while the switch is off.
 */
using System.Collections.Concurrent;
using SciChart.Core.Utility;

namespace SciChart.Core.Helpers
{
    public static class FinalizerDebugHelper
    {
        public static bool DebugFinalizerMethods { get; set; } = false;

        public static void DebugFinalizer<T>(this T theObject)
        {
            if (!DebugFinalizerMethods)
                return;
        }
    }
}
