/*
 * Wraps a native rendering pipeline behind a handle so managed code can begin and end a pass,
 * attach a scene world and resize it. Every public method first checks the handle. A zero handle
 * throws ObjectDisposedException if this wrapper owned and freed the object, and
 * NullReferenceException if it never owned one. After each native call, any exception the native
 * side left pending is taken and rethrown here. Dispose and the finalizer both go through
 * Dispose(bool), which frees an owned native object once and then zeroes the handle.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class BRATETOR2DRenderingPipeline : global::System.IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the length of each native call that receives the
  /// pointer. It is replaced with a zero handle on dispose.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef nativeHandle;
  /// <summary>
  /// True only while this wrapper must free the native object. It is cleared before the free so a
  /// repeated dispose does not free twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETOR2DRenderingPipeline(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    nativeHandle = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef GetHandleRef(BRATETOR2DRenderingPipeline obj) {
    // A null wrapper becomes a zero pointer, so native code receives null instead of the caller
    // hitting a managed NullReferenceException.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.nativeHandle;
  }

  /// <summary>
  /// Public construction creates a new native object and takes ownership. If creation left an
  /// exception pending, it is thrown before the object is returned.
  /// </summary>
  public BRATETOR2DRenderingPipeline() : this(NativeMethods.ptl(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public void Begin() {
    // The owner flag tells a disposed owner apart from a non-owning wrapper with no pointer.
    // Begin, End, SetWorld and Resize all use this same guard.
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37750));
      }
      throw new global::System.NullReferenceException();
    }
    NativeMethods.ptm(nativeHandle);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public void End() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37747));
      }
      throw new global::System.NullReferenceException();
    }
    NativeMethods.ptn(nativeHandle);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public virtual void SetWorld(SWIGTYPE_p_SELLAVEXSceneWorldInterface _pSceneWorld) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37756));
      }
      throw new global::System.NullReferenceException();
    }
    NativeMethods.pto(nativeHandle, SWIGTYPE_p_SELLAVEXSceneWorldInterface.GetHandleRef(_pSceneWorld));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public virtual void Resize(uint _uiNewWidth, uint _uiNewHeight) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37753));
      }
      throw new global::System.NullReferenceException();
    }
    NativeMethods.ptp(nativeHandle, _uiNewWidth, _uiNewHeight);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  ~BRATETOR2DRenderingPipeline() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETOR2DRenderingPipeline>(this);
    // The finalizer passes false. Dispose(bool) here frees the same way either way.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Once the native object is released, the finalizer has nothing left to do, so it is
    // suppressed.
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes a finalizer-thread dispose with an explicit one, so the native free runs
    // at most once.
    lock(this) {
      if (nativeHandle.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.ptq(nativeHandle);
        }
        nativeHandle = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }
}

}
