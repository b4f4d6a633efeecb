/*
 * A mutable value with public x, y and Length fields, returned by the IScanline span getters.
 */
using System.Windows;
using SciChart.Core.Extensions;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal struct ScanlineSpan
    {
        public int x;
        public int y;
        public int Length;
    }
}
