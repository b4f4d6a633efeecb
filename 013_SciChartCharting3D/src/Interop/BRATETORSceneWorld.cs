/*
 * Wraps a native scene-world object in a managed class. Each method passes swigCPtr to a matching
 * BrateZaEngine3DPINVOKE entry point, then rethrows any exception the native side left pending.
 * Returned wrappers for cameras, entities, vectors, matrices and render-pass info are marked
 * either owning (true) or non-owning (false), and callers must respect that flag when they manage
 * lifetimes. Two static members read and set one active world, and a third sorts a source entity
 * vector into four destination vectors without needing a world instance.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
  public partial class BRATETORSceneWorld : IDisposable
  {
    /// <summary>
    /// Native pointer held in a HandleRef, which keeps this wrapper reachable by the GC for the
    /// length of each P/Invoke call that receives it.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True when this wrapper created the native world itself through the public constructor. It is
    /// false for wrappers built around existing pointers, such as the ones GetActiveWorld returns.
    /// </summary>
    protected bool   swigCMemOwn;
    
    /// <summary>
    /// Shared by the public constructor (owning) and GetActiveWorld (non-owning). No null check is
    /// done here, so an IntPtr.Zero pointer would be stored as it is.
    /// </summary>
    internal BRATETORSceneWorld(IntPtr cPtr, bool cMemoryOwn)
    {
      swigCMemOwn = cMemoryOwn;
      swigCPtr    = new HandleRef(this, cPtr);
    }
    
    /// <summary>
    /// Converts a wrapper for passing to native code. A null wrapper becomes a zero handle, so for
    /// example SetActiveWorld(null) sends IntPtr.Zero.
    /// </summary>
    internal static HandleRef getCPtr(BRATETORSceneWorld obj)
    {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    
    /// <summary>
    /// Finalizer path. It reports to the debug helper first, then calls Dispose(false) to mark that
    /// this is not an explicit dispose.
    /// </summary>
    ~BRATETORSceneWorld() { SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this); Dispose(false); }
    
    /// <summary>
    /// Explicit release. Suppressing finalization afterwards stops the finalizer from running
    /// Dispose(false) later on the same object.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    
    /// <summary>
    /// The chained constructor stores the new pointer and sets ownership before the
    /// pending-exception check runs, so a native error surfaces only after swigCPtr is already set.
    /// </summary>
    public BRATETORSceneWorld() : this(BrateZaEngine3DPINVOKE.new_BRATETORSceneWorld(), true) { 
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }
    
    /// <summary>
    /// Like every call in this class, the pending check comes after the native call, so an error
    /// raised inside native code is thrown as a managed exception at this call site.
    /// </summary>
    public void RenderHUD() { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_RenderHUD(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    public virtual void Init() { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_Init(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Only the entity's native pointer is passed, and no managed reference to pEntity is kept
    /// here. A null entity arrives on the native side as a zero pointer.
    /// </summary>
    public virtual void AddEntity(BRATETORSceneEntity pEntity) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_AddEntity(swigCPtr, BRATETORSceneEntity.getCPtr(pEntity)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    public virtual void RemoveEntity(BRATETORSceneEntity pEntity) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_RemoveEntity(swigCPtr, BRATETORSceneEntity.getCPtr(pEntity)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Forwards straight to native code; the managed side keeps no entity list to clear.
    /// </summary>
    public virtual void ClearEntities() { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_ClearEntities(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// A zero pointer gives null. Otherwise the result is a non-owning (false) camera wrapper
    /// around memory the native world holds.
    /// </summary>
    public virtual SELLAVEXCamera GetMainCamera() {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetMainCamera(swigCPtr);
      SELLAVEXCamera ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXCamera(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// The delta time is forwarded unchanged, with no clamping or sign check on the managed side.
    /// </summary>
    public virtual void Update(float _fDeltaTime) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_Update(swigCPtr, _fDeltaTime); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// The enum crosses the boundary as its underlying int value, so native code receives the
    /// member's number, not its name.
    /// </summary>
    public virtual void DrawEntities(eSELLAVEXRenderPassType _renderPassType, SELLAVEXCamera _pCamera) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_DrawEntities(swigCPtr, (int)_renderPassType, SELLAVEXCamera.getCPtr(_pCamera)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Takes the same arguments and enum-to-int conversion as DrawEntities but calls a separate
    /// native entry point.
    /// </summary>
    public virtual void DrawEntitiesRaw(eSELLAVEXRenderPassType _renderPassType, SELLAVEXCamera _pCamera) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_DrawEntitiesRaw(swigCPtr, (int)_renderPassType, SELLAVEXCamera.getCPtr(_pCamera)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// A null camera is sent as a zero pointer via SELLAVEXCamera.getCPtr.
    /// </summary>
    public virtual void RenderObjects(SELLAVEXCamera _pCamera) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_RenderObjects(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Same camera handling as RenderObjects, routed to the Raw native entry point.
    /// </summary>
    public virtual void RenderObjectsRaw(SELLAVEXCamera _pCamera) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_RenderObjectsRaw(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Returned as uint. Together with GetEntity it supports index loops from 0 to count - 1; with
    /// a count of 0 such a loop never runs.
    /// </summary>
    public uint GetEntitiesCount() {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetEntitiesCount(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// Whenever native code returns a zero pointer the result is null. Otherwise a new non-owning
    /// entity wrapper is built on every call, even for the same index.
    /// </summary>
    public BRATETORSceneEntity GetEntity(uint _uiIndex) {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetEntity(swigCPtr, _uiIndex);
      BRATETORSceneEntity ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSceneEntity(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// A zero pointer from native code gives null instead of an empty vector.
    /// </summary>
    public VectorBratetorEntity GetBRATETOREntities() {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetBRATETOREntities(swigCPtr);
      // The returned vector is a non-owning view (false) of the world's own list; entity wrappers
      // taken from it may not outlive it.
      VectorBratetorEntity ret = (cPtr == IntPtr.Zero) ? null : new VectorBratetorEntity(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// Reads the handedness flag that SetLeftHanded writes on the native world.
    /// </summary>
    public bool IsLeftHanded() {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORSceneWorld_IsLeftHanded(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    public void SetLeftHanded(bool _bLeftHanded) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_SetLeftHanded(swigCPtr, _bLeftHanded); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Static, so it needs no world instance. All five vectors are passed as raw pointers, and any
    /// null vector becomes a zero pointer.
    /// </summary>
    public static void CollectEntitiesRec(VectorBratetorEntity _aSrc, VectorBratetorEntity _aDstOpaque, VectorBratetorEntity _aDstTransparent, VectorBratetorEntity _aDstHud3D, VectorBratetorEntity _aDstHud2D) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_CollectEntitiesRec(VectorBratetorEntity.getCPtr(_aSrc), VectorBratetorEntity.getCPtr(_aDstOpaque), VectorBratetorEntity.getCPtr(_aDstTransparent), VectorBratetorEntity.getCPtr(_aDstHud3D), VectorBratetorEntity.getCPtr(_aDstHud2D)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Wrapped as owning (true) with no zero-pointer check, so this wrapper takes responsibility
    /// for the returned native vector. GetVisibleRangeMin and GetVisibleRangeMax wrap theirs as
    /// non-owning instead.
    /// </summary>
    public SELLAVEXVector3 GetGlobalScale() {
      SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetGlobalScale(swigCPtr), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// Returns null for a zero pointer, otherwise a non-owning wrapper. Pairs with
    /// SetActualRenderPassInfo.
    /// </summary>
    public BRATETORRenderPassInfo GetActualRenderPassInfo() {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetActualRenderPassInfo(swigCPtr);
      BRATETORRenderPassInfo ret = (cPtr == IntPtr.Zero) ? null : new BRATETORRenderPassInfo(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// Passes only the info's native pointer, and a null argument becomes a zero pointer.
    /// </summary>
    public void SetActualRenderPassInfo(BRATETORRenderPassInfo _pActualInfo) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_SetActualRenderPassInfo(swigCPtr, BRATETORRenderPassInfo.getCPtr(_pActualInfo)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// The vector is passed by pointer; GetWorldDimensions reads the value back.
    /// </summary>
    public void SetWorldDimensions(SELLAVEXVector3 _worldDimensions) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_SetWorldDimensions(swigCPtr, SELLAVEXVector3.getCPtr(_worldDimensions)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Wrapped as owning (true), the same as GetGlobalScale.
    /// </summary>
    public SELLAVEXVector3 GetWorldDimensions() {
      SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetWorldDimensions(swigCPtr), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// Wrapped as non-owning (false) with no zero-pointer check, so a matrix wrapper is always
    /// returned whatever pointer native code gives back.
    /// </summary>
    public SELLAVEXMatrix4 GetZupTransform() {
      SELLAVEXMatrix4 ret = new SELLAVEXMatrix4(BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetZupTransform(swigCPtr), false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// The render pass is sent as the enum's int value, the same conversion DrawEntities uses.
    /// </summary>
    public void SetCurrentRenderPass(eSELLAVEXRenderPassType _renderPassType) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_SetCurrentRenderPass(swigCPtr, (int)_renderPassType); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Sets the lower corner of the visible range; SetVisibleRangeMax sets the upper one.
    /// </summary>
    public void SetVisibleRangeMin(SELLAVEXVector3 _vVisibleRangeMin) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_SetVisibleRangeMin(swigCPtr, SELLAVEXVector3.getCPtr(_vVisibleRangeMin)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    public void SetVisibleRangeMax(SELLAVEXVector3 _vVisibleRangeMax) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_SetVisibleRangeMax(swigCPtr, SELLAVEXVector3.getCPtr(_vVisibleRangeMax)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Wrapped as non-owning (false), so the returned vector refers to native memory rather than
    /// taking ownership of it.
    /// </summary>
    public SELLAVEXVector3 GetVisibleRangeMin() {
      SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetVisibleRangeMin(swigCPtr), false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// Non-owning in the same way as GetVisibleRangeMin.
    /// </summary>
    public SELLAVEXVector3 GetVisibleRangeMax() {
      SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetVisibleRangeMax(swigCPtr), false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// The float is forwarded unchanged to native code.
    /// </summary>
    public void SetZeroYLine(float _fZeroYLine) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_SetZeroYLine(swigCPtr, _fZeroYLine); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Reads the flag written by SetUseClipPlanes.
    /// </summary>
    public bool GetUseClipPlanes() {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetUseClipPlanes(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    public void SetUseClipPlanes(bool _bUseClipPlanes) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_SetUseClipPlanes(swigCPtr, _bUseClipPlanes); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
    
    /// <summary>
    /// Each call builds a new non-owning wrapper, so two calls return different managed objects for
    /// the same native world. Compare them by their getCPtr handles, not by reference.
    /// </summary>
    public static BRATETORSceneWorld GetActiveWorld() {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneWorld_GetActiveWorld();
      BRATETORSceneWorld ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORSceneWorld(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
    
    /// <summary>
    /// Static. Passing null sends a zero pointer through getCPtr, and the wrapper argument is not
    /// stored on the managed side.
    /// </summary>
    public static void SetActiveWorld(BRATETORSceneWorld _pWorld) { BrateZaEngine3DPINVOKE.BRATETORSceneWorld_SetActiveWorld(BRATETORSceneWorld.getCPtr(_pWorld)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
  }
}
