namespace SciChart.Core.Framework
{
    /// <summary>
    /// An element whose laid-out size bounds hit tests.
    /// </summary>
    public interface IHitTestable
    {
        double ActualWidth { get; }

        double ActualHeight { get; }
    }
}
