/*
 * Wraps a native graphics subsystem object behind a handle so managed code can read and replace
 * its shader, rasterizer, depth-stencil, blend and sampler state objects and its native scale, and
 * can drive frame work such as clearing, scene begin and end, render-target and viewport binding,
 * buffer copies and critical sections. Every member passes swigCPtr to a matching entry point on
 * BrateZaEngine3DPINVOKE. Once that call returns, it rethrows any exception the native side left
 * pending in SWIGPendingException. Methods first test the handle for zero and pick the exception
 * type from swigCMemOwn, while the property accessors and GetLastError forward without that test.
 * Pointers that come back are wrapped in new objects built with the ownership flag false, and the
 * class keeps no state beyond the handle and that flag.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
  
public partial class SELLAVEXGraphicsSubSystem : IDisposable {
  /// <summary>
  /// Stores the raw native pointer and the ownership flag. The HandleRef pairs the pointer with
  /// this wrapper, so the wrapper cannot be collected while a P/Invoke call that uses swigCPtr is
  /// still running. The constructor is internal, so only code in this assembly can create instances
  /// around an existing pointer.
  /// </summary>
  internal SELLAVEXGraphicsSubSystem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  /// <summary>
  /// The finalizer runs only when the wrapper is collected without Dispose having been called,
  /// because Dispose suppresses finalization. It reports the object to the debug helper first and
  /// then calls Dispose(false), the variant the public Dispose never uses.
  /// </summary>
  ~SELLAVEXGraphicsSubSystem() {SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Dispose(true) runs first and SuppressFinalize second. If Dispose(true) throws, finalization is
  /// not suppressed, so the finalizer and its debug report still run later for this object.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Nothing is cached on the managed side: every read and write goes to the native field, so a
  /// read always reflects the native value at that moment rather than what was last assigned
  /// through this wrapper.
  /// </summary>
  public SELLAVEXShaderEffect m_pActiveShader {
    set {
      // Only the pointer held by the value is passed; the managed wrapper handed in is not stored
      // by this object, so a later read returns a different wrapper around that pointer.
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pActiveShader_set(swigCPtr, SELLAVEXShaderEffect.getCPtr(value));
      // Errors raised during the native call are parked in SWIGPendingException and rethrown here
      // after the call returns. Without this check a failed assignment would go unnoticed by the
      // caller.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pActiveShader_get(swigCPtr);
      // A zero pointer becomes null. Any other pointer gets a fresh wrapper on every read, so two
      // reads of the same slot give distinct objects that are equal only by the pointer inside
      // them, not by reference.
      SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
      // The wrapper is built before the pending check, so when the native side flagged an error
      // the new object is dropped and the exception propagates instead of a value.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Follows the same get and set pattern as m_pActiveShader but calls its own native accessor
  /// pair, so assigning here leaves m_pActiveShader unchanged and the reverse also holds.
  /// </summary>
  public SELLAVEXShaderEffect m_pSimpleShader {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pSimpleShader_set(swigCPtr, SELLAVEXShaderEffect.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pSimpleShader_get(swigCPtr);
      // Null comes back only when the native field holds a zero pointer; otherwise a new
      // non-owning wrapper is made on each read.
      SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Another independent shader field with its own native accessor pair. Setting it does not change
  /// the active shader slot, because no code in this class copies one field into another.
  /// </summary>
  public SELLAVEXShaderEffect m_pVertexColorShader {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pVertexColorShader_set(swigCPtr, SELLAVEXShaderEffect.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pVertexColorShader_get(swigCPtr);
      // As with the other shader slots, each read allocates a new wrapper, so code that reads this
      // in a per-frame loop creates one managed object per read.
      SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Separate shader field reached through its own accessor pair; the pattern of pointer in, new
  /// non-owning wrapper out is the same as for the shader slots above.
  /// </summary>
  public SELLAVEXShaderEffect m_pTexturedVertexColorShader {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pTexturedVertexColorShader_set(swigCPtr, SELLAVEXShaderEffect.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pTexturedVertexColorShader_get(swigCPtr);
      // A zero native pointer maps to null, so callers can test this slot for absence with a null
      // check.
      SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The last of the five shader fields; like the others it shares the SELLAVEXShaderEffect type,
  /// so any of the five wrappers can be assigned to any of the other slots.
  /// </summary>
  public SELLAVEXShaderEffect m_pTexturedShader {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pTexturedShader_set(swigCPtr, SELLAVEXShaderEffect.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_pTexturedShader_get(swigCPtr);
      // The wrapper built here is not owning, matching every other object getter in this class
      // except none; the flag false is passed in each case.
      SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A plain float copied by value in both directions, so no wrapper is created and there is no
  /// null case. No range check runs here, so zero, negative or NaN values reach the native field
  /// unchanged.
  /// </summary>
  public float m_fNativeScale {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_fNativeScale_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The value is read before the pending check; if an error is pending, the value read is
      // discarded and the exception is thrown instead.
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_fNativeScale_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// One of four rasterizer state fields, each with its own native accessors. The object read here
  /// has the type that SetRasterizerState accepts, so it can be passed there directly.
  /// </summary>
  public SELLAVEXRasterizerState m_FillSolidState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_FillSolidState_set(swigCPtr, SELLAVEXRasterizerState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_FillSolidState_get(swigCPtr);
      // Each read wraps the native pointer anew with the ownership flag false; zero gives null.
      SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent rasterizer field; reading it does not select it for drawing, since selection goes
  /// through SetRasterizerState.
  /// </summary>
  public SELLAVEXRasterizerState m_FillSolidBackState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_FillSolidBackState_set(swigCPtr, SELLAVEXRasterizerState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_FillSolidBackState_get(swigCPtr);
      // Same zero-to-null mapping as the other rasterizer getters.
      SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent rasterizer field with the same type as the three around it.
  /// </summary>
  public SELLAVEXRasterizerState m_FillDoubleSidedState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_FillDoubleSidedState_set(swigCPtr, SELLAVEXRasterizerState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_FillDoubleSidedState_get(swigCPtr);
      SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The fourth rasterizer field; assigning a wrapper here stores only its pointer, not the managed
  /// object.
  /// </summary>
  public SELLAVEXRasterizerState m_FillWireFrameState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_FillWireFrameState_set(swigCPtr, SELLAVEXRasterizerState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_FillWireFrameState_get(swigCPtr);
      SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The type wraps a pointer to pointers. Nothing in this class indexes into it or knows how many
  /// entries it has, and the setter replaces that pointer itself rather than any entry it points
  /// at.
  /// </summary>
  public SWIGTYPE_p_p_SELLAVEXRasterizerState m_RasterStates {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_RasterStates_set(swigCPtr, SWIGTYPE_p_p_SELLAVEXRasterizerState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_RasterStates_get(swigCPtr);
      // A zero pointer yields null; otherwise an opaque non-owning wrapper that offers no element
      // access in this class.
      SWIGTYPE_p_p_SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_p_SELLAVEXRasterizerState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// First of seven depth-stencil fields, all of type SELLAVEXDepthStencilState and so all accepted
  /// by SetDepthStencilState. Each field has its own native accessor pair.
  /// </summary>
  public SELLAVEXDepthStencilState m_DefaultDepthStencilState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DefaultDepthStencilState_set(swigCPtr, SELLAVEXDepthStencilState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DefaultDepthStencilState_get(swigCPtr);
      // Zero gives null; otherwise a fresh non-owning wrapper on every read.
      SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent depth-stencil field; assigning it does not apply it to the pipeline, which only
  /// SetDepthStencilState does among the methods of this class.
  /// </summary>
  public SELLAVEXDepthStencilState m_DepthPassState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DepthPassState_set(swigCPtr, SELLAVEXDepthStencilState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DepthPassState_get(swigCPtr);
      SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent depth-stencil field following the same pattern.
  /// </summary>
  public SELLAVEXDepthStencilState m_ForwardPassState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_ForwardPassState_set(swigCPtr, SELLAVEXDepthStencilState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_ForwardPassState_get(swigCPtr);
      SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent depth-stencil field following the same pattern.
  /// </summary>
  public SELLAVEXDepthStencilState m_DeferredPassState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DeferredPassState_set(swigCPtr, SELLAVEXDepthStencilState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DeferredPassState_get(swigCPtr);
      SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent depth-stencil field; the wrapper does not check which depth settings the assigned
  /// object holds.
  /// </summary>
  public SELLAVEXDepthStencilState m_DepthTestDisabledWriteEnabled {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteEnabled_set(swigCPtr, SELLAVEXDepthStencilState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteEnabled_get(swigCPtr);
      SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent depth-stencil field following the same pattern.
  /// </summary>
  public SELLAVEXDepthStencilState m_DepthTestEnabledWriteDisabled {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DepthTestEnabledWriteDisabled_set(swigCPtr, SELLAVEXDepthStencilState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DepthTestEnabledWriteDisabled_get(swigCPtr);
      SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The last of the seven depth-stencil fields.
  /// </summary>
  public SELLAVEXDepthStencilState m_DepthTestDisabledWriteDisabled {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteDisabled_set(swigCPtr, SELLAVEXDepthStencilState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteDisabled_get(swigCPtr);
      SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// First of eight blend state fields, all of type SELLAVEXBlendState and so accepted by each
  /// SetBlendState overload. Each field has its own native accessor pair.
  /// </summary>
  public SELLAVEXBlendState m_BlendDisabled {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendDisabled_set(swigCPtr, SELLAVEXBlendState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendDisabled_get(swigCPtr);
      // Zero gives null; otherwise a fresh non-owning wrapper on every read.
      SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent blend field; assigning it does not bind it for drawing, which only SetBlendState
  /// does among the methods of this class.
  /// </summary>
  public SELLAVEXBlendState m_BlendAdditiveColor {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveColor_set(swigCPtr, SELLAVEXBlendState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveColor_get(swigCPtr);
      SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent blend field following the same pattern.
  /// </summary>
  public SELLAVEXBlendState m_BlendAdditiveSrcOneInvSrcAlpha {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcOneInvSrcAlpha_set(swigCPtr, SELLAVEXBlendState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcOneInvSrcAlpha_get(swigCPtr);
      SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent blend field following the same pattern.
  /// </summary>
  public SELLAVEXBlendState m_BlendAdditiveSrcAlphaInvSrcAlpha {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlpha_set(swigCPtr, SELLAVEXBlendState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlpha_get(swigCPtr);
      SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent blend field following the same pattern.
  /// </summary>
  public SELLAVEXBlendState m_BlendAdditiveSrcAlphaInvSrcAlphaZeroAlpha {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaZeroAlpha_set(swigCPtr, SELLAVEXBlendState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaZeroAlpha_get(swigCPtr);
      SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent blend field; the property name matches its native accessor names, so a rename here
  /// must leave the PINVOKE member names as they are.
  /// </summary>
  public SELLAVEXBlendState m_BlendAdditiveSrcAlphaInvSrcAlphaFirtsRTWritableOnly {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaFirtsRTWritableOnly_set(swigCPtr, SELLAVEXBlendState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaFirtsRTWritableOnly_get(swigCPtr);
      SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent blend field following the same pattern.
  /// </summary>
  public SELLAVEXBlendState m_BlendAdditiveSrcColorInvSrcColor {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcColorInvSrcColor_set(swigCPtr, SELLAVEXBlendState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcColorInvSrcColor_get(swigCPtr);
      SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The last of the eight blend fields.
  /// </summary>
  public SELLAVEXBlendState m_BlendAdditiveSrcAlphaOne {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaOne_set(swigCPtr, SELLAVEXBlendState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaOne_get(swigCPtr);
      SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// First of three sampler state fields. No method in this class takes a SELLAVEXSamplerState
  /// argument, and ResetSamplers takes none, so these fields are only read and written here.
  /// </summary>
  public SELLAVEXSamplerState m_LinearWrapSamplerState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_LinearWrapSamplerState_set(swigCPtr, SELLAVEXSamplerState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_LinearWrapSamplerState_get(swigCPtr);
      SELLAVEXSamplerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXSamplerState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent sampler field following the same get and set pattern.
  /// </summary>
  public SELLAVEXSamplerState m_PointBlackBorderSamplerState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_PointBlackBorderSamplerState_set(swigCPtr, SELLAVEXSamplerState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_PointBlackBorderSamplerState_get(swigCPtr);
      SELLAVEXSamplerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXSamplerState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The last sampler field; zero gives null on read.
  /// </summary>
  public SELLAVEXSamplerState m_ShadowMapSamplerState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_ShadowMapSamplerState_set(swigCPtr, SELLAVEXSamplerState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_m_ShadowMapSamplerState_get(swigCPtr);
      SELLAVEXSamplerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXSamplerState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The text is forwarded to native code and no copy is kept on the managed side, so GetLastError
  /// always goes back to native code for its result.
  /// </summary>
  public void SetLastError(string _strLastError) {
    // The zero-handle test runs before any native call, so a wrapper without a pointer fails in
    // managed code instead of passing a zero pointer to native code. An owning wrapper reports
    // ObjectDisposedException with the message "this"; a non-owning one reports
    // NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetLastError(swigCPtr, _strLastError);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike SetLastError, this method has no zero-handle test, so with a zero handle the zero
  /// pointer goes straight to the native call.
  /// </summary>
  public string GetLastError() {
    string ret = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_GetLastError(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// None of the lifecycle calls changes swigCPtr or swigCMemOwn, so after ShutDown the handle is
  /// still non-zero and later calls still pass the handle test and reach native code.
  /// </summary>
  public void ShutDown() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_ShutDown(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards without arguments. The wrapper does not record whether this has already run, so
  /// repeated calls all reach native code.
  /// </summary>
  public void PostConstruct() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_PostConstruct(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// As with ShutDown, the handle stays as it is afterwards, and this call does not dispose the
  /// wrapper.
  /// </summary>
  public void PreDestruct() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_PreDestruct(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The coordinates are signed ints and the output is a raw byte pointer. The wrapper checks
  /// neither the coordinates against any size nor the storage behind the pointer, and passes both
  /// as they are.
  /// </summary>
  public virtual void ReadBackBufferPixel(int _ix, int _iY, SWIGTYPE_p_unsigned_char _pRGBA) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_ReadBackBufferPixel(swigCPtr, _ix, _iY, SWIGTYPE_p_unsigned_char.getCPtr(_pRGBA));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The two Begin2DMode overloads map to distinct native entry points suffixed _SWIG_0 and
  /// _SWIG_1. The parameterless form is therefore not a shorthand for any width and height computed
  /// here.
  /// </summary>
  public void Begin2DMode() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_Begin2DMode__SWIG_0(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Width and height are unsigned, so negative values cannot be passed; zero reaches native code
  /// unchecked, as does the virtual-resolution flag.
  /// </summary>
  public void Begin2DMode(uint _uiWidth, uint _uiHeight, bool _bUseVirtualResolution) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_Begin2DMode__SWIG_1(swigCPtr, _uiWidth, _uiHeight, _bUseVirtualResolution);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The wrapper keeps no begin/end counter, so an unmatched End2DMode or nested Begin2DMode calls
  /// are forwarded exactly as made.
  /// </summary>
  public void End2DMode() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_End2DMode(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A separate native pair from Begin2DMode and End2DMode; neither pair calls the other anywhere
  /// in this class.
  /// </summary>
  public void Begin2D() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_Begin2D(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwarded with no check that Begin2D came first.
  /// </summary>
  public void End2D() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_End2D(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Four floats are passed in red, green, blue, alpha order with no clamping here. For example,
  /// 1.5f for red reaches native code as 1.5f. Neither Clear overload takes a colour argument.
  /// </summary>
  public void SetClearColor(float _fRed, float _fGreen, float _fBlue, float _fAlpha) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetClearColor(swigCPtr, _fRed, _fGreen, _fBlue, _fAlpha);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the pointer inside the opaque wrapper is forwarded. The managed object is not kept, so
  /// GetPrimaryTarget later returns a new wrapper rather than this instance.
  /// </summary>
  public void SetPrimaryTarget(SWIGTYPE_p_SELLAVEXPrimaryTarget _pPrimaryTarget) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetPrimaryTarget(swigCPtr, SWIGTYPE_p_SELLAVEXPrimaryTarget.getCPtr(_pPrimaryTarget));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_SELLAVEXPrimaryTarget GetPrimaryTarget() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_GetPrimaryTarget(swigCPtr);
    // Zero gives null; otherwise a non-owning opaque wrapper is created on each call.
    SWIGTYPE_p_SELLAVEXPrimaryTarget ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXPrimaryTarget(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The mesh is passed by pointer only, and the wrapper keeps no reference to the mesh object.
  /// </summary>
  public virtual void SetStreamOutput(SELLAVEXMesh _pMesh) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetStreamOutput(swigCPtr, SELLAVEXMesh.getCPtr(_pMesh));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns nothing, so any result can only come back through the viewport object passed in.
  /// </summary>
  public virtual void GetViewPort(SELLAVEXViewPort _pViewPort) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_GetViewPort(swigCPtr, SELLAVEXViewPort.getCPtr(_pViewPort));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards without arguments; the wrapper does not check whether a scene is open.
  /// </summary>
  public virtual void SwapBuffers() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SwapBuffers(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The flag bits are passed as one int and are not interpreted here. The parameterless overload
  /// below uses a different native entry point, not this one with a value filled in.
  /// </summary>
  public virtual void Clear(int _iClearFlags) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_Clear__SWIG_0(swigCPtr, _iClearFlags);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls the _SWIG_1 entry point, separate from the flag-taking overload.
  /// </summary>
  public virtual void Clear() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_Clear__SWIG_1(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// No scene state is kept in the wrapper, so BeginScene and EndScene calls are forwarded as made,
  /// matched or not.
  /// </summary>
  public virtual void BeginScene() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_BeginScene(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwarded with no check that BeginScene came first.
  /// </summary>
  public virtual void EndScene() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_EndScene(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes no target argument; which target it restores is decided on the native side.
  /// </summary>
  public virtual void RestoreToPrimaryTarget() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_RestoreToPrimaryTarget(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The index is unsigned, so it cannot be negative, and no upper bound is checked here.
  /// </summary>
  public virtual void SetRenderTarget(SWIGTYPE_p_SELLAVEXRenderTarget _pRenderTarget, uint _uiIndex) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetRenderTarget(swigCPtr, SWIGTYPE_p_SELLAVEXRenderTarget.getCPtr(_pRenderTarget), _uiIndex);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The call blocks the calling thread for as long as the native call takes; there is no managed
  /// timeout.
  /// </summary>
  public virtual void StallUntilGPUIsIdle() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_StallUntilGPUIsIdle(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The viewport is passed by pointer; the wrapper keeps no copy.
  /// </summary>
  public virtual void SetViewport(SELLAVEXViewPort _viewPort) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetViewport(swigCPtr, SELLAVEXViewPort.getCPtr(_viewPort));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Four unsigned edges are passed in left, top, right, bottom order. The wrapper does not check
  /// that left is at most right or that top is at most bottom.
  /// </summary>
  public virtual void SetScissorRect(uint _uiLeft, uint _uiTop, uint _uiRight, uint _uiBottom) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetScissorRect(swigCPtr, _uiLeft, _uiTop, _uiRight, _uiBottom);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The count and a single pointer are passed unchanged, and the wrapper does not compare them.
  /// For a count of 3, the storage behind that pointer is what native code has to read the three
  /// viewports from.
  /// </summary>
  public virtual void SetMultipleViewports(uint _uiCount, SELLAVEXViewPort _pViewPorts) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetMultipleViewports(swigCPtr, _uiCount, SELLAVEXViewPort.getCPtr(_pViewPorts));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes a color-target count, a pointer to target pointers, one depth-stencil target and a
  /// depth slice index. None of them is checked against the others here.
  /// </summary>
  public virtual void SetRenderTargets(uint _uiCount, SWIGTYPE_p_p_SELLAVEXRenderTarget _ppColorTargets, SWIGTYPE_p_SELLAVEXDepthStencilTarget _pDepthStencilTarget, uint _uiDepthSliceToUse) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetRenderTargets(swigCPtr, _uiCount, SWIGTYPE_p_p_SELLAVEXRenderTarget.getCPtr(_ppColorTargets), SWIGTYPE_p_SELLAVEXDepthStencilTarget.getCPtr(_pDepthStencilTarget), _uiDepthSliceToUse);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Accepts any of the rasterizer fields above, for example the value read from
  /// m_FillWireFrameState, or any other wrapper of that type.
  /// </summary>
  public virtual void SetRasterizerState(SELLAVEXRasterizerState _rasterizerState) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetRasterizerState(swigCPtr, SELLAVEXRasterizerState.getCPtr(_rasterizerState));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Accepts any of the seven depth-stencil fields above or any other wrapper of that type.
  /// </summary>
  public virtual void SetDepthStencilState(SELLAVEXDepthStencilState _depthStencilState) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetDepthStencilState(swigCPtr, SELLAVEXDepthStencilState.getCPtr(_depthStencilState));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three SetBlendState overloads call _SWIG_0, _SWIG_1 and _SWIG_2 respectively. The shorter
  /// forms do not forward to this one with defaults chosen here, and the blend factors travel as a
  /// raw float pointer whose length is not checked.
  /// </summary>
  public virtual void SetBlendState(SELLAVEXBlendState _blendState, SWIGTYPE_p_float _pcBlendFactors, uint _uiSampleMask) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetBlendState__SWIG_0(swigCPtr, SELLAVEXBlendState.getCPtr(_blendState), SWIGTYPE_p_float.getCPtr(_pcBlendFactors), _uiSampleMask);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Omits the sample mask and calls its own native entry point.
  /// </summary>
  public virtual void SetBlendState(SELLAVEXBlendState _blendState, SWIGTYPE_p_float _pcBlendFactors) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetBlendState__SWIG_1(swigCPtr, SELLAVEXBlendState.getCPtr(_blendState), SWIGTYPE_p_float.getCPtr(_pcBlendFactors));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes only the blend state object and calls its own native entry point.
  /// </summary>
  public virtual void SetBlendState(SELLAVEXBlendState _blendState) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetBlendState__SWIG_2(swigCPtr, SELLAVEXBlendState.getCPtr(_blendState));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes no arguments; nothing about sampler fields on this object is changed in managed code.
  /// </summary>
  public virtual void ResetSamplers() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_ResetSamplers(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The slot index and stage value are passed as unsigned ints; the stage bits are not interpreted
  /// here.
  /// </summary>
  public virtual void SetConstantBuffer(SWIGTYPE_p_SELLAVEXConstantBuffer _constantBuffer, uint _uiSlotIndex, uint _uiStages) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetConstantBuffer(swigCPtr, SWIGTYPE_p_SELLAVEXConstantBuffer.getCPtr(_constantBuffer), _uiSlotIndex, _uiStages);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the texture pointer is passed; the wrapper checks no sizes or formats.
  /// </summary>
  public virtual void CopyBackBufferToTexture(SELLAVEXTexture _texture) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_CopyBackBufferToTexture(swigCPtr, SELLAVEXTexture.getCPtr(_texture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same forwarding as the back-buffer copy but calls the depth-buffer entry point.
  /// </summary>
  public virtual void CopyDepthBufferToTexture(SELLAVEXTexture _texture) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_CopyDepthBufferToTexture(swigCPtr, SELLAVEXTexture.getCPtr(_texture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The image is an opaque wrapper whose pointer is forwarded unchanged.
  /// </summary>
  public virtual void CopyBackBufferToImage(SWIGTYPE_p_SELLAVEXImage _image) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_CopyBackBufferToImage(swigCPtr, SWIGTYPE_p_SELLAVEXImage.getCPtr(_image));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native result. If an exception is pending, it is thrown and the result is
  /// discarded.
  /// </summary>
  public virtual bool TryBeginCritical() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_TryBeginCritical(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The wrapper does not track whether a critical section is held, so EndCritical is forwarded
  /// even without an earlier BeginCritical or successful TryBeginCritical.
  /// </summary>
  public virtual void BeginCritical() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_BeginCritical(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwarded without any managed-side pairing check.
  /// </summary>
  public virtual void EndCritical() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_EndCritical(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Blocks for as long as the native call takes; there is no timeout on the managed side.
  /// </summary>
  public virtual void WaitForPreviousFrame() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_WaitForPreviousFrame(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// No managed thread identity is recorded here, so the wrapper does not stop another thread from
  /// calling ReleaseThreadOwnership.
  /// </summary>
  public virtual void AcquireThreadOwnership() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_AcquireThreadOwnership(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwarded without checking which thread calls it.
  /// </summary>
  public virtual void ReleaseThreadOwnership() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_ReleaseThreadOwnership(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Four flags are passed in red, green, blue, alpha order.
  /// </summary>
  public virtual void SetColorMask(bool _bRed, bool _bGreen, bool _bBlue, bool _bAlpha) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_SetColorMask(swigCPtr, _bRed, _bGreen, _bBlue, _bAlpha);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the other object getters, this one has no zero test on the result: a zero native
  /// pointer yields a non-null wrapper around IntPtr.Zero, so a null check on the return value
  /// cannot detect it.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXGraphicsDescriptor GetDescriptor() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException();
    }
    SWIGTYPE_p_SELLAVEXGraphicsDescriptor ret = new SWIGTYPE_p_SELLAVEXGraphicsDescriptor(BrateZaEngine3DPINVOKE.SELLAVEXGraphicsSubSystem_GetDescriptor(swigCPtr), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  
  /// <summary>
  /// Set only in the constructor within this class and protected so derived classes can read it.
  /// Every handle test uses it to choose between ObjectDisposedException and
  /// NullReferenceException.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// For null it returns a HandleRef with no wrapper and a zero pointer, so null can be passed
  /// where native code expects a pointer. Otherwise it returns the stored HandleRef, which keeps
  /// that wrapper alive for the duration of the call.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXGraphicsSubSystem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  /// <summary>
  /// Assigned in the constructor and read by every member. It is private, so other classes reach it
  /// only through getCPtr.
  /// </summary>
  private HandleRef swigCPtr;
}
}
