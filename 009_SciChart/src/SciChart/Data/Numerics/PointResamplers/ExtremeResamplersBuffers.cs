using SciChart.Charting2D.Interop;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Native index buffer shared by all uniform extreme resamplers. Use it only while holding
    /// SyncRoot.
    /// </summary>
    public static class ExtremeResamplersBuffers
    { 
        internal static readonly object SyncRoot = new object();

        /// <summary>
        /// The native libraries must be loaded before the first Vectori is created.
        /// </summary>
        static ExtremeResamplersBuffers()
        {
            SciChart.Data.Interop.Charting2DNativeDllsLoader.InitNativeLibs();
            NativeIndexVector = new Vectori();
        }

        public static Vectori NativeIndexVector { get; private set; }

        /// <summary>
        /// Replaces the buffer under the same lock used by Execute, so a resample in progress never
        /// sees it disposed.
        /// </summary>
        public static void ReleaseMemory()
        {
            lock (SyncRoot)
            {
                NativeIndexVector.Dispose();
                NativeIndexVector = new Vectori();
            }
        }
    }
}
