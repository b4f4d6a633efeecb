/*
 * Wraps a native rasterizer state behind a handle: both public constructors obtain a native
 * pointer through BrateZaEngine3DPINVOKE and own it, and Create hands a descriptor's handle to
 * native code. After each native call, any pending exception recorded by the interop layer is
 * rethrown.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXRasterizerState : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SELLAVEXRasterizerState(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper reachable while native calls use the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXRasterizerState obj) {
    // A null wrapper becomes a zero handle.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXRasterizerState() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public SELLAVEXRasterizerState() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXRasterizerState__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXRasterizerState(SELLAVEXRasterizerDescriptor _rasterizerDesc) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXRasterizerState__SWIG_1(SELLAVEXRasterizerDescriptor.getCPtr(_rasterizerDesc)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Create(SELLAVEXRasterizerDescriptor _rasterizerDesc) {
    // A zero handle with ownership set signals disposal; otherwise no native object was ever
    // attached.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }

    BrateZaEngine3DPINVOKE.SELLAVEXRasterizerState_Create(swigCPtr, SELLAVEXRasterizerDescriptor.getCPtr(_rasterizerDesc));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
