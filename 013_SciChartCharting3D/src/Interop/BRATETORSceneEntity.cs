/*
 * Wraps a native scene entity so managed code can use it and subclass it. Every public instance
 * method first checks that the native handle is non-zero, then calls an exported native entry
 * point and rethrows any error that native code left pending. When a managed subclass is
 * constructed, the public constructor registers a delegate for each virtual member the subclass
 * overrides. Native code that calls such a member is then routed through a private
 * SwigDirectorMethod bridge into the managed override. Every wrapper built around a pointer
 * returned from native code, or passed in by it, is created with cMemoryOwn false.
 */
namespace SciChart.Charting3D.Interop {
    
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Two native pointers are involved. The base class receives the pointer after the native
    /// upcast, while swigCPtr keeps the pointer as given. Every instance call in this class goes
    /// through swigCPtr.
    /// </summary>
    public class BRATETORSceneEntity : SELLAVEXSceneEntity {
        /// <summary>
        /// Within this file the internal constructor runs with true only from the public
        /// constructor. GetChildInternal uses it with false to wrap a pointer returned by native
        /// code. This path never calls SwigDirectorConnect, so such wrappers have no delegates
        /// registered.
        /// </summary>
        internal BRATETORSceneEntity(global::System.IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
            // Assigned after the base constructor has run, so this field holds the pointer exactly
            // as passed in, not the upcast one. HandleRef also keeps this wrapper reachable while
            // each P/Invoke that receives it is running.
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// Used when an entity is passed to native code as an argument, as AddChildEntityInternal
        /// and RemoveChildEntityInternal do.
        /// </summary>
        internal static HandleRef getCPtr(BRATETORSceneEntity obj) {
            // A null entity becomes a HandleRef around IntPtr.Zero. Passing null as a child
            // therefore sends a zero pointer to native code instead of throwing here.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
          // This liveness check opens every public instance method. A zero handle on a wrapper
          // that owns its native object throws ObjectDisposedException, and on a non-owning
          // wrapper it throws NullReferenceException. In both cases no native call is made.
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // If the runtime type overrides GetObjectType, the explicit entry point is called
          // instead of the virtual one. An override that calls base.GetObjectType then reaches the
          // native implementation rather than being dispatched back through the director into
          // itself, which would repeat without end. Without an override, the ordinary virtual
          // entry point is used.
          IntPtr cPtr = (SwigDerivedClassHasMethod("GetObjectType", swigMethodTypes1) ? BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetObjectTypeSwigExplicitBRATETORSceneEntity(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetObjectType(swigCPtr));
          // A zero pointer gives null. Any other pointer is wrapped with cMemoryOwn false, so this
          // wrapper is not marked as owner of the object.
          SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
          // Errors raised on the native side are stored as a pending exception and not thrown
          // across the boundary. This check rethrows that error after the result has been wrapped
          // but before it is returned, so the caller never receives a value from a failed call.
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Static, so there is no handle to check; only the pending-exception check follows the
        /// native call.
        /// </summary>
        public static string GetObjectTypeName() {
          string ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetObjectTypeName();
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so the call matters only for what it does
        /// natively. Errors from it are still rethrown.
        /// </summary>
        public static void ForceLink() {
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_ForceLink();
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Follows the same wrapping rule as GetObjectType: a zero pointer gives null, and any
        /// other pointer gets a fresh non-owning wrapper.
        /// </summary>
        public static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
          IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneEntity_StaticClass();
          SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Creates a new native object and passes true, so this wrapper is marked as its owner.
        /// Because the chained constructor has already set swigCPtr, the director connection below
        /// has a valid handle to send.
        /// </summary>
        public BRATETORSceneEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORSceneEntity(), true) {
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          // Runs on every public construction, including for a plain BRATETORSceneEntity. In that
          // case no member counts as overridden, and every delegate passed to native code is null.
          SwigDirectorConnect();
        }

        public override void SetPosition(SELLAVEXVector3 _vPosition) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // Uses the same dispatch rule as GetObjectType. The vector reaches native code only as
          // the handle from SELLAVEXVector3.getCPtr.
          if (SwigDerivedClassHasMethod("SetPosition", swigMethodTypes2)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetPositionSwigExplicitBRATETORSceneEntity(swigCPtr, SELLAVEXVector3.getCPtr(_vPosition));
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetPosition(swigCPtr, SELLAVEXVector3.getCPtr(_vPosition));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// The axis and angle are forwarded unchanged. Managed code neither normalises the axis nor
        /// limits the angle.
        /// </summary>
        public override void SetRotation(SELLAVEXVector3 _pAxis, float _fAngle) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // Dispatch uses swigMethodTypes3, so the override check matches only a SetRotation whose
          // parameters are exactly SELLAVEXVector3 then float.
          if (SwigDerivedClassHasMethod("SetRotation", swigMethodTypes3)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetRotationSwigExplicitBRATETORSceneEntity(swigCPtr, SELLAVEXVector3.getCPtr(_pAxis), _fAngle);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetRotation(swigCPtr, SELLAVEXVector3.getCPtr(_pAxis), _fAngle);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void SetScale(SELLAVEXVector3 _vScale) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // Follows the same pattern as SetPosition, checked against swigMethodTypes4.
          if (SwigDerivedClassHasMethod("SetScale", swigMethodTypes4)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetScaleSwigExplicitBRATETORSceneEntity(swigCPtr, SELLAVEXVector3.getCPtr(_vScale));
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetScale(swigCPtr, SELLAVEXVector3.getCPtr(_vScale));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// This member is declared virtual here rather than overriding a base member. Its detection
        /// uses swigMethodTypes11, and its callback uses delegate slot 11.
        /// </summary>
        public virtual void SetMaterial(SELLAVEXMaterial _material) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          if (SwigDerivedClassHasMethod("SetMaterial", swigMethodTypes11)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetMaterialSwigExplicitBRATETORSceneEntity(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// _fDeltaTime is forwarded as is; zero or negative values are not filtered in managed
        /// code.
        /// </summary>
        public override void Update(float _fDeltaTime) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          if (SwigDerivedClassHasMethod("Update", swigMethodTypes6)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_UpdateSwigExplicitBRATETORSceneEntity(swigCPtr, _fDeltaTime);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_Update(swigCPtr, _fDeltaTime);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void Draw(eSELLAVEXRenderPassType _renderPassType) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // The enum is cast to int for the native call. The Draw bridge casts the int back, so an
          // override receives the same pass value that native code sent.
          if (SwigDerivedClassHasMethod("Draw", swigMethodTypes7)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_DrawSwigExplicitBRATETORSceneEntity(swigCPtr, (int)_renderPassType);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_Draw(swigCPtr, (int)_renderPassType);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void DrawRaw(eSELLAVEXRenderPassType _renderPassType) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // Follows the same int conversion as Draw, with separate detection through
          // swigMethodTypes8 and delegate slot 8.
          if (SwigDerivedClassHasMethod("DrawRaw", swigMethodTypes8)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_DrawRawSwigExplicitBRATETORSceneEntity(swigCPtr, (int)_renderPassType);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_DrawRaw(swigCPtr, (int)_renderPassType);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void DebugRender() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // There are no arguments; only the override check decides between the explicit and
          // virtual entry points.
          if (SwigDerivedClassHasMethod("DebugRender", swigMethodTypes9)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_DebugRenderSwigExplicitBRATETORSceneEntity(swigCPtr);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_DebugRender(swigCPtr);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void UpdateVisibility(SELLAVEXCamera _pCamera, uint _uiCamerasCount) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // The camera is sent as a single handle, and _uiCamerasCount is sent next to it. Managed
          // code does not check the count against the camera passed.
          if (SwigDerivedClassHasMethod("UpdateVisibility", swigMethodTypes10)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_UpdateVisibilitySwigExplicitBRATETORSceneEntity(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera), _uiCamerasCount);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_UpdateVisibility(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera), _uiCamerasCount);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Render and RenderRaw are declared virtual here. A subclass that overrides them is
        /// reached from native code through delegate slots 12 and 13.
        /// </summary>
        public virtual void Render() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          if (SwigDerivedClassHasMethod("Render", swigMethodTypes12)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_RenderSwigExplicitBRATETORSceneEntity(swigCPtr);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_Render(swigCPtr);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual void RenderRaw() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          if (SwigDerivedClassHasMethod("RenderRaw", swigMethodTypes13)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_RenderRawSwigExplicitBRATETORSceneEntity(swigCPtr);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_RenderRaw(swigCPtr);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// This member is non-virtual: there is no override check and no explicit entry point, only
        /// the liveness and pending-exception checks around the native call.
        /// </summary>
        public uint GetEntityId() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          uint ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetEntityId(swigCPtr);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public void SetEntityId(uint _uiValue) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // The id is forwarded unchanged; managed code does not check duplicates or ranges.
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetEntityId(swigCPtr, _uiValue);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public BRATETORSceneWorld GetWorld() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // This member is non-virtual, so a subclass cannot redirect it; native code is always
          // asked directly.
          IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetWorld(swigCPtr);
          // A new non-owning wrapper is built on each call. Two calls that return the same world
          // therefore give two different managed instances, which are not equal by reference.
          BRATETORSceneWorld ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSceneWorld(cPtr, false);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public void SetWorld(BRATETORSceneWorld pSceneWorld) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // The world reaches native code only as its handle; this class keeps no managed
          // reference to it.
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetWorld(swigCPtr, BRATETORSceneWorld.getCPtr(pSceneWorld));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual void OnEngineRestart() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // This callback is forwarded like the other virtual members; its override is reached
          // from native code through delegate slot 14.
          if (SwigDerivedClassHasMethod("OnEngineRestart", swigMethodTypes14)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_OnEngineRestartSwigExplicitBRATETORSceneEntity(swigCPtr);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_OnEngineRestart(swigCPtr);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// The result is returned as an int across the boundary and cast to eBRATETORSceneEntityKind. A
        /// value outside the enum still casts without an error.
        /// </summary>
        public virtual eBRATETORSceneEntityKind GetKind() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // Dispatch uses swigMethodTypes15, which is empty, so only a parameterless GetKind
          // counts as an override.
          int ret = (SwigDerivedClassHasMethod("GetKind", swigMethodTypes15) ? BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetKindSwigExplicitBRATETORSceneEntity(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetKind(swigCPtr));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return (eBRATETORSceneEntityKind)ret;
        }

        public virtual TSRBBox GetBounds() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // Follows the same dispatch rule as GetObjectType.
          IntPtr cPtr = (SwigDerivedClassHasMethod("GetBounds", swigMethodTypes16) ? BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetBoundsSwigExplicitBRATETORSceneEntity(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetBounds(swigCPtr));
          // A zero pointer gives null, so callers must allow for an entity that has no bounds
          // object.
          TSRBBox ret = (cPtr == IntPtr.Zero) ? null : new TSRBBox(cPtr, false);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public virtual BRATETORMesh GetMesh() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // Follows the same dispatch and wrapping as GetBounds; a zero pointer gives null.
          IntPtr cPtr = (SwigDerivedClassHasMethod("GetMesh", swigMethodTypes17) ? BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetMeshSwigExplicitBRATETORSceneEntity(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetMesh(swigCPtr));
          BRATETORMesh ret = (cPtr == IntPtr.Zero) ? null : new BRATETORMesh(cPtr, false);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public virtual SELLAVEXTexture GetHeightMap() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          IntPtr cPtr = (SwigDerivedClassHasMethod("GetHeightMap", swigMethodTypes18) ? BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetHeightMapSwigExplicitBRATETORSceneEntity(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetHeightMap(swigCPtr));
          // A zero pointer gives null. Any other pointer gets a fresh non-owning texture wrapper
          // on each call.
          SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public BRATETORSceneEntityObservableCollection GetChildEntities() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // Unlike the other getters, the pointer is not checked for zero, so a collection wrapper
          // is created even then. The wrapper is non-owning.
          BRATETORSceneEntityObservableCollection ret = new BRATETORSceneEntityObservableCollection(BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetChildEntities(swigCPtr), false);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public void ClearChildEntitiesInternal() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // This member is non-virtual; the native call is made directly after the liveness check.
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_ClearChildEntitiesInternal(swigCPtr);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public void AddChildEntityInternal(BRATETORSceneEntity _pEntity) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // The child is converted with getCPtr, so a null child arrives in native code as a zero
          // pointer.
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_AddChildEntityInternal(swigCPtr, BRATETORSceneEntity.getCPtr(_pEntity));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public void RemoveChildEntityInternal(BRATETORSceneEntity _pEntity) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // This uses the same conversion as AddChildEntityInternal, so null is sent as a zero
          // pointer.
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_RemoveChildEntityInternal(swigCPtr, BRATETORSceneEntity.getCPtr(_pEntity));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public int GetChildrenCountInternal() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // The count is returned as a signed int, while GetChildInternal takes a uint. A loop
          // over a count of 3 passes the indices 0, 1 and 2 after casting.
          int ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetChildrenCountInternal(swigCPtr);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Each call goes through the internal constructor, which does not run SwigDirectorConnect,
        /// so the returned wrapper has no delegates of its own.
        /// </summary>
        public BRATETORSceneEntity GetChildInternal(uint _uiIndex) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetChildInternal(swigCPtr, _uiIndex);
          // A new non-owning BRATETORSceneEntity is created here, not the managed subclass instance
          // that may have been added. Subclass overrides are not reachable through this wrapper.
          BRATETORSceneEntity ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSceneEntity(cPtr, false);
          // The pending-exception check comes after the wrapper is built. A failed lookup throws
          // instead of returning that wrapper.
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public void SubscribeChildEntities(BRATETORSceneEntityChildEntitiesObserver _pObserver) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // Only the observer's handle is sent. This class stores no reference to the observer, so
          // whatever keeps it alive lies with the caller.
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SubscribeChildEntities(swigCPtr, BRATETORSceneEntityChildEntitiesObserver.getCPtr(_pObserver));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public void UnsubscribeChildEntities(BRATETORSceneEntityChildEntitiesObserver _pObserver) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // To remove the subscription, pass the same observer object that was subscribed, so that
          // the same handle reaches native code.
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_UnsubscribeChildEntities(swigCPtr, BRATETORSceneEntityChildEntitiesObserver.getCPtr(_pObserver));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual bool RequiresUpTransform() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // A bool is taken directly from either entry point and returned after the
          // pending-exception check.
          bool ret = (SwigDerivedClassHasMethod("RequiresUpTransform", swigMethodTypes19) ? BrateZaEngine3DPINVOKE.BRATETORSceneEntity_RequiresUpTransformSwigExplicitBRATETORSceneEntity(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORSceneEntity_RequiresUpTransform(swigCPtr));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public SWIGTYPE_p_SELLAVEXSelectionHelper GetSelectionHelper() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // The result is an opaque pointer wrapper. A zero pointer gives null, and any other
          // pointer gets a fresh non-owning wrapper.
          IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneEntity_GetSelectionHelper(swigCPtr);
          SWIGTYPE_p_SELLAVEXSelectionHelper ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXSelectionHelper(cPtr, false);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public void SetVisible(bool _bVisible) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // SetVisible and IsVisible are non-virtual, so a subclass cannot intercept visibility
          // through the director.
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetVisible(swigCPtr, _bVisible);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public bool IsVisible() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          bool ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntity_IsVisible(swigCPtr);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        public virtual void SetSelectionPassEnabled(bool _bEnabled) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // This member is virtual, with separate detection from IsSelectionPassEnabled. A
          // subclass may override one of the pair without the other.
          if (SwigDerivedClassHasMethod("SetSelectionPassEnabled", swigMethodTypes20)) BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetSelectionPassEnabledSwigExplicitBRATETORSceneEntity(swigCPtr, _bEnabled);
          else BrateZaEngine3DPINVOKE.BRATETORSceneEntity_SetSelectionPassEnabled(swigCPtr, _bEnabled);
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual bool IsSelectionPassEnabled() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException("this");
            else throw new NullReferenceException();
          }
          // This reads through the explicit entry point when overridden, matching the dispatch in
          // SetSelectionPassEnabled.
          bool ret = (SwigDerivedClassHasMethod("IsSelectionPassEnabled", swigMethodTypes21) ? BrateZaEngine3DPINVOKE.BRATETORSceneEntity_IsSelectionPassEnabledSwigExplicitBRATETORSceneEntity(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORSceneEntity_IsSelectionPassEnabled(swigCPtr));
          if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Each delegate type mirrors one native callback signature: managed objects become IntPtr
        /// handles and enums become int. The numeric suffix matches the swigMethodTypes array and
        /// the swigDelegate field with the same index. Slot 0 serves OnRTU.
        /// </summary>
        public delegate void SwigDelegateBRATETORSceneEntity_0();
        /// <summary>
        /// Slot 1 returns a raw pointer for GetObjectType rather than a wrapper.
        /// </summary>
        public delegate global::System.IntPtr SwigDelegateBRATETORSceneEntity_1();
        public delegate void SwigDelegateBRATETORSceneEntity_2(global::System.IntPtr _vPosition);
        public delegate void SwigDelegateBRATETORSceneEntity_3(global::System.IntPtr _pAxis, float _fAngle);
        public delegate void SwigDelegateBRATETORSceneEntity_4(global::System.IntPtr _vScale);
        /// <summary>
        /// Slot 5 serves GetPosition, which has no wrapper method in this class but is still
        /// detected and bridged.
        /// </summary>
        public delegate global::System.IntPtr SwigDelegateBRATETORSceneEntity_5();
        public delegate void SwigDelegateBRATETORSceneEntity_6(float _fDeltaTime);
        /// <summary>
        /// Slots 7 and 8 both carry the render pass as int, for Draw and DrawRaw.
        /// </summary>
        public delegate void SwigDelegateBRATETORSceneEntity_7(int _renderPassType);
        public delegate void SwigDelegateBRATETORSceneEntity_8(int _renderPassType);
        public delegate void SwigDelegateBRATETORSceneEntity_9();
        public delegate void SwigDelegateBRATETORSceneEntity_10(global::System.IntPtr _pCamera, uint _uiCamerasCount);
        public delegate void SwigDelegateBRATETORSceneEntity_11(global::System.IntPtr _material);
        public delegate void SwigDelegateBRATETORSceneEntity_12();
        public delegate void SwigDelegateBRATETORSceneEntity_13();
        public delegate void SwigDelegateBRATETORSceneEntity_14();
        /// <summary>
        /// Slot 15 returns int, the form GetKind takes across the boundary.
        /// </summary>
        public delegate int SwigDelegateBRATETORSceneEntity_15();
        public delegate global::System.IntPtr SwigDelegateBRATETORSceneEntity_16();
        public delegate global::System.IntPtr SwigDelegateBRATETORSceneEntity_17();
        public delegate global::System.IntPtr SwigDelegateBRATETORSceneEntity_18();
        public delegate bool SwigDelegateBRATETORSceneEntity_19();
        public delegate void SwigDelegateBRATETORSceneEntity_20(bool _bEnabled);
        public delegate bool SwigDelegateBRATETORSceneEntity_21();

        /// <summary>
        /// Detects whether the runtime type overrides a method, by looking up the name with the
        /// exact parameter types from the matching swigMethodTypes array. It returns true only when
        /// the most-derived declaration belongs to a subclass of BRATETORSceneEntity. A declaration in
        /// this class or in SELLAVEXSceneEntity counts as no override. Renaming a method or changing its
        /// parameter types without updating the array breaks the detection.
        /// </summary>
        private bool SwigDerivedClassHasMethod(string methodName, global::System.Type[] methodTypes) {
          // The reflection lookup runs on every call with no caching, so each wrapper call to a
          // virtual member pays for it. The binding flags admit non-public instance methods as
          // well as public ones. Passing the exact type array selects one overload by its
          // parameters.
          global::System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
          // As an example, take a class Derived : BRATETORSceneEntity that overrides Update. The
          // lookup then returns a method whose DeclaringType is Derived, so the result is true.
          // For a plain BRATETORSceneEntity the DeclaringType is this class, and IsSubclassOf
          // returns false for a type compared with itself.
          bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(BRATETORSceneEntity));
          return hasDerivedMethod;
        }

        /// <summary>
        /// Creates delegates only for overridden members, leaves the other fields null, and hands
        /// all 22 slots to native code in one call. Native code can then call back into the managed
        /// override for each non-null slot.
        /// </summary>
        private void SwigDirectorConnect() {
          // OnRTU is checked like the rest even though this class declares no wrapper for it; its
          // bridge calls whatever the runtime type provides.
          if (SwigDerivedClassHasMethod("OnRTU", swigMethodTypes0))
            swigDelegate0 = new SwigDelegateBRATETORSceneEntity_0(SwigDirectorMethodOnRTU);
          if (SwigDerivedClassHasMethod("GetObjectType", swigMethodTypes1))
            swigDelegate1 = new SwigDelegateBRATETORSceneEntity_1(SwigDirectorMethodGetObjectType);
          if (SwigDerivedClassHasMethod("SetPosition", swigMethodTypes2))
            swigDelegate2 = new SwigDelegateBRATETORSceneEntity_2(SwigDirectorMethodSetPosition);
          if (SwigDerivedClassHasMethod("SetRotation", swigMethodTypes3))
            swigDelegate3 = new SwigDelegateBRATETORSceneEntity_3(SwigDirectorMethodSetRotation);
          if (SwigDerivedClassHasMethod("SetScale", swigMethodTypes4))
            swigDelegate4 = new SwigDelegateBRATETORSceneEntity_4(SwigDirectorMethodSetScale);
          // GetPosition is also detected here without a wrapper in this class, using the empty
          // swigMethodTypes5 array.
          if (SwigDerivedClassHasMethod("GetPosition", swigMethodTypes5))
            swigDelegate5 = new SwigDelegateBRATETORSceneEntity_5(SwigDirectorMethodGetPosition);
          if (SwigDerivedClassHasMethod("Update", swigMethodTypes6))
            swigDelegate6 = new SwigDelegateBRATETORSceneEntity_6(SwigDirectorMethodUpdate);
          if (SwigDerivedClassHasMethod("Draw", swigMethodTypes7))
            swigDelegate7 = new SwigDelegateBRATETORSceneEntity_7(SwigDirectorMethodDraw);
          if (SwigDerivedClassHasMethod("DrawRaw", swigMethodTypes8))
            swigDelegate8 = new SwigDelegateBRATETORSceneEntity_8(SwigDirectorMethodDrawRaw);
          if (SwigDerivedClassHasMethod("DebugRender", swigMethodTypes9))
            swigDelegate9 = new SwigDelegateBRATETORSceneEntity_9(SwigDirectorMethodDebugRender);
          if (SwigDerivedClassHasMethod("UpdateVisibility", swigMethodTypes10))
            swigDelegate10 = new SwigDelegateBRATETORSceneEntity_10(SwigDirectorMethodUpdateVisibility);
          if (SwigDerivedClassHasMethod("SetMaterial", swigMethodTypes11))
            swigDelegate11 = new SwigDelegateBRATETORSceneEntity_11(SwigDirectorMethodSetMaterial);
          if (SwigDerivedClassHasMethod("Render", swigMethodTypes12))
            swigDelegate12 = new SwigDelegateBRATETORSceneEntity_12(SwigDirectorMethodRender);
          if (SwigDerivedClassHasMethod("RenderRaw", swigMethodTypes13))
            swigDelegate13 = new SwigDelegateBRATETORSceneEntity_13(SwigDirectorMethodRenderRaw);
          if (SwigDerivedClassHasMethod("OnEngineRestart", swigMethodTypes14))
            swigDelegate14 = new SwigDelegateBRATETORSceneEntity_14(SwigDirectorMethodOnEngineRestart);
          if (SwigDerivedClassHasMethod("GetKind", swigMethodTypes15))
            swigDelegate15 = new SwigDelegateBRATETORSceneEntity_15(SwigDirectorMethodGetKind);
          if (SwigDerivedClassHasMethod("GetBounds", swigMethodTypes16))
            swigDelegate16 = new SwigDelegateBRATETORSceneEntity_16(SwigDirectorMethodGetBounds);
          if (SwigDerivedClassHasMethod("GetMesh", swigMethodTypes17))
            swigDelegate17 = new SwigDelegateBRATETORSceneEntity_17(SwigDirectorMethodGetMesh);
          if (SwigDerivedClassHasMethod("GetHeightMap", swigMethodTypes18))
            swigDelegate18 = new SwigDelegateBRATETORSceneEntity_18(SwigDirectorMethodGetHeightMap);
          if (SwigDerivedClassHasMethod("RequiresUpTransform", swigMethodTypes19))
            swigDelegate19 = new SwigDelegateBRATETORSceneEntity_19(SwigDirectorMethodRequiresUpTransform);
          if (SwigDerivedClassHasMethod("SetSelectionPassEnabled", swigMethodTypes20))
            swigDelegate20 = new SwigDelegateBRATETORSceneEntity_20(SwigDirectorMethodSetSelectionPassEnabled);
          if (SwigDerivedClassHasMethod("IsSelectionPassEnabled", swigMethodTypes21))
            swigDelegate21 = new SwigDelegateBRATETORSceneEntity_21(SwigDirectorMethodIsSelectionPassEnabled);
          // The delegates are stored in fields before this call so they stay reachable as long as
          // the wrapper does. A delegate referenced only by native code could be garbage collected
          // while native code still holds its function pointer.
          BrateZaEngine3DPINVOKE.BRATETORSceneEntity_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9, swigDelegate10, swigDelegate11, swigDelegate12, swigDelegate13, swigDelegate14, swigDelegate15, swigDelegate16, swigDelegate17, swigDelegate18, swigDelegate19, swigDelegate20, swigDelegate21);
        }

        private void SwigDirectorMethodOnRTU() {
          // Calls the virtual member, so dispatch lands in the subclass override.
          OnRTU();
        }

        private global::System.IntPtr SwigDirectorMethodGetObjectType() {
          // The override's result is turned back into a raw pointer through getCPtr(...).Handle.
          // Native code receives that pointer, not a managed object.
          return SWIGTYPE_p_SELLAVEXObjectType.getCPtr(GetObjectType()).Handle;
        }

        private void SwigDirectorMethodSetPosition(global::System.IntPtr _vPosition) {
          // The incoming pointer is wrapped without ownership before the override is called. A
          // zero pointer still produces a wrapper here, unlike in the camera bridge.
          SetPosition(new SELLAVEXVector3(_vPosition, false));
        }

        private void SwigDirectorMethodSetRotation(global::System.IntPtr _pAxis, float _fAngle) {
          // The axis is wrapped the same way as in the position bridge, and the angle passes
          // through unchanged.
          SetRotation(new SELLAVEXVector3(_pAxis, false), _fAngle);
        }

        private void SwigDirectorMethodSetScale(global::System.IntPtr _vScale) {
          SetScale(new SELLAVEXVector3(_vScale, false));
        }

        private global::System.IntPtr SwigDirectorMethodGetPosition() {
          // This bridge converts the override's vector back to its handle for the native caller.
          return SELLAVEXVector3.getCPtr(GetPosition()).Handle;
        }

        private void SwigDirectorMethodUpdate(float _fDeltaTime) {
          Update(_fDeltaTime);
        }

        private void SwigDirectorMethodDraw(int _renderPassType) {
          // The int from native code is cast back to the enum. A value that matches no named
          // member still reaches the override without an error.
          Draw((eSELLAVEXRenderPassType)_renderPassType);
        }

        private void SwigDirectorMethodDrawRaw(int _renderPassType) {
          DrawRaw((eSELLAVEXRenderPassType)_renderPassType);
        }

        private void SwigDirectorMethodDebugRender() {
          DebugRender();
        }

        private void SwigDirectorMethodUpdateVisibility(global::System.IntPtr _pCamera, uint _uiCamerasCount) {
          // A zero camera pointer becomes null before the override is called, so overrides must
          // accept a null camera.
          UpdateVisibility((_pCamera == IntPtr.Zero) ? null : new SELLAVEXCamera(_pCamera, false), _uiCamerasCount);
        }

        private void SwigDirectorMethodSetMaterial(global::System.IntPtr _material) {
          // The material is wrapped without ownership, even when the pointer is zero.
          SetMaterial(new SELLAVEXMaterial(_material, false));
        }

        private void SwigDirectorMethodRender() {
          Render();
        }

        private void SwigDirectorMethodRenderRaw() {
          RenderRaw();
        }

        private void SwigDirectorMethodOnEngineRestart() {
          OnEngineRestart();
        }

        private int SwigDirectorMethodGetKind() {
          // The override's enum result is cast to int, the form delegate slot 15 returns to native
          // code.
          return (int)GetKind();
        }

        private global::System.IntPtr SwigDirectorMethodGetBounds() {
          // The bounds are returned to native code as a raw handle; GetMesh and GetHeightMap
          // follow the same pattern below.
          return TSRBBox.getCPtr(GetBounds()).Handle;
        }

        private global::System.IntPtr SwigDirectorMethodGetMesh() {
          return BRATETORMesh.getCPtr(GetMesh()).Handle;
        }

        private global::System.IntPtr SwigDirectorMethodGetHeightMap() {
          return SELLAVEXTexture.getCPtr(GetHeightMap()).Handle;
        }

        private bool SwigDirectorMethodRequiresUpTransform() {
          return RequiresUpTransform();
        }

        private void SwigDirectorMethodSetSelectionPassEnabled(bool _bEnabled) {
          SetSelectionPassEnabled(_bEnabled);
        }

        private bool SwigDirectorMethodIsSelectionPassEnabled() {
          return IsSelectionPassEnabled();
        }

        /// <summary>
        /// Each array lists the exact parameter types of the member that uses the same index, and
        /// empty arrays belong to parameterless members. For example, swigMethodTypes3 holds
        /// SELLAVEXVector3 then float to match SetRotation. The arrays are static and shared by
        /// every instance.
        /// </summary>
        private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes1 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes2 = new global::System.Type[] { typeof(SciChart.Charting3D.Interop.SELLAVEXVector3) };
        private static global::System.Type[] swigMethodTypes3 = new global::System.Type[] { typeof(SciChart.Charting3D.Interop.SELLAVEXVector3), typeof(float) };
        private static global::System.Type[] swigMethodTypes4 = new global::System.Type[] { typeof(SciChart.Charting3D.Interop.SELLAVEXVector3) };
        private static global::System.Type[] swigMethodTypes5 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes6 = new global::System.Type[] { typeof(float) };
        private static global::System.Type[] swigMethodTypes7 = new global::System.Type[] { typeof(SciChart.Charting3D.Interop.eSELLAVEXRenderPassType) };
        private static global::System.Type[] swigMethodTypes8 = new global::System.Type[] { typeof(SciChart.Charting3D.Interop.eSELLAVEXRenderPassType) };
        private static global::System.Type[] swigMethodTypes9 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes10 = new global::System.Type[] { typeof(SciChart.Charting3D.Interop.SELLAVEXCamera), typeof(uint) };
        private static global::System.Type[] swigMethodTypes11 = new global::System.Type[] { typeof(SciChart.Charting3D.Interop.SELLAVEXMaterial) };
        private static global::System.Type[] swigMethodTypes12 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes13 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes14 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes15 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes16 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes17 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes18 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes19 = new global::System.Type[] {  };
        private static global::System.Type[] swigMethodTypes20 = new global::System.Type[] { typeof(bool) };
        private static global::System.Type[] swigMethodTypes21 = new global::System.Type[] {  };
        /// <summary>
        /// Holds the native pointer this class calls through. A zero value makes every public
        /// instance method throw before reaching native code.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// Each delegate field stays null unless its member is overridden. Once assigned, it lives
        /// as long as this wrapper so the callback stays valid for native code.
        /// </summary>
        private SwigDelegateBRATETORSceneEntity_0 swigDelegate0;
        private SwigDelegateBRATETORSceneEntity_1 swigDelegate1;
        private SwigDelegateBRATETORSceneEntity_2 swigDelegate2;
        private SwigDelegateBRATETORSceneEntity_3 swigDelegate3;
        private SwigDelegateBRATETORSceneEntity_4 swigDelegate4;
        private SwigDelegateBRATETORSceneEntity_5 swigDelegate5;
        private SwigDelegateBRATETORSceneEntity_6 swigDelegate6;
        private SwigDelegateBRATETORSceneEntity_7 swigDelegate7;
        private SwigDelegateBRATETORSceneEntity_8 swigDelegate8;
        private SwigDelegateBRATETORSceneEntity_9 swigDelegate9;
        private SwigDelegateBRATETORSceneEntity_10 swigDelegate10;
        private SwigDelegateBRATETORSceneEntity_11 swigDelegate11;
        private SwigDelegateBRATETORSceneEntity_12 swigDelegate12;
        private SwigDelegateBRATETORSceneEntity_13 swigDelegate13;
        private SwigDelegateBRATETORSceneEntity_14 swigDelegate14;
        private SwigDelegateBRATETORSceneEntity_15 swigDelegate15;
        private SwigDelegateBRATETORSceneEntity_16 swigDelegate16;
        private SwigDelegateBRATETORSceneEntity_17 swigDelegate17;
        private SwigDelegateBRATETORSceneEntity_18 swigDelegate18;
        private SwigDelegateBRATETORSceneEntity_19 swigDelegate19;
        private SwigDelegateBRATETORSceneEntity_20 swigDelegate20;
        private SwigDelegateBRATETORSceneEntity_21 swigDelegate21;
    }
}
