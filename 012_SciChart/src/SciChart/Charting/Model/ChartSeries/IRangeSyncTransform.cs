namespace SciChart.Charting.Model.ChartSeries
{
    using SciChart.Data.Model;

    public interface IRangeSyncTransform
    {
        /// <summary>
        /// Maps an axis range into the group range; FromGroupRange maps back.
        /// </summary>
        IRange ToGroupRange(IRange axisRange);

        IRange FromGroupRange(IRange groupRange);
    }
}
