/*
 * Wraps a native blend-state object in a managed IDisposable. The public constructors create the
 * native object through BrateZaEngine3DPINVOKE, and Create then configures it from the native
 * handle of a blend descriptor.
 */
namespace SciChart.Charting3D.Interop {
using SciChart.Core.Helpers;
using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXBlendState : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper, so the wrapper stays reachable while a native call
  /// is using the pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper created the native object. Both public constructors pass true.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXBlendState(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXBlendState obj) {
    // A null wrapper becomes a zero handle, so a null descriptor still reaches the native call.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXBlendState() {
    FinalizerDebugHelper.DebugFinalizer<SELLAVEXBlendState>(this);

    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public SELLAVEXBlendState() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXBlendState__SWIG_0(), true) {
    // The native side records failures as a pending exception, which is rethrown here after each
    // call.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXBlendState(SELLAVEXBlendDescriptor _blendDescriptor) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXBlendState__SWIG_1(SELLAVEXBlendDescriptor.getCPtr(_blendDescriptor)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Create(SELLAVEXBlendDescriptor _blendDescriptor) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      else throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXBlendState_Create(swigCPtr, SELLAVEXBlendDescriptor.getCPtr(_blendDescriptor));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
