/*
 * Describes moving one parallel axis from a source index and label to a target index and label.
 */
namespace SciChart.Charting.ChartModifiers
{
    public interface IParallelAxisReorderInfo
    {
        int SourceIndex { get; set; }

        string SourceLabel { get; set; }

        int TargetIndex { get; set; }

        string TargetLabel { get; set; }

        bool IsReorderAllowed { get; }

        bool IsSourceAxis { get; }
    }
}
