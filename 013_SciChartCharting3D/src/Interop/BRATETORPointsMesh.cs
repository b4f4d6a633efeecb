/*
 * Wraps a native points mesh so managed code can give it vertices, colour, opacity and selection
 * ids and then draw it. Each method checks that the object is not disposed, then forwards to a
 * native entry point with the stored handle. After the call it rethrows any exception the native
 * side left pending. The methods are virtual, so a subclass can send the same calls to its own
 * native functions.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop 
{
public class BRATETORPointsMesh : BRATETORMesh {
  /// <summary>
  /// Holds this type's own native pointer; the base class keeps a separately upcast one. HandleRef
  /// keeps this wrapper reachable until each native call returns, and an IntPtr.Zero handle marks
  /// the object as disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// The base receives the pointer converted to the base native type, while this class stores the
  /// pointer unconverted; cMemoryOwn is passed through unchanged.
  /// </summary>
  internal BRATETORPointsMesh(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORPointsMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  /// <summary>
  /// Null maps to a zero handle, so a missing mesh reaches native code as a null pointer instead of
  /// raising a NullReferenceException here.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORPointsMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  /// <summary>
  /// Zeroes the handle before base disposal, under the same lock, so from then on every method here
  /// throws ObjectDisposedException instead of passing a stale pointer.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      base.Dispose(disposing);
    }
  }
  public virtual void SetVertexColor(uint color) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_SetVertexColor(swigCPtr, color);
    // The native call can record an exception instead of throwing across the boundary; it is
    // rethrown here, and every wrapper below repeats this check after its call.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetVertex3(float x, float y, float z) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_SetVertex3(swigCPtr, x, y, z);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetVertex4(float x, float y, float z, float size) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_SetVertex4(swigCPtr, x, y, z, size);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetSelectionId(ulong selectionId) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_SetSelectionId(swigCPtr, selectionId);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetOpacity(float _fOpacity) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_SetOpacity(swigCPtr, _fOpacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual float GetOpacity() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    float ret = BrateZaEngine3DPINVOKE.BRATETORPointsMesh_GetOpacity(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void Freeze() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_Freeze(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each of the three Draw overloads reaches its own native entry point, and the flag is forwarded
  /// unchanged.
  /// </summary>
  public virtual void Draw(bool _bUseSelection) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_Draw__SWIG_0(swigCPtr, _bUseSelection);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void Draw() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_Draw__SWIG_1(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void DrawForSelection(bool _bUseSelection) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_DrawForSelection(swigCPtr, _bUseSelection);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void Draw(SELLAVEXShaderEffect _pShaderEffect) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_Draw__SWIG_2(swigCPtr, SELLAVEXShaderEffect.getCPtr(_pShaderEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands the mesh all its points at once; the array is pinned only for the call.
  /// </summary>
  public virtual void SetVertices(sIMVertex[] vertices, int vertCount, bool hasTransparentColors) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    unsafe {
    // Fixed on a null or empty array yields a null pointer, so an empty array with vertCount 0
    // passes IntPtr.Zero. The pointer is valid only inside this block, and vertCount is not
    // checked against vertices.Length.
    fixed (sIMVertex* ptrToVertices = vertices) {
    BrateZaEngine3DPINVOKE.BRATETORPointsMesh_SetVertices(swigCPtr, (IntPtr)ptrToVertices, vertCount, hasTransparentColors);
    }
    }
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
