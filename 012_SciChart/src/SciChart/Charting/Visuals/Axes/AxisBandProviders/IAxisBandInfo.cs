/*
 * Describes an axis band as a range paired with a fill color.
 */
using System.Windows.Media;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.AxisBandProviders
{
    public interface IAxisBandInfo
    {
        IRange BandRange { get; }

        Color BandColor { get; }
    }

    /// <summary>
    /// The covariant generic form narrows BandRange to type T, hiding the non-generic property.
    /// </summary>
    public interface IAxisBandInfo<out T> : IAxisBandInfo where T : IRange
    {
        new T BandRange { get; }
    }
}
