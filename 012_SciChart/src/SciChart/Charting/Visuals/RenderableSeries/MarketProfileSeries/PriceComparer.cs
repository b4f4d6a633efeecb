using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting.Visuals.RenderableSeries.MarketProfileSeries
{
    /// <summary>
    /// The arithmetic of price levels (doubles), used to find the price bin nearest a price.
    /// </summary>
    internal sealed class PriceComparer : IMath<double>
    {
        /// <summary>
        /// This instance is static, so every PriceComparer shares it.
        /// </summary>
        private static readonly IMath<double> DoubleMath = GenericMathExt<double>.Math;

        public double MinValue { get { return DoubleMath.MinValue; } }

        public double MaxValue { get { return DoubleMath.MaxValue; } }

        public double ZeroValue { get { return DoubleMath.ZeroValue; } }

        public double Max(double a, double b) { return DoubleMath.Max(a, b); }

        public double Min(double a, double b) { return DoubleMath.Min(a, b); }

        public double MinGreaterThan(double floor, double a, double b) { return DoubleMath.MinGreaterThan(floor, a, b); }

        public bool IsNaN(double value) { return DoubleMath.IsNaN(value); }

        public double Subtract(double a, double b) { return DoubleMath.Subtract(a, b); }

        public double Abs(double a) { return DoubleMath.Abs(a); }

        public double ToDouble(double value) { return value; }

        public double Mult(double lhs, double rhs) { return DoubleMath.Mult(lhs, rhs); }

        public double Div(double lhs, double rhs) { return DoubleMath.Div(lhs, rhs); }

        public double Add(double lhs, double rhs) { return DoubleMath.Add(lhs, rhs); }

        /// <summary>
        /// The ref argument goes straight through, so any change the shared math makes to it
        /// reaches the caller's variable.
        /// </summary>
        public double Inc(ref double value) { return DoubleMath.Inc(ref value); }

        public double Dec(ref double value) { return DoubleMath.Dec(ref value); }

        public double FromDouble(double dValue) { return dValue; }
    }
}
