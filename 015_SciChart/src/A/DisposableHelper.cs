/*
 * Reuses an existing object, or replaces it when it is null or a rebuild is forced; the old value
 * is disposed through SafeDispose before the factory builds the new one.
 */
using SciChart.Core.Extensions;
using System;

namespace A
{
    internal static class DisposableHelper
    {
        internal static T Recreate<T>(T existing, bool force, Func<T> factory)
        {
            if (!force)
            {
                if (existing != null)
                {
                    return existing;
                }
            }
            DisposableExtensions.SafeDispose(existing as IDisposable);
            return factory();
        }
    }
}
