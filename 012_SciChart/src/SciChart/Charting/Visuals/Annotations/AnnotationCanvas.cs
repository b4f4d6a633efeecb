namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// Enumeration to specify which canvas or panel to place your annotation  
    /// </summary>
    public enum AnnotationCanvas
    {
        /// <summary>
        /// Indicates to create the annotation on a canvas above <see cref="SciChartSurface.RenderableSeries"/>
        /// </summary>
        AboveChart,

        /// <summary>
        /// Indicates to create the annotation on a canvas below <see cref="SciChartSurface.RenderableSeries"/>
        /// </summary>
        BelowChart,

        /// <summary>
        /// Indicates to create the annotation on the y-axis annotation canvas
        /// </summary>
        YAxis,

        /// <summary>
        /// Indicates to create the annotation on the x-axis annotation canvas
        /// </summary>
        XAxis,

        /// <summary>
        /// Indicates to create the annotation on the modifier (transparent) annotation canvas
        /// so that it is readily visible
        /// </summary>
        ModifierSurface
    }
}
