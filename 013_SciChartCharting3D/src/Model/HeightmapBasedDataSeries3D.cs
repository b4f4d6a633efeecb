using SciChart.Charting3D.RenderableSeries;
using SciChart.Core.Framework;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Base class for 3D data series that are using heightmap as a data entry point.
    /// </summary>
    public abstract class HeightmapBasedDataSeries3D : DataSeries3D
    {
        #region Private members

        /// <summary>
        /// Both flags start set, so a new series builds its mesh and heightmap on first use.
        /// </summary>
        private HeightmapBasedDataSeries3DDirtyStates _dirtyState = HeightmapBasedDataSeries3DDirtyStates.Mesh | HeightmapBasedDataSeries3DDirtyStates.Heightmap;
        private bool _invalidateMeshOnSuspendUpdates = true;
        private bool _invalidateHeightmapOnSuspendUpdates = true;

        private double _heightScaleFactor = 1.0;

        internal double HeightScaleFactor
        {
            get { return _heightScaleFactor; }
            set
            {
                // Clamps to the range 0 to 1; each loop runs at most once, so 1.7 becomes 1.0 and
                // -0.2 becomes 0.0.
                while (value > 1.0)
                    value = 1.0;

                while (value < 0.0)
                    value = 0.0;

                _heightScaleFactor = value;
            }
        }
        #endregion

        #region Public Methods and Properties

        protected HeightmapBasedDataSeries3D()
        {
        }

        /// <summary>
        /// Invalidates the specified series.
        /// </summary>
        /// <remarks>
        /// Marks the state of the series as dirty, meaning it will be re-created by renderable series.
        /// </remarks>
        /// <seealso cref="SciChart.Charting3D.RenderableSeries.IRenderableSeries3D.OnSeriesDataChanged()"/>
        public override bool IsDirty
        {
            // Reads only the mesh flag, while setting it marks both mesh and heightmap.
            get { return (_dirtyState & HeightmapBasedDataSeries3DDirtyStates.Mesh) != 0; }
            set
            {
                IsMeshDirty = value;
                IsHeightmapDirty = value;
            }
        }

        public virtual bool IsMeshDirty
        {
            get { return (_dirtyState & HeightmapBasedDataSeries3DDirtyStates.Mesh) != 0; }
            set
            {
                bool old = (_dirtyState & HeightmapBasedDataSeries3DDirtyStates.Mesh) != 0;
                // The change hook fires only on a real transition, so setting an already dirty
                // flag raises nothing.
                if (old != value)
                {
                    if (value)
                        _dirtyState |= HeightmapBasedDataSeries3DDirtyStates.Mesh;
                    else
                        _dirtyState &= ~HeightmapBasedDataSeries3DDirtyStates.Mesh;
                    OnIsMeshDirtyChanged();
                }
            }
        }

        public virtual bool IsHeightmapDirty
        {
            get { return (_dirtyState & HeightmapBasedDataSeries3DDirtyStates.Heightmap) != 0; }
            set
            {
                bool old = (_dirtyState & HeightmapBasedDataSeries3DDirtyStates.Heightmap) != 0;
                if (old != value)
                {
                    if (value)
                        _dirtyState |= HeightmapBasedDataSeries3DDirtyStates.Heightmap;
                    else
                        _dirtyState &= ~HeightmapBasedDataSeries3DDirtyStates.Heightmap;
                    OnIsHeightmapDirtyChanged();
                }
            }
        }

        /// <summary>
        /// Creates new instance of suspender that will delay updating of subscribed entities until dispose is called.
        /// </summary>
        /// <param name="invalidateMesh">True if the mesh should be updated on suspender dispose, otherwise false</param>
        /// <param name="invalidateHeightmap">True if the heightmap should be updated on suspender dispose, otherwise false</param>
        /// <returns>New suspender that will delay updating of subscribed entities until dispose is called</returns>
        public IUpdateSuspender SuspendUpdates(bool invalidateMesh, bool invalidateHeightmap)
        {
            // The flags are held in fields only while the base creates the suspender through
            // CreateUpdateSuspender, which copies them.
            try
            {
                _invalidateMeshOnSuspendUpdates = invalidateMesh;
                _invalidateHeightmapOnSuspendUpdates = invalidateHeightmap;
                return SuspendUpdates();
            }
            finally
            {
                // Resetting in finally means a later parameterless SuspendUpdates call invalidates
                // both again, even if this call threw.
                _invalidateMeshOnSuspendUpdates = true;
                _invalidateHeightmapOnSuspendUpdates = true;
            }
        }

        protected override UpdateSuspender CreateUpdateSuspender(ISciChart3DSurface ps)
        {
            // Captures the current flags, so the suspender keeps the choices made when it was
            // created.
            return new MyUpdateSuspender(_invalidateMeshOnSuspendUpdates, _invalidateHeightmapOnSuspendUpdates, this, ps.SyncRoot);
        }

        protected override void MarkIsDirtyOnResumeUpdates(IUpdateSuspender suspender)
        {
            // Suspenders of other types fall back to the base behaviour.
            MyUpdateSuspender heightmapSuspender = suspender as MyUpdateSuspender;
            if (heightmapSuspender != null)
            {
                // On resume a flag is only set, so passing false keeps a flag that was already dirty.
                IsMeshDirty |= heightmapSuspender._invalidateMesh;
                IsHeightmapDirty |= heightmapSuspender._invalidateHeightmap;
            }
            else
                base.MarkIsDirtyOnResumeUpdates(suspender);
        }

        private class MyUpdateSuspender : UpdateSuspender
        {
            /// <summary>
            /// Read back in MarkIsDirtyOnResumeUpdates when the suspender is disposed.
            /// </summary>
            public readonly bool _invalidateMesh;
            public readonly bool _invalidateHeightmap;

            public MyUpdateSuspender(bool invalidateMesh, bool invalidateHeightmap, ISuspendable target, object tag) : base(target, tag)
            {
                _invalidateMesh = invalidateMesh;
                _invalidateHeightmap = invalidateHeightmap;
            }
        }

        /// <summary>
        /// Called only after the mesh flag has actually changed, with the new state already stored.
        /// </summary>
        protected virtual void OnIsMeshDirtyChanged()
        {
        }

        protected virtual void OnIsHeightmapDirtyChanged()
        {
        }
        #endregion
    }
}
