/*
 * Wraps a native point marker whose kind, texture, mesh and point size are set at construction,
 * and forwards vertex, material, opacity and draw calls to it. Each forwarding method checks the
 * native pointer, calls through BrateZaEngine3DPINVOKE, then rethrows any pending native
 * exception. Lifetime follows the dispose pattern, with a finalizer as the fallback when Dispose
 * is not called.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
public partial class BRATETORPointMarker : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper created the native object. The guards use it to choose between
  /// ObjectDisposedException and NullReferenceException when the handle is zero.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORPointMarker(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null marker maps to a zero handle, so it reaches native code as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORPointMarker obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

/// <summary>
/// Runs only if Dispose() was not called, because Dispose() suppresses finalization. It passes
/// false, the pattern's flag for a call that comes from the finalizer.
/// </summary>
~BRATETORPointMarker() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The enum is sent as its int value, and a null texture or mesh becomes a zero handle through
  /// getCPtr. The new wrapper owns the native object.
  /// </summary>
  public BRATETORPointMarker(eBRATETOR_POINT_MARKER_TYPE _eType, SELLAVEXTexture _pTexture, SELLAVEXIndexedMesh _pMesh, float _fPointSize) : this(BrateZaEngine3DPINVOKE.new_BRATETORPointMarker((int)_eType, SELLAVEXTexture.getCPtr(_pTexture), SELLAVEXIndexedMesh.getCPtr(_pMesh), _fPointSize), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Vertices arrive as an opaque native-pointer wrapper rather than a managed array, so nothing is
  /// pinned here.
  /// </summary>
  public void SetVertices(SWIGTYPE_p_sIMVertex _paVertices, int iVertCount, bool _bHasTransparentColors) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointMarker_SetVertices(swigCPtr, SWIGTYPE_p_sIMVertex.getCPtr(_paVertices), iVertCount, _bHasTransparentColors);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Draw(bool _bUseClipping) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointMarker_Draw(swigCPtr, _bUseClipping);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void DrawForSelection(bool _bUseClipping) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointMarker_DrawForSelection(swigCPtr, _bUseClipping);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMaterial(SELLAVEXMaterial _material) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointMarker_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetOpacity(float _fOpacity) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPointMarker_SetOpacity(swigCPtr, _fOpacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public BRATETORPointsMesh GetMesh() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPointMarker_GetMesh(swigCPtr);
    // The mesh is wrapped as non-owning (false), so the returned object does not claim the native
    // mesh. A null native pointer yields null, and each call builds a new wrapper.
    BRATETORPointsMesh ret = (cPtr == IntPtr.Zero) ? null : new BRATETORPointsMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public eBRATETOR_POINT_MARKER_TYPE GetType() {
    // Converts the int returned by native code back to the enum type.
    int ret = BrateZaEngine3DPINVOKE.BRATETORPointMarker_GetType(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (eBRATETOR_POINT_MARKER_TYPE)ret;
  }

}

}
