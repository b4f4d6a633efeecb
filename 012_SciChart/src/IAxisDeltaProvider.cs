using SciChart.Charting.Model;

/// <summary>
/// A solver that works out the minor and major tick spacing of a visible range.
/// </summary>
internal interface IAxisDeltaProvider
{
    DoubleAxisDelta Delta { get; }

    void Recalculate();
}
