/*
 * Wraps a native depth-stencil state object. It is built through BrateZaEngine3DPINVOKE,
 * configured by Create from a descriptor, and exposes the stencil reference value as a uint
 * property read and written directly on the native object. Every native call is followed by a
 * check that rethrows any exception the native side left pending.
 */
namespace SciChart.Charting3D.Interop {
using SciChart.Core.Helpers;
using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXDepthStencilState : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Records whether this wrapper created the native object. The public constructors pass true, and
  /// the internal constructor takes the caller's choice.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXDepthStencilState(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXDepthStencilState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~SELLAVEXDepthStencilState() {
    FinalizerDebugHelper.DebugFinalizer<SELLAVEXDepthStencilState>(this);

    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Holds no managed copy: each get and set reaches the native object, so the value read is
  /// whatever native code last stored.
  /// </summary>
  public uint m_uiStencilRef {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilState_m_uiStencilRef_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilState_m_uiStencilRef_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXDepthStencilState() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXDepthStencilState__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXDepthStencilState(SELLAVEXDepthStencilDescriptor _depthStencilDesc) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXDepthStencilState__SWIG_1(SELLAVEXDepthStencilDescriptor.getCPtr(_depthStencilDesc)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Create(SELLAVEXDepthStencilDescriptor _depthStencilDesc) {
    // Guards the native call against a zero handle. An owning wrapper throws
    // ObjectDisposedException, and a non-owning one throws NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      else throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilState_Create(swigCPtr, SELLAVEXDepthStencilDescriptor.getCPtr(_depthStencilDesc));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
