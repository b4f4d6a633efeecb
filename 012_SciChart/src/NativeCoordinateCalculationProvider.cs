using SciChart.Charting2D.Interop;

/// <summary>
/// Stand-in for the native engine's factory of coordinate calculators, which the GPU drawing path
/// hands to the engine. The engine is absent: there is no native calculator to make, so every
/// method gives none, and drawing uses the managed calculators.
/// </summary>
internal class NativeCoordinateCalculationProvider
{
    public static NativeCoordinateCalculationProvider Create()
    {
        return new NativeCoordinateCalculationProvider();
    }

    public CoordinateCalculator NewCoordinateCalculator(eAxisType axisType, double length, double min, double max, double minDiff, double maxDiff, double viewportOffset, double coordinatesOffset)
    {
        return null;
    }

    public CoordinateCalculator NewIndexCalculator(eAxisType axisType, double length, double min, double max, double minDiff, double maxDiff, double viewportOffset, double coordinatesOffset)
    {
        return null;
    }

    public CoordinateCalculator GetContinuousInstance(eAxisType axisType, double length, double min, double max, double minDiff, double maxDiff, double viewportOffset, double coordinatesOffset)
    {
        return null;
    }

    public CoordinateCalculator GetContinuousDoubleInstance(eAxisType axisType, double length, double min, double max, double minDiff, double maxDiff, double viewportOffset, double coordinatesOffset)
    {
        return null;
    }

    public CoordinateCalculator ToNativeUniformCoordinateCalculator(eAxisType axisType, double length, double min, double max, double start, double step, double viewportOffset, double coordinatesOffset)
    {
        return null;
    }

    public CoordinateCalculator ToNativeUniformCoordinateCalculatorInverted(eAxisType axisType, double length, double min, double max, double start, double step, double viewportOffset, double coordinatesOffset)
    {
        return null;
    }
}
