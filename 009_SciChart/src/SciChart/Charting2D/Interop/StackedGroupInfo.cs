namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// The stacked column processor's view of one point of a stacked series: how many series
    /// stack at it and where the series stands among them.
    /// </summary>
    public struct StackedGroupInfo
    {
        public int Count;

        public int Index;
    }
}
