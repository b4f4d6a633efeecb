/*
 * Wraps a native mesh object and gets and sets its material through P/Invoke. The public
 * constructor has the native side create a mesh and takes ownership of it, while the internal one
 * wraps an existing pointer. Each method checks for a zero handle before calling native code and
 * afterwards rethrows any exception left pending.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class BRATETORMesh : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORMesh(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORMesh() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The new native mesh is wrapped with ownership true, and a failure during native creation
  /// surfaces as the pending exception.
  /// </summary>
  public BRATETORMesh() : this(BrateZaEngine3DPINVOKE.new_BRATETORMesh(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMaterial(SELLAVEXMaterial _material) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // The material crosses as a raw native pointer; a null material passes a zero pointer.
    BrateZaEngine3DPINVOKE.BRATETORMesh_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXMaterial GetMaterial() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // The returned pointer is wrapped with ownership false, so this material wrapper does not own
    // the native material.
    SELLAVEXMaterial ret = new SELLAVEXMaterial(BrateZaEngine3DPINVOKE.BRATETORMesh_GetMaterial(swigCPtr), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
