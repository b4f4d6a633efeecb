namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Defines the partition method used for <see cref="O:FreeSurfacePointSeries.Partition"/>, which enables control of the
    /// vertical or 'Y' positions of each cell in the <see cref="ColorMapRenderableSeries3D"/>, <see cref="SurfaceMeshRenderableSeries3D"/> and
    /// <see cref="FlyingSurfaceSeries"/>
    /// </summary>
    public enum GridPartitionMethod
    {
        /// <summary>
        /// The default position behaviour.
        /// </summary>
        Default,

        /// <summary>
        /// Determines the largest cell height or 'Y' offset possible, while maintaining the space between the lowest 'Y' cell and highest 'X' cell
        /// no more than the <see cref="O:ISceneDescriptor.AxisCube"/> dimensions.
        /// <para/>
        /// The <see cref="O:ISceneDescriptor.AxisCube"/> dimensions can be altered by the <see cref="O:SciChart3DSurface.AxisCubeDimensions"/>
        /// </summary>
        MaxHeightDifference,

        /// <summary>
        /// Determines the smallest cell height or 'Y' offset possible, while maintaining the space between the lowest 'Y' cell and highest 'X' cell
        /// no less than the <see cref="O:ISceneDescriptor.AxisCube"/> dimensions.
        /// <para/>
        /// The <see cref="O:ISceneDescriptor.AxisCube"/> dimensions can be altered by the <see cref="O:SciChart3DSurface.AxisCubeDimensions"/>
        /// </summary>
        MinHeightDifference,

        /// <summary>
        /// Balances the height between each cell in the <see cref="ColorMapRenderableSeries3D"/>, <see cref="SurfaceMeshRenderableSeries3D"/> and
        /// <see cref="FlyingSurfaceSeries"/>.
        /// </summary>
        Balanced
    }
}
