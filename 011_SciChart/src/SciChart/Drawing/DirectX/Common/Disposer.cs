/*
 * Disposes an object, ignoring a null argument and swallowing any exception that Dispose throws,
 * so cleanup code can call it on each resource without guarding it and without stopping at the
 * first failure.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace SciChart.Drawing.DirectX.Common
{
    [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
    [Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\nThis has been replaced with our new in-house DirectX rendering engine.\nTo enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.", false)]
    public static class Disposer
    {
        public static void RemoveAndDispose<T>(T disposer) where T : class, IDisposable
        {
            if (disposer != null)
            {
                // An exception from Dispose never reaches the caller, so a failed disposal is
                // silent.
                try
                {
                    disposer.Dispose();
                }
                catch (Exception)
                {
                    // Do nothing
                }
            }
        }
    }
}
