/*
 * Builds and refreshes the native 3D mesh for a renderable series on each render pass, and answers
 * hit-test and vertex queries from the state cached at the last rebuild. UpdateScene drives the
 * work. It raises any pending engine-restart event, then turns the series into a point series
 * through Helper. When the cached mesh is out of date, it gets the data, lets the subclass build
 * meshes, positions the entity, clears the dirty flags and caches the axis state. Material and the
 * subclass entity update then run on every pass. Helper must be assigned through ChangeHelper
 * before UpdateScene or any query, because it is dereferenced without a null check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Model.ChartData;
using SciChart.Charting3D.Primitives;
using SciChart.Core.Extensions;
using SciChart.Drawing.Extensions;
using Vector3D = System.Windows.Media.Media3D.Vector3D;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Generic base that ties a series type, its helper's per-pass data type and a native entity
    /// type; subclasses supply mesh creation and per-pass entity updates.
    /// </summary>
    public abstract class BaseRenderableSeriesSceneEntity3D<TRenderableSeries, TPoint3DData, TSceneEntity> :
        BaseSceneEntity<TSceneEntity>, IBaseRenderableSeriesSceneEntity3D
        where TRenderableSeries : BaseRenderableSeries3D
        where TSceneEntity : BRATETORSceneEntity
    {
        protected readonly TRenderableSeries _renderableSeries;

        /// <summary>
        /// A single material instance, overwritten and re-sent to the native entity on every pass
        /// by UpdateMaterial.
        /// </summary>
        private readonly SELLAVEXMaterial _material = new SELLAVEXMaterial();
        /// <summary>
        /// Set by OnEngineRestart and cleared by UpdateScene after EngineRestarted is raised, so
        /// the event fires on the render thread's next pass.
        /// </summary>
        private bool _engineRestarted;

        /// <summary>
        /// Written only by CacheMeshValidState after a successful rebuild; until then it stays
        /// null, and the vertex and metadata queries return defaults.
        /// </summary>
        private IPointSeries3D _lastPointSeries;
        private ICoordinateCalculator<double> _lastXCalc;
        private ICoordinateCalculator<double> _lastYCalc;
        private ICoordinateCalculator<double> _lastZCalc;
        protected ISceneEntityHelper<TRenderableSeries, TPoint3DData> Helper;
        private double _lastYCalcVisibleMin;
        private double _lastYCalcVisibleMax;
        private double _lastXCalcVisibleMin;
        private double _lastXCalcVisibleMax;
        private double _lastZCalcVisibleMin;
        private double _lastZCalcVisibleMax;
        /// <summary>
        /// A visible bound must move by more than this to force a rebuild: a minimum going from 0
        /// to 0.0005 keeps the mesh, while 0 to 0.002 rebuilds it.
        /// </summary>
        private const double VisibleMinMaxTolerance = 0.001;
        private Vector3 _lastWorldDim;

        protected BaseRenderableSeriesSceneEntity3D(TRenderableSeries renderableSeries, TSceneEntity nativeEntity) : base(nativeEntity)
        {
            _renderableSeries = renderableSeries;
        }

        protected abstract void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, TPoint3DData data);

        public abstract void UpdateNativeEntity(IRenderPassInfo3D rpi, IPointSeries3D pointSeries);

        public override bool IsVisible
        {
            get => base.IsVisible;
            set
            {
                base.IsVisible = value;
                _nativeEntity?.SetVisible(value);
            }
        }

        public event EventHandler EngineRestarted;

        /// <summary>
        /// Returns the zero vector when nothing has been cached yet or the helper finds no data
        /// value for the hit.
        /// </summary>
        public Vector3D GetVertexAt(HitTestInfo3D hitTestInfo)
        {
            var vector = new Vector3D();
            if (_lastPointSeries != null)
            {
                var dataValue = Helper.GetXyzDataValue(hitTestInfo, _lastPointSeries);
                if (dataValue != null)
                {
                    vector = dataValue.Value;
                }
            }
            return vector;
        }

        public IPointMetadata3D GetMetadata(HitTestInfo3D hitTestInfo)
        {
            return _lastPointSeries != null ? Helper.GetMetadata(hitTestInfo, _lastPointSeries) : null;
        }

        /// <summary>
        /// Converts a data-space vertex to world coordinates using the calculators from the last
        /// rebuild. X and Z are shifted by half the surface's current world size so the scene is
        /// centred; Y is not shifted. For example, with world X of 300 and an X coordinate of 200,
        /// x is 200 - 150 = 50.
        /// </summary>
        public Vector3 GetVertexCoords(Vector3D vertex)
        {
            var vector = Vector3.Zero;
            if (_lastPointSeries != null)
            {
                if (_lastXCalc != null && _lastYCalc != null && _lastZCalc != null)
                {
                    var halfWorldX = _renderableSeries.GetParentSurface().WorldDimensions.X*0.5f;
                    var halfWorldZ = _renderableSeries.GetParentSurface().WorldDimensions.Z*0.5f;
                    var x = (float) _lastXCalc.GetCoordinate(vertex.X) - halfWorldX;
                    var y = (float) _lastYCalc.GetCoordinate(vertex.Y);
                    var z = (float) _lastZCalc.GetCoordinate(vertex.Z) - halfWorldZ;
                    vector = new Vector3(x, y, z);
                }
            }
            return vector;
        }

        public bool IsHitTestVisible
        {
            // Hit-test visibility is the native entity's selection-pass flag.
            get => _nativeEntity.IsSelectionPassEnabled();
            set => _nativeEntity.SetSelectionPassEnabled(value);
        }

        /// <summary>
        /// Selection is applied by the helper to the series' data, not to the native entity.
        /// </summary>
        public override void PerformSelection(bool isSelected, List<VertexId> vertexIds)
        {
            Helper.PerformSelection(_renderableSeries.DataSeries, isSelected, vertexIds);
        }

        public override void UpdateScene(IRenderPassInfo3D rpi)
        {
            // The flag is cleared only after handlers return, so a throwing handler leaves it set
            // for the next pass.
            if (_engineRestarted)
            {
                EngineRestarted?.Invoke(this, EventArgs.Empty);
                _engineRestarted = false;
            }

            // With no data series, the whole pass is skipped, including the material update.
            if(_renderableSeries.DataSeries == null) { return; }

            rpi.AssertNotNull(nameof(IRenderPassInfo3D));

            var pointSeries = Helper.ToPointSeries(_renderableSeries);

            // The finally block disposes the point series even when the assertion or mesh building
            // throws.
            try
            {

                pointSeries.AssertNotNull("ISceneEntityHelper<TRenderableSeries, TPoint3DData>.ToPointSeries returned null, expected a point series which contains the data for the render pass.");

                // Dirty flags are cleared and state cached only after meshes are built and
                // positioned; if building throws, the flags stay set and the next pass tries
                // again.
                if (!CheckMeshIsValid(rpi, pointSeries))
                {
                    Helper.GetPoints3DData(_renderableSeries, pointSeries, rpi, out TPoint3DData data);
                    CreateNativeMeshes(rpi, pointSeries, data);
                    UpdateNativeEntityPosition(rpi);
                    pointSeries.IsDirty = false;
                    IsDirty = false;
                    _renderableSeries.HasChanges = false;
                    CacheMeshValidState(rpi, pointSeries);
                }

                // These run every pass, so colour and opacity changes apply without rebuilding the
                // mesh.
                UpdateMaterial();
                UpdateNativeEntity(rpi, pointSeries);
            }
            finally
            {
                pointSeries?.Dispose();
            }
        }

        /// <summary>
        /// Returns false on any dirty flag, on any visible min or max moving beyond the tolerance
        /// on any axis, or on a change in world dimensions. The checks are ordered from cheapest to
        /// last, and the first failure returns.
        /// </summary>
        protected virtual bool CheckMeshIsValid(
            IRenderPassInfo3D rpi,
            IPointSeries3D points)
        {
            var hasChanges = IsDirty || points.IsDirty || rpi.HasChanges || _renderableSeries.HasChanges;
            if (hasChanges)
            {
                return false;
            }

            var xVisibleMinChanges = Math.Abs(_lastXCalcVisibleMin - rpi.XCalc.VisibleMin) > VisibleMinMaxTolerance;
            var xVisibleMaxChanges = Math.Abs(_lastXCalcVisibleMax - rpi.XCalc.VisibleMax) > VisibleMinMaxTolerance;
            if (xVisibleMinChanges || xVisibleMaxChanges)
            {
                return false;
            }

            var yVisibleMinChanges = Math.Abs(_lastYCalcVisibleMin - rpi.YCalc.VisibleMin) > VisibleMinMaxTolerance;
            var yVisibleMaxChanges = Math.Abs(_lastYCalcVisibleMax - rpi.YCalc.VisibleMax) > VisibleMinMaxTolerance;
            if (yVisibleMinChanges || yVisibleMaxChanges)
            {
                return false;
            }

            var zVisibleMinChanges = Math.Abs(_lastZCalcVisibleMin - rpi.ZCalc.VisibleMin) > VisibleMinMaxTolerance;
            var zVisibleMaxChanges = Math.Abs(_lastZCalcVisibleMax - rpi.ZCalc.VisibleMax) > VisibleMinMaxTolerance;
            if (zVisibleMinChanges || zVisibleMaxChanges)
            {
                return false;
            }

            return _lastWorldDim == rpi.WorldDimensions;
        }

        /// <summary>
        /// Keeps the calculators for later coordinate queries, and copies their visible bounds as
        /// plain values so the next CheckMeshIsValid compares against the numbers seen at this
        /// rebuild.
        /// </summary>
        protected virtual void CacheMeshValidState(IRenderPassInfo3D rpi, IPointSeries3D points)
        {
            _lastPointSeries = points;
            _lastXCalc = rpi.XCalc;
            _lastYCalc = rpi.YCalc;
            _lastZCalc = rpi.ZCalc;
            _lastXCalcVisibleMin = rpi.XCalc.VisibleMin;
            _lastXCalcVisibleMax = rpi.XCalc.VisibleMax;
            _lastYCalcVisibleMin = rpi.YCalc.VisibleMin;
            _lastYCalcVisibleMax = rpi.YCalc.VisibleMax;
            _lastZCalcVisibleMin = rpi.ZCalc.VisibleMin;
            _lastZCalcVisibleMax = rpi.ZCalc.VisibleMax;
            _lastWorldDim = rpi.WorldDimensions;
        }

        /// <summary>
        /// Swapping the helper does not mark the entity dirty; the existing mesh stays until
        /// another change forces a rebuild.
        /// </summary>
        public void ChangeHelper(ISceneEntityHelper<TRenderableSeries, TPoint3DData> sceneEntityHelper)
        {
            Helper = sceneEntityHelper;
        }

        [SuppressMessage("ReSharper", "ConvertToUsingDeclaration", Justification = "using declaration is kind a bit long line with another `using` declaration and `if` statement")]
        protected virtual void UpdateNativeEntityPosition(IRenderPassInfo3D rpi)
        {
            // Vector3 is disposable here and is disposed once the position has been sent.
            using (var vector = new Vector3())
            {
                switch (_nativeEntity.GetKind())
                {
                    // Base entities are centred on the midpoint of each data range. For example,
                    // an X range of 10 to 30 gives 20, which XCalc then converts to a world
                    // coordinate. The minX and maxX variables are reused for the Y and Z ranges.
                    case eBRATETORSceneEntityKind.EK_BaseEntity3D:
                        var xRange = _renderableSeries.DataSeries.XRange;
                        var minX = xRange.Min.ToDouble();
                        var maxX = xRange.Max.ToDouble();
                        vector.X = (float) rpi.XCalc.GetCoordinate((minX + (maxX - minX)/2.0));

                        var yRange = _renderableSeries.DataSeries.YRange;
                        minX = yRange.Min.ToDouble();
                        maxX = yRange.Max.ToDouble();
                        vector.Y = (float) rpi.YCalc.GetCoordinate((minX + (maxX - minX)/2.0));

                        var zRange = _renderableSeries.DataSeries.ZRange;
                        minX = zRange.Min.ToDouble();
                        maxX = zRange.Max.ToDouble();
                        vector.Z = (float) rpi.ZCalc.GetCoordinate((minX + (maxX - minX)/2.0));
                        break;

                    // Every other entity kind sits at the origin.
                    default:
                        vector.Assign(0.0F, 0.0F, 0.0F);
                        break;
                }

                _nativeEntity.SetPosition(vector);
            }
        }

        [SuppressMessage("ReSharper", "InvertIf")]
        private void UpdateMaterial()
        {
            // Alpha is first set to 255, then the diffuse alpha is replaced by Opacity, while the
            // specular alpha stays at 255.
            _material.m_vDiffuseColor.AssignRGB(_renderableSeries.DiffuseColor.R, _renderableSeries.DiffuseColor.G,
                _renderableSeries.DiffuseColor.B, 255);
            _material.m_vSpecularColor.AssignRGB(_renderableSeries.SpecularColor.R,
                _renderableSeries.SpecularColor.G, _renderableSeries.SpecularColor.B, 255);
            _material.m_vSpecularPowerBumpiness.x = _renderableSeries.Shininess;
            _material.m_vDiffuseColor.a = (float)_renderableSeries.Opacity;
            // Each specular channel is scaled by SpecularStrength after assignment, so 0.5 halves
            // the highlight and 0 removes it.
            _material.m_vSpecularColor.r *= _renderableSeries.SpecularStrength;
            _material.m_vSpecularColor.g *= _renderableSeries.SpecularStrength;
            _material.m_vSpecularColor.b *= _renderableSeries.SpecularStrength;
            _nativeEntity.SetMaterial(_material);
        }

        public virtual HitTestInfo3D HitTest(Point screenPoint)
        {
            // The helper receives this entity so it can identify the hit against the native scene.
            return Helper.HitTest(screenPoint, this);
        }

        public virtual SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo)
        {
            // Method groups are passed so the helper can look up the vertex, world coordinates and
            // metadata only for the hit it resolves.
            return Helper.ToSeriesInfo(hitTestInfo, _renderableSeries, EntityId, GetVertexAt, GetVertexCoords,
                GetMetadata);
        }

        public override void OnEngineRestart()
        {
            base.OnEngineRestart();
            // Only the flag is set here; listeners are notified on the next UpdateScene.
            _engineRestarted = true;
        }

        /// <summary>
        /// A null brush gives a null texture; the default size renders a 1×1024 vertical strip.
        /// </summary>
        protected Texture2D GetTexture(System.Windows.Media.Brush brush, int width = 1, int height = 1024)
        {
            Texture2D texture = null;
            if (brush != null)
            {
                texture = Texture2D.FromWriteableBitmap(GetBitmap(brush, width, height));
            }

            return texture;
        }

        protected System.Windows.Media.Imaging.WriteableBitmap GetBitmap(System.Windows.Media.Brush brush, int width = 1, int height = 1024)
        {
            System.Windows.Media.Imaging.WriteableBitmap outputBitmap = null;
            if (brush != null)
            {
                // The clone keeps the gradient adjustments below from changing the caller's brush.
                var cloneBrush = brush.Clone();
                if (cloneBrush is System.Windows.Media.LinearGradientBrush gradientBrush)
                {
                    // The gradient runs top to bottom down the centre column, over the full height
                    // in either mapping mode.
                    gradientBrush.StartPoint = new Point(0.5, 0);
                    gradientBrush.EndPoint = gradientBrush.MappingMode == System.Windows.Media.BrushMappingMode.Absolute ? new Point(0.5, height) : new Point(0.5, 1);
                }

                var rect = new System.Windows.Shapes.Rectangle
                {
                    Width = width,
                    Height = height,
                    Fill = cloneBrush
                };
                // The brush is rasterised by rendering a rectangle of the requested size into a
                // bitmap.
                outputBitmap = rect.RenderToBitmap();
            }

            return outputBitmap;
        }

        /// <summary>
        /// The row width is CountX for grid series, or the number of X values for XYZ series. Any
        /// other series type throws, and so does a query made before any rebuild, because both
        /// casts then yield null.
        /// </summary>
        public HeightMapIndex GetHeightMapIndex(int vertexId)
        {
            var gridPointSeries3D = _lastPointSeries as IGridPointSeries3D;
            int countXY;
            if (gridPointSeries3D != null)
            {
                countXY = gridPointSeries3D.CountX;
            }
            else
            {
                var xyzPointSeries3D = _lastPointSeries as IXyzPointSeries3D;
                if (xyzPointSeries3D == null)
                {
                    throw new NotSupportedException("Currently only '" + typeof(IGridPointSeries3D).AssemblyQualifiedName + "' point series type is supported");
                }
                countXY = xyzPointSeries3D.XValues.Count;
            }
            return new HeightMapIndex(vertexId, countXY);
        }
    }
}
