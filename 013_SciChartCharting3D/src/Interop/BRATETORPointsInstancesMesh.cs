/*
 * Wraps a native points-instances mesh in a managed class that derives from BRATETORPointsMesh.
 * Each public method follows the same pattern: it checks that the native handle is still set,
 * forwards its arguments to a BrateZaEngine3DPINVOKE entry point, and then rethrows any exception
 * the native call left pending. The handle is set by the internal constructor and zeroed by
 * Dispose. Calls made after that fail on the managed side before reaching native code.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORPointsInstancesMesh : BRATETORPointsMesh {
  /// <summary>
  /// Pointer to the native object as this derived type. HandleRef keeps this wrapper reachable for
  /// the length of each native call. Dispose zeroes it, and every method's guard checks for that
  /// zero.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the pointer after the native upcast, so base members address the same
  /// object viewed as the base type. This class keeps the original pointer. The ownership flag goes
  /// to the base unchanged.
  /// </summary>
  internal BRATETORPointsInstancesMesh(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass a missing mesh to native functions
  /// as a null pointer instead of throwing.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORPointsInstancesMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Both steps run under a lock on this object. The handle is zeroed before the base releases
  /// anything, so a later call on this wrapper hits the guard instead of using a stale pointer.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates the native mesh from a point size and an existing indexed mesh, and marks it as owned.
  /// A null pointsMesh becomes a zero pointer through getCPtr. A native failure during construction
  /// surfaces here as a managed exception.
  /// </summary>
  public BRATETORPointsInstancesMesh(float pointSize, SELLAVEXIndexedMesh pointsMesh) : this(BrateZaEngine3DPINVOKE.new_BRATETORPointsInstancesMesh(pointSize, SELLAVEXIndexedMesh.getCPtr(pointsMesh)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetVertexColor(uint color) {
    // A zero handle means disposed or never valid. An owning wrapper reports
    // ObjectDisposedException. A non-owning one reports NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_SetVertexColor(swigCPtr, color);
    // Native errors are not thrown across the boundary. They are recorded as pending and must be
    // rethrown right after the call, or they would surface later on an unrelated call.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetVertex3(float x, float y, float z) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_SetVertex3(swigCPtr, x, y, z);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This overload takes a single size. The overload below takes separate sizeX and sizeZ values,
  /// and each goes to its own native entry point.
  /// </summary>
  public override void SetVertex4(float x, float y, float z, float size) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_SetVertex4__SWIG_0(swigCPtr, x, y, z, size);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Not an override, so it is reachable only through a reference typed as this class.
  /// </summary>
  public void SetVertex4(float x, float y, float z, float sizeX, float sizeZ) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_SetVertex4__SWIG_1(swigCPtr, x, y, z, sizeX, sizeZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetSelectionId(ulong selectionId) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_SetSelectionId(swigCPtr, selectionId);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetOpacity(float opacity) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_SetOpacity(swigCPtr, opacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only forwards to native code. No managed state changes here, so later setter calls still reach
  /// the native side.
  /// </summary>
  public override void Freeze() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_Freeze(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Draw() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_Draw__SWIG_0(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The four Draw overloads map one-to-one onto four numbered native entry points. Adding or
  /// reordering overloads must keep that pairing.
  /// </summary>
  public override void Draw(bool _bUseClipping) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_Draw__SWIG_1(swigCPtr, _bUseClipping);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void DrawForSelection(bool _bUseClipping) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_DrawForSelection(swigCPtr, _bUseClipping);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null effect is passed as a zero pointer through getCPtr.
  /// </summary>
  public override void Draw(SELLAVEXShaderEffect _pShaderEffect) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_Draw__SWIG_2(swigCPtr, SELLAVEXShaderEffect.getCPtr(_pShaderEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Adds the instance-loop flag and is not an override, so base-typed callers cannot see it.
  /// </summary>
  public void Draw(SELLAVEXShaderEffect _pShaderEffect, bool _bLoopOnInstances) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_Draw__SWIG_3(swigCPtr, SELLAVEXShaderEffect.getCPtr(_pShaderEffect), _bLoopOnInstances);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes the same arguments as the two-argument Draw but calls a separate native entry point.
  /// </summary>
  public void DrawOpaque(SELLAVEXShaderEffect _pShaderEffect, bool _bLoopOnInstances) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointsInstancesMesh_DrawOpaque(swigCPtr, SELLAVEXShaderEffect.getCPtr(_pShaderEffect), _bLoopOnInstances);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
