namespace SciChart.Charting3D.Model
{
    using System;

    using SciChart.Charting3D.Model.DataSeries;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;
    
    /// <summary>
    /// Holds native resources, so it is disposable.
    /// </summary>
    public interface IPointSeries3D : IHitTestable3D, IDisposable
    {
        /// <summary>
        /// Lock target for readers and writers of the point data.
        /// </summary>
        object SyncRoot { get; }
        
        /// <summary>
        /// Gets or Sets whether the <see cref="IPointSeries3D"/> is dirty
        /// </summary>
        bool IsDirty { get; set; }
    }
}
