/*
 * Wraps a native solid mesh built from a SELLAVEXMesh and renders it with a shader effect,
 * optionally in selection mode. Like the line mesh, it keeps its own pointer and gives the base an
 * upcast one. Every call checks the pointer, forwards, then rethrows any pending native exception.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
public class BRATETORSolidMesh : BRATETORMesh {
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn goes to the base, whose swigCMemOwn the guards read.
  /// </summary>
  internal BRATETORSolidMesh(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORSolidMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORSolidMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Builds an owning wrapper. A null mesh argument is passed as a zero handle.
  /// </summary>
  public BRATETORSolidMesh(SELLAVEXMesh _pMesh) : this(BrateZaEngine3DPINVOKE.new_BRATETORSolidMesh(SELLAVEXMesh.getCPtr(_pMesh)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The two Render overloads map to separate native entry points, and this one adds the selection
  /// flag.
  /// </summary>
  public void Render(SELLAVEXShaderEffect _pShaderEffect, bool _bSelection) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORSolidMesh_Render__SWIG_0(swigCPtr, SELLAVEXShaderEffect.getCPtr(_pShaderEffect), _bSelection);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Render(SELLAVEXShaderEffect _pShaderEffect) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORSolidMesh_Render__SWIG_1(swigCPtr, SELLAVEXShaderEffect.getCPtr(_pShaderEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
