using SciChart.Charting.Model.DataSeries;

/// <summary>
/// Represents the data-distribution calculator for data series with double X-values and sbyte Y-values. <para/> The underlying 
/// data are updated so that data-series can obtain information about the distribution of the X-values.
/// </summary>
internal sealed partial class DoubleSByteDistributionCalculator : BaseDataDistributionCalculator<double, sbyte>
{
    // The tolerance in the evenly-distributed-calculator.
    // Notes: 
    //     - If the result differs from the evenly-distributed value by more than it, the data are 
    // no longer considered evenly distributed;
    //     - Should not be set to 0 because theoretically, even if the data are distributed evenly,
    // e.g. with the X-step 0.1 every time, due to roundoff errors while calculating the difference between the values,
    // it may happen that instead of 0.1, 0.10000001 is obtained, and then the data would be considered NOT evenly distributed,
    // what is wrong.
    private const double SpacingTolerance = 0.000125;

    // When set, the special values are recalculated on append and insert in the same way as on update
    private readonly bool _useLinQ; 

    /// <summary>
    /// Last X step accepted as even; it starts at 1 and scales the tolerance, so a step of 2
    /// allows a deviation of 0.00025.
    /// </summary>
    private double _xSpacing = 1.0d; 

    /// <summary>
    /// An empty series counts as sorted and evenly spaced, and MinXSpacing stays at double.MaxValue
    /// until a real gap is seen.
    /// </summary>
    public DoubleSByteDistributionCalculator(bool useLinQ)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _useLinQ = useLinQ;
    }

    /// <summary>
    /// These wrappers expose the base class flags under shorter names; setting them writes the base
    /// flag directly.
    /// </summary>
    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// X values are already doubles, so no conversion is applied.
    /// </summary>
    private static double GetX(double xValue)
    {
        return xValue;
    }
}
