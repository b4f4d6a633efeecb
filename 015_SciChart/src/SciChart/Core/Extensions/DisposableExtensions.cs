/*
 * Lets callers dispose a possibly null reference without checking it first.
 */
using System;

namespace SciChart.Core.Extensions
{
    public static class DisposableExtensions
    {
        public static void SafeDispose(this IDisposable d)
        {
            if (d != null)
            {
                d.Dispose();
            }
        }
    }
}
