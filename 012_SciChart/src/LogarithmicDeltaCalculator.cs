/*
 * Hands out one shared logarithmic calculator, base 10 by default. Its solver factory folds the
 * requested range onto positive magnitudes and picks one of two log solvers by UseLogTicks.
 */
using System;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("ReSharper", "InconsistentNaming")]
internal class LogarithmicDeltaCalculator : DeltaCalculatorBase
{
    private static DeltaCalculatorBase _instance;
    private double _logarithmicBase;
    private bool _useLogTicks;

    internal static DeltaCalculatorBase Instance
    {
        get { return _instance ?? (_instance = new LogarithmicDeltaCalculator()); }
    }

    /// <summary>
    /// Закрытый, используйте вместо него Instance
    /// </summary>
    protected LogarithmicDeltaCalculator()
    {
        LogarithmicBase = 10;
    }

    public double LogarithmicBase
    {
        get { return _logarithmicBase; }
        set { _logarithmicBase = value; }
    }

    public bool UseLogTicks
    {
        get { return _useLogTicks; }
        set { _useLogTicks = value; }
    }

    protected override IAxisDeltaProvider CreateSolver(double min, double max, int requestedTicks, uint exponentBase)
    {
        // Only magnitudes are passed on, so a range of -100 to 10 becomes 10 to 100 after the swap
        // below.
        min = Math.Abs(min);
        max = Math.Abs(max);
        if (min > max)
        {
            ValueSwapper.Swap(ref min, ref max);
        }

        // False builds a LogDeltaSolver; true builds a LogarithmicTickCalculator, which splits the
        // log range into equal major steps in log units.
        return UseLogTicks == false
        ? (IAxisDeltaProvider) new LogDeltaSolver(min, max, LogarithmicBase, requestedTicks, exponentBase)
        : (IAxisDeltaProvider) new LogarithmicTickCalculator(min, max, LogarithmicBase, requestedTicks, exponentBase);
    }
}
