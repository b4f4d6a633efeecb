/*
 * Exposes two read-only arrays of double offsets, one for X and one for Z, with none for Y.
 */
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Events;
using SciChart.Charting3D.Common.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Primitives;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Internal
{
    internal interface IOffsetsProvider
    {
        double[] XOffsets { get; }
        double[] ZOffsets { get; }
    }
}
