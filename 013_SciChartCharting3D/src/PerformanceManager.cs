namespace SciChart.Charting3D
{
    /// <summary>
    /// Rendering settings of the process that the native engine is started with.
    /// </summary>
    public sealed class PerformanceManager
    {
        public static readonly PerformanceManager Instance = new PerformanceManager();

        private PerformanceManager()
        {
        }

        /// <summary>
        /// Whether the 3D surfaces draw at a frame rate of their own rather than WPF's.
        /// </summary>
        public bool UsesCustomFrameRate { get; private set; }

        public void InitializeCustomFrameRate(bool useCustomFrameRate)
        {
            UsesCustomFrameRate = useCustomFrameRate;
        }
    }
}
