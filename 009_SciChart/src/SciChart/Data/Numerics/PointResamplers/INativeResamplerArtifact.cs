/*
 * A disposable holder with settable count and capacity that computes Y coordinates through a
 * calculator and reports its Y range.
 */
using System;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public interface INativeResamplerArtifact : IDisposable
    {
        int Count { get; set; }
        int Capacity { get; set; }
        void CalculateYCoordinates(Charting2D.Interop.CoordinateCalculator calculator);
        DoubleRange GetYRange();
    }
}
