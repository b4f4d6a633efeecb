/*
 * Returns the current object unless it is null or disposal is forced; otherwise it disposes the
 * old object and returns a freshly created one.
 */
using System;
using SciChart.Core.Extensions;

internal static class FallbackHelper
{
    internal static T GetOrCreate<T>(T current, bool forceDispose, Func<T> callNewObject)
    {
        if (!forceDispose)
        {
            if (current != null)
            {
                return current;
            }
        }

        (current as IDisposable).SafeDispose();

        return callNewObject();
    }
}
