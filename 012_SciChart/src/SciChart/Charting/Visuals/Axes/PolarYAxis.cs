namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// The radial axis of a polar chart: its visible range runs from the centre outwards.
    /// </summary>
    public class PolarYAxis : NumericAxis
    {
        public PolarYAxis()
        {
            DefaultStyleKey = typeof(PolarYAxis);
        }

        public override bool IsPolarAxis
        {
            get { return true; }
        }
    }
}
