namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// A tick provider that also works out the axis' MajorDelta and MinorDelta, as an index
    /// axis' provider does in data points.
    /// </summary>
    public interface IAxisDeltaCalculator
    {
        void CalculateDelta(IAxisCore axis);
    }
}
