/*
 * Works out contour levels for a uniform contour series: user Z limits clamped to the data's
 * range, a major step and a minor step.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;

internal static class ContourStepExtensions
{
    public static ContourZRange ComputeContourRange(this FastUniformContourRenderableSeries series)
    {
        // This direct cast throws if the data series is not an IArrayHeatmapDataSeries.
        var heatmapSeries = (IArrayHeatmapDataSeries)series.DataSeries;

        var ziMin = heatmapSeries.ZMinDouble;
        var ziMax = heatmapSeries.ZMaxDouble;

        double zMin = series.ZMin.IsDefined() ? series.ZMin : ziMin;
        double zMax = series.ZMax.IsDefined() ? series.ZMax : ziMax;
        // User limits cannot widen the data's range, e.g. ZMin -5 with data minimum 0 gives 0.
        zMin = Math.Max(zMin, ziMin);
        zMax = Math.Min(zMax, ziMax);

        // Without a set positive step, the range is split into 15 majors, e.g. 0 to 30 gives 2.
        var zStep = series.ZStep.IsDefined() && series.ZStep > 0 ? series.ZStep : Math.Abs(zMax - zMin) / 15;
        // Minors split each major into MinorsPerMajor+1 parts, e.g. step 2 with 3 minors gives
        // 0.5.
        var zStepMinor = series.MinorsPerMajor > 0 ? zStep / (series.MinorsPerMajor + 1) : zStep;

        return new ContourZRange() { ZMin = zMin, ZMax = zMax, ZStepSize = zStep, MaxZStep = zStepMinor };
    }
}
