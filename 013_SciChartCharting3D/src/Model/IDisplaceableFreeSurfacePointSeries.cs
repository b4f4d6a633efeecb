namespace SciChart.Charting3D.Model
{
    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Charting3D.Model.DataSeries;
    using SciChart.Charting3D.Visuals;
    using SciChart.Charting3D.Visuals.Object;
    using SciChart.Charting3D.Visuals.RenderableSeries;

    /// <summary>
    /// Represents a sampled Free surface point series with displacement values
    /// </summary>
    public interface IDisplaceableFreeSurfacePointSeries : IFreeSurfacePointSeries3D
    {
        /// <summary>
        /// Allows access to a double displacement value at the specified UV zero-base index.
        /// See <see cref="IFreeSurfacePointSeries3D.UCount"/> and <see cref="IFreeSurfacePointSeries3D.VCount"/> for the size.
        /// </summary>
        double this[int uIndex, int vIndex]
        {
            // Read only: displacement values are sampled, not edited, through this view.
            get;
        }        

        /// <summary>
        /// Tells whether displacement along the chosen axes is absolute or relative.
        /// </summary>
        bool IsAxesPropagationAbsolute { get; }

        /// <summary>
        /// Flags value; more than one axis can be displaced at once.
        /// </summary>
        DisplacementAxis3D DisplacementAxes { get; }
    }

}
