/*
 * A level pairs a line value with the value of the next line.
 */
namespace SciChart.Charting.DrawingTools.TradingAnnotations.Models
{
    public interface IFibLevel
    {
        double LineLevel { get; set; }
        double NextLineLevel { get; set; }
    }
}
