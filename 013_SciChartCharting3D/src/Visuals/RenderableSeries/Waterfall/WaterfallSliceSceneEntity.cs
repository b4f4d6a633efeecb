/*
 * Draws a grid series as a waterfall. For each Z row it builds a native slice that holds the row's
 * points as pairs of X coordinate and height, places the slice at the row's Z coordinate and adds
 * it as a child of the native waterfall entity. The slices are also kept in a list, so each
 * rebuild and Dispose can detach and dispose them first. A picked vertex maps back to its grid
 * cell through the native entity.
 */
namespace SciChart.Charting3D.Visuals.RenderableSeries.Waterfall
{
    using System.Collections.Generic;

    using SciChart.Charting3D.Extensions;
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;
    using SciChart.Core.Extensions;

    /// <summary>
    /// Draws a grid series as slices through the native waterfall entity: each Z row of the grid
    /// is one slice, a line over the row's X coordinates at the heights of its cells, in the
    /// series stroke.
    /// </summary>
    public abstract class WaterfallSliceSceneEntity<TRenderableSeries> : BaseRenderableSeriesSceneEntity3D<TRenderableSeries, HeightmapData, BRATETORWaterfallSceneEntity>
        where TRenderableSeries : BaseRenderableSeries3D
    {
        private readonly List<BRATETORWaterfallSlice> _slices = new List<BRATETORWaterfallSlice>();

        protected WaterfallSliceSceneEntity(TRenderableSeries renderableSeries) : base(renderableSeries, new BRATETORWaterfallSceneEntity())
        {
        }

        protected abstract float SliceStrokeThickness { get; }

        /// <summary>
        /// The cell of the grid that a picked vertex of a slice stands for.
        /// </summary>
        public HeightMapIndex GetDataGridIndex(uint vertexId)
        {
            // The slice is the Z row and the point within it is the X column, so slice 2, point 5
            // is the cell at XIndex 5, ZIndex 2.
            _nativeEntity.ConvertVertexIdToSliceIndexAndPointIndex(vertexId, out var sliceIndex, out var pointIndex);
            return new HeightMapIndex { XIndex = pointIndex, ZIndex = sliceIndex };
        }

        public override void UpdateNativeEntity(IRenderPassInfo3D rpi, IPointSeries3D pointSeries)
        {
        }

        protected override void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, HeightmapData data)
        {
            // Without clearing first, every rebuild would add a full new set of slices on top of
            // the old ones.
            ClearSlices();

            var points = (IGridPointSeries3D)pointSeries;
            var stroke = _renderableSeries.Stroke.ToArgb();
            _nativeEntity.SetStrokeProps(SliceStrokeThickness, stroke);
            for (var z = 0; z < data.CountZ; z++)
            {
                var xyPositions = new sIMVector2[data.CountX];
                for (var x = 0; x < data.CountX; x++)
                {
                    xyPositions[x].U = (float)rpi.XCalc.GetCoordinate(points.GetX(x));
                    // Heights are row-major: with CountX 4, row z=2 and x=1 read HeightCoords[9].
                    xyPositions[x].V = data.HeightCoords[z * data.CountX + x];
                }

                var slice = new BRATETORWaterfallSlice(SliceStrokeThickness);
                slice.SetSliceData(xyPositions, (float)rpi.ZCalc.GetCoordinate(points.GetZ(z)), data.CountX);
                slice.SetStroke(stroke);
                _nativeEntity.AddChildEntityInternal(slice);
                _slices.Add(slice);
            }

            _nativeEntity.InvalidateMeshes();
        }

        protected override void Dispose(bool disposing)
        {
            // ClearSlices works through the native entity, so it runs only while that entity still
            // exists, and before base.Dispose.
            if (_nativeEntity != null)
            {
                ClearSlices();
            }

            base.Dispose(disposing);
        }

        private void ClearSlices()
        {
            foreach (var slice in _slices)
            {
                _nativeEntity.RemoveChildEntityInternal(slice);
                slice.SafeDispose();
            }

            _slices.Clear();
        }
    }
}
