/*
 * Wraps a native viewport record: an integer top-left corner, unsigned width and height, and a
 * float depth range, each read and written through NativeBindings on the stored handle. The object
 * is either created empty, created from six values in one native call, or adopted from an existing
 * pointer through the internal constructor. Disposal deletes the native record only when this
 * wrapper owns it, then zeroes the handle.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class SELLAVEXViewPort : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Stores ownership before the handle; cMemoryOwn decides whether Dispose will delete the
  /// pointer.
  /// </summary>
  internal SELLAVEXViewPort(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(SELLAVEXViewPort obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXViewPort() {
SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
     Dispose(false);
     
  }

  public void Dispose() {
     Dispose(true);
     GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // With swigCMemOwn false, only the handle reset below runs and the native viewport is left
      // alone.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        NativeBindings.delete_SELLAVEXViewPort(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Signed, so the corner can be negative, unlike Width and Height.
  /// </summary>
  public int TopLeftX {
    set {
      NativeBindings.SELLAVEXViewPort_TopLeftX_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXViewPort_TopLeftX_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int TopLeftY {
    set {
      NativeBindings.SELLAVEXViewPort_TopLeftY_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXViewPort_TopLeftY_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Declared uint, so widths are never negative on the managed side.
  /// </summary>
  public uint Width {
    set {
      NativeBindings.SELLAVEXViewPort_Width_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXViewPort_Width_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint Height {
    set {
      NativeBindings.SELLAVEXViewPort_Height_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXViewPort_Height_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The setters pass depths straight through; nothing here checks that MinDepth stays below
  /// MaxDepth.
  /// </summary>
  public float MinDepth {
    set {
      NativeBindings.SELLAVEXViewPort_MinDepth_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.SELLAVEXViewPort_MinDepth_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float MaxDepth {
    set {
      NativeBindings.SELLAVEXViewPort_MaxDepth_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.SELLAVEXViewPort_MaxDepth_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native viewport through the parameterless native constructor and takes ownership
  /// of it.
  /// </summary>
  public SELLAVEXViewPort() : this(NativeBindings.new_SELLAVEXViewPort(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// All six arguments go to one native constructor call in the order x, y, width, height, minZ,
  /// maxZ; for example (0, 0, 800, 600, 0f, 1f) describes an 800 by 600 area at the origin with
  /// depth from 0 to 1.
  /// </summary>
  public SELLAVEXViewPort(int _x, int _y, uint _width, uint _height, float _minZ, float _maxZ) : this(NativeBindings.new_SELLAVEXViewPort__SWIG_1(_x, _y, _width, _height, _minZ, _maxZ), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
