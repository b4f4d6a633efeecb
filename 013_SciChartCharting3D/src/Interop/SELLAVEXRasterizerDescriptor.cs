/*
 * Holds a native rasterizer description and exposes each of its fields as a property. Every getter
 * and setter calls straight through BrateZaEngine3DPINVOKE on the wrapped pointer. Nothing is
 * cached on the managed side, so a read returns the current native field and a write changes the
 * native object at once. After each native call, any pending native exception is retrieved and
 * thrown. The public constructor's wrapper owns its native object and releases it through Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXRasterizerDescriptor : IDisposable {
  /// <summary>
  /// Pointer to the native descriptor, wrapped in a HandleRef so the wrapper stays reachable while
  /// a native call uses it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native object and is responsible for releasing it on dispose.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXRasterizerDescriptor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXRasterizerDescriptor obj) {
    // Null maps to a zero pointer, so a missing descriptor can be passed to native code without a
    // check by the caller.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXRasterizerDescriptor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<SELLAVEXRasterizerDescriptor>(this);
    // This runs only when Dispose was not called, and the false argument tells Dispose(bool) that
    // the call comes from the finalizer.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Prevents the finalizer from disposing the same native object a second time.
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Allocates a fresh native descriptor, and the true flag makes this wrapper its owner.
  /// </summary>
  public SELLAVEXRasterizerDescriptor() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXRasterizerDescriptor(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public eSELLAVEXFillMode FillMode {
    set {
      // The enum is sent as its int value, so eSELLAVEXFillMode members must match the native
      // numbering.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_FillMode_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The int is cast back without validation, so an unknown native value yields an enum value
      // with no named member.
      eSELLAVEXFillMode ret = (eSELLAVEXFillMode)BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_FillMode_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXCullMode CullMode {
    set {
      // Uses the same int round trip as FillMode, and the read is likewise unvalidated.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_CullMode_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXCullMode ret = (eSELLAVEXCullMode)BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_CullMode_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public sbyte FrontIsCounterClockwise {
    set {
      // The sbyte is forwarded unchanged, with no range check or conversion to bool on this side.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int DepthBias {
    set {
      // The int is written as given, and no range or sign check happens here.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_DepthBias_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_DepthBias_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float DepthBiasClamp {
    set {
      // The float passes through unchanged, including NaN or infinity.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_DepthBiasClamp_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_DepthBiasClamp_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float SlopeScaledDepthBias {
    set {
      // Like DepthBiasClamp, the float reaches the native field with no clamping here.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public sbyte DepthClipEnable {
    set {
      // Forwarded unchanged, the same way as FrontIsCounterClockwise.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_DepthClipEnable_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_DepthClipEnable_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public sbyte ScissorEnable {
    set {
      // Written straight to the native field, and the getter reads the stored sbyte back on every
      // access.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_ScissorEnable_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_ScissorEnable_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public sbyte MultisampleEnable {
    set {
      // This sbyte flag goes to the native field unchanged, like the other flag properties.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_MultisampleEnable_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_MultisampleEnable_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public sbyte AntialiasedLineEnable {
    set {
      // Forwarded unchanged. The getter reflects whatever native code last stored, including
      // changes made outside this wrapper.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float LineWidth {
    set {
      // The float is passed to the native field without checks, and the getter reads it anew each
      // time.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_LineWidth_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_LineWidth_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float PointSize {
    set {
      // Handled like LineWidth: no validation, no caching, one native call per access.
      BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_PointSize_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXRasterizerDescriptor_PointSize_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
