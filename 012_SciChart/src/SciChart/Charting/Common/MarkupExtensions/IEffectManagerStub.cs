/*
 * A single switch that turns drop shadow effects on or off.
 */
namespace SciChart.Charting.Common.MarkupExtensions
{
    public interface IEffectManagerStub
    {
        bool EnableDropShadows { get; set; }
    }
}
