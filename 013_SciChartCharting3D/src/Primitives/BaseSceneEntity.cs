/*
 * Wraps a native scene entity in a managed tree node: the constructor keeps the native object,
 * hands it to the inherited AddChildEntityInternal, and watches Children so added items are
 * attached (id provider, parent, viewport, then world) and removed items are detached. Update and
 * Render forward to the overridable UpdateScene and RenderScene with the data stored by
 * SetRenderPassData, and only while IsVisible. Entity ids come from an IEntityIdProvider pushed
 * down the tree and map engine selection hits back to entities. Dispose tears down children first,
 * releases the id, then unlinks and disposes the native entity.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using SciChart.Core.Extensions;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.PointMarkers;
using SciChart.Charting3D.Visuals.Primitives;
using SciChart.Core.Framework;

namespace SciChart.Charting3D.Primitives
{
    /// <summary>
    /// Represents a C# wrapper to scene entity created on the C++ side
    /// </summary>
    /// <typeparam name="T">Type of native scene entity</typeparam>
    public class BaseSceneEntity<T> : BRATETORSceneEntity, IBaseSceneEntity where T : BRATETORSceneEntity
    {
        private NativeEntitySafe<T> _entitySafe;
        private SceneEntityCollection _children;
        /// <summary>
        /// Defaults to true; setting RequiresSelectionId to false forces EntityId to uint.MaxValue.
        /// </summary>
        private bool _requiresSelection = true;
	    /// <summary>
	    /// Null until SetRenderPassData is called; passed unchanged to UpdateScene and RenderScene.
	    /// </summary>
	    private IRenderPassInfo3D _renderPassData;
		private IEntityIdProvider _idProvider;
	    private bool _isDirty;
	    private uint _entityId;

        static BaseSceneEntity()
        {
            // Runs once per closed generic type before its first use, so the native libraries are
            // prepared before any wrapper creates native objects.
            BRATETORDllLoader.InitNativeLibs();
        }

        public virtual bool IsVisible { get; set; } = true;

        /// <summary>
        /// Initializes scene entity
        /// </summary>
        /// <param name="nativeEntity">Native entity reference</param>
        protected BaseSceneEntity(T nativeEntity)
        {
	        _entitySafe = new NativeEntitySafe<T>(nativeEntity);
            _children = new SceneEntityCollection(_entitySafe.GetEntity());
            // Subscribed before anything is added, so every child added later goes through
            // AttachChild.
            _children.CollectionChanged += OnChildEntitiesCollectionChanged;
            // The id is cached here; the EntityId setter writes both the cache and the native
            // entity so they stay in step.
            _entityId = _entitySafe.GetEntity().GetEntityId();
            _nativeEntity = _entitySafe.GetEntity();
            AddChildEntityInternal(_entitySafe.GetEntity());
        }

        public IViewport3D Viewport3D { get; set; }
        public IBaseSceneEntity Parent { get; set; }
        public SceneEntityCollection Children
        {
            get { return _children; }
        }

		public uint EntityId
		{
			get { return _entityId; }
			set 
			{ 
				_entityId = value; 
				_entitySafe.GetEntity().SetEntityId(value);
			}
		}

	    protected T _nativeEntity;

	    public bool IsDisposed { get; private set; }
        public bool IsFinalized { get; private set; }

		public virtual bool RequiresSelectionId 
		{
		    get { return _requiresSelection; }
		    set
		    {
		        _requiresSelection = value;
		        if (!_requiresSelection)
		        {
		            // uint.MaxValue is nonzero, so a later SetEntityIdProvider will not replace it
		            // with a provider id.
		            EntityId = uint.MaxValue;
		        }
		    }
		}

		public IEntityIdProvider EntityIdProvider
		{
			get { return _idProvider; }
			set
			{
                // The walk covers this entity and every descendant; a descendant's own setter
                // walks its subtree again, so deeper nodes may receive the same provider more than
                // once, which only requests a new id while their EntityId is 0.
                VisitEntities(x =>
                {
                    if (x == this)
                    {
                        SetEntityIdProvider(value);
                    }
                    else
                    {
                        x.EntityIdProvider = value;
                    }
                });
			}
		}

	    public sealed override void Update(float fDeltaTime)
	    {
		    // A hidden entity skips both its own UpdateScene and the base update.
		    if (IsVisible)
		    {
				Update();

				base.Update(fDeltaTime);
            }
	    }

	    public IRootSceneEntity RootSceneEntity
	    {
			get { return GetRoot(); }
	    }

	    public bool IsDirty 
	    { 
			get { return _isDirty; } 
			set { _isDirty = value; }
	    }

	    public void Update()
		{
			// The visibility check is repeated because this public overload can be called
			// directly, not only from Update(float).
			if (IsVisible)
			{
				UpdateScene(_renderPassData);
			}
        }

	    public virtual void UpdateScene(IRenderPassInfo3D rpi)
	    {
		    
	    }

		public sealed override void Render()
		{
			// RenderScene runs before base.Render; a hidden entity renders nothing.
			if (IsVisible)
			{
				RenderScene(_renderPassData);

				base.Render();
			}
		}

	    public override bool RequiresUpTransform()
	    {
			return true;
	    }

	    public override void OnEngineRestart()
	    {
			// Flags the entity so derived code can rebuild native resources after an engine
			// restart; nothing here clears the flag.
			IsDirty = true;

			base.OnEngineRestart();
	    }

		public virtual void RenderScene(IRenderPassInfo3D rpi)
	    {
		    
	    }

	    public IImmediateMeshContext BeginMesh(SELLAVEXRenderMode renderMode)
	    {
			// Each Begin method returns a new builder and keeps no reference to it on the entity.
			return new ImmediateMeshContext(renderMode);
        }

	    public IImmediateLitMeshContext BeginLitMesh(SELLAVEXRenderMode renderMode)
	    {
		    return new ImmediateLitMeshContext(renderMode);
	    }

	    public ILinesMesh BeginLines(float strokeThickness, bool isAntialiased = false)
	    {
		    return new LinesMesh(strokeThickness, false, isAntialiased);
	    }

	    public ILinesMesh BeginLineStrips(float strokeThickness, bool isAntialiased = false)
	    {
			// The second LinesMesh argument is true here for connected strips and false in
			// BeginLines for separate segments.
			return new LinesMesh(strokeThickness, true, isAntialiased);
		}

	    public IPointsMesh BeginPoints(float pointSize, BasePointMarker3D pointMarker)
	    {
		    if (pointMarker == null)
		    {
			    throw new ArgumentNullException("pointMarker");
		    }

		    // The marker type picks the mesh class; Pixel ignores both pointSize and the marker,
		    // and any other type throws.
		    switch (pointMarker.MarkerType)
		    {
				case MarkerType.InstancedMesh: return new PointsInstancesMesh(pointSize, pointMarker);
                case MarkerType.TexturedQuad: return new PointsMesh(pointSize, pointMarker);
				case MarkerType.Pixel:  return new PointsPixelsMesh();
                default: throw new InvalidOperationException("No IPointsMesh type for pointmarker " + pointMarker?.GetType());
			}
	    }

	    public ISolidMesh BeginSolidMesh(bool isTriandleStripes)
	    {
		    return new SolidMesh(isTriandleStripes);
	    }

	    public void SetRenderPassData(IRenderPassInfo3D e)
	    {
		    _renderPassData = e;
	    }

	    /// <summary>
	    /// Searches direct children only, not deeper descendants, and returns the first assignable
	    /// to T0, or default(T0) when none matches.
	    /// </summary>
	    public T0 GetEntity<T0>() where T0 : IBaseSceneEntity
	    {
		    var enumerator = _children.GetEnumerator();
		    try
		    {
			    while (enumerator.MoveNext())
			    {
				    var entity = enumerator.Current;
				    if (entity is T0) return (T0) entity;
			    }
		    }
		    finally
		    {
			    if (enumerator != null) enumerator.Dispose();
		    }

		    return default(T0);
	    }

        public virtual void PerformSelection(bool isSelected, List<VertexId> vertexIds)
        {
        }

	    public override eBRATETORSceneEntityKind GetKind()
	    {
		    return base.GetKind();
	    }

	    protected override void Dispose(bool disposing)
		{
			// The IsDisposed guard makes repeated Dispose calls no-ops.
			if (!IsDisposed)
			{
				if (disposing)
				{
					if (_children != null)
					{
						// Children are disposed before the handler is removed and the collection
						// itself disposed.
						_children.ForEachDo(c => c.SafeDispose());
						_children.CollectionChanged -= OnChildEntitiesCollectionChanged;
						_children.Dispose();
						_children = null;
					}

					if (EntityIdProvider != null)
					{
						EntityIdProvider.ReleaseEntityId(EntityId);
					}

					if (_entitySafe != null)
					{
						// The native entity is unlinked only while it is still alive, then the
						// holder is disposed.
						if (_entitySafe.IsAlive())
						{
							RemoveChildEntityInternal(_entitySafe.GetEntity());
						}

						_entitySafe.SafeDispose();
						_entitySafe = null;
					}

					_nativeEntity = null;
				}

				base.Dispose(disposing);

				// True only when reached with disposing false, where the managed cleanup above was
				// skipped.
				IsFinalized = !disposing;
				IsDisposed = true;
			}
		}

	    /// <summary>
	    /// Walks to the root and asks its viewport's parent surface to invalidate; does nothing if
	    /// any link in that chain is null.
	    /// </summary>
	    public virtual void InvalidateScene()
	    {
		    var rse = RootSceneEntity;
		    if (rse != null && rse.Viewport3D != null)
		    {
				if (rse.Viewport3D.ParentSurface != null)
				{
				    rse.Viewport3D.ParentSurface.InvalidateElement();
				}
		    }
	    }

	    public virtual void OnAttached()
	    {
			// A null parent or one that is not a BRATETORSceneEntity leaves the world unset.
			var parentEntity = Parent as BRATETORSceneEntity;
		    if (parentEntity != null)
		    {
			    var world = parentEntity.GetWorld();
			    SetWorld(world);
			    _entitySafe.GetEntity().SetWorld(world);
		    }
	    }

	    public virtual void OnDetached()
	    {
			SetWorld(null);
			_entitySafe.GetEntity().SetWorld(null);
        }

	    protected virtual void AttachChild(IBaseSceneEntity entity)
	    {
		    // Provider, parent and viewport are set before OnAttached, which reads Parent to copy
		    // the world.
		    entity.EntityIdProvider = this.EntityIdProvider;
		    entity.Parent = this;
			entity.Viewport3D = this.Viewport3D;

			entity.OnAttached();
	    }

	    protected virtual void DetachChild(IBaseSceneEntity entity)
	    {
		    // OldItems entries are cast with as, so a null here is skipped.
		    if (entity == null)
		    {
			    return;
		    }

		    entity.OnDetached();
		    entity.Parent = null;
		    entity.Viewport3D = null;
	    }

	    public void GetSelectionId(Point mousePoint, out uint entityId, out uint vertexId)
	    {
		    // Coordinates are rounded to the nearest pixel, e.g. (10.6, 3.4) becomes (11, 3).
		    var x = (uint) Math.Round(mousePoint.X);
		    var y = (uint) Math.Round(mousePoint.Y);

		    var selection = BrateZaEngine3D.GetSelectionInfo(x, y);

		    if (selection.m_pEntity != null)
		    {
				vertexId = selection.m_uiSelectionIndex;
				entityId = selection.m_pEntity.GetEntityId();
				return;
            }

		    // No entity under the point yields 0 for both ids.
		    entityId = 0;
		    vertexId = 0;
	    }

	    public void GetSelectionId(Point mousePoint, out uint entityId, out HeightMapIndex heightMapIndex)
	    {
		    var x = (uint) Math.Round(mousePoint.X);
		    var y = (uint) Math.Round(mousePoint.Y);

		    var selection = BrateZaEngine3D.GetSelectionInfo(x, y);

		    ushort xIndex = 0, yIndex = 0;

		    if (selection.m_pEntity != null)
		    {
			    // Height-map indices are narrowed to ushort, and the J index goes into ZIndex.
			    xIndex = (ushort) selection.m_uiHeightMapIndexI;
			    yIndex = (ushort) selection.m_uiHeightMapIndexJ;
			    entityId = selection.m_pEntity.GetEntityId();
		    }
		    else
		    {
			    entityId = 0;
		    }

		    heightMapIndex = new HeightMapIndex { XIndex = xIndex, ZIndex = yIndex };
		}

		public virtual void VisitEntities(Action<IBaseSceneEntity> operation)
		{
			// Pre-order depth-first: the operation sees this entity before any of its children.
			operation(this);

			var enumerator = _children.GetEnumerator();
            try
			{
				while (enumerator.MoveNext())
				{
 				   enumerator.Current.VisitEntities(operation);
				}
			}
			finally
			{
				if (enumerator != null) enumerator.Dispose();
			}
        }

		protected virtual void OnChildEntitiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Reset clears the native children here; items in NewItems and OldItems are still
			// attached or detached below.
			if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				ClearChildEntitiesInternal();
			}

			if (e.NewItems != null)
			{
				for (int i = 0; i < e.NewItems.Count; ++i)
				{
					if (e.NewItems[i] != null)
					{
						AttachChild((e.NewItems[i] as IBaseSceneEntity));
					}
				}
			}

			if (e.OldItems != null)
			{
				for (int i = 0; i < e.OldItems.Count; ++i)
				{
					DetachChild(e.OldItems[i] as IBaseSceneEntity);
				}
			}
		}

		/// <summary>
		/// Returns this entity if it is a root, otherwise the nearest root ancestor, or null when
		/// no ancestor is a root.
		/// </summary>
		private IRootSceneEntity GetRoot()
		{
			var root = this as IRootSceneEntity;
			if (root != null)
			{
				return root;
			}

			var parent = this.Parent;

			while (parent != null)
			{
				var rs = parent as IRootSceneEntity;
				if (rs != null)
				{
					return rs;
				}

				parent = parent.Parent;
			}

			return null;
		}

	    private void SetEntityIdProvider(IEntityIdProvider eip)
	    {
		    _idProvider = eip;
			// An id is requested only when none is held, so a provider set again, or an entity
			// marked uint.MaxValue, takes no new id.
			if (EntityId == 0 && _idProvider != null)
			{
				EntityId = _idProvider.GetEntityId();
            }
	    }
    }
}
