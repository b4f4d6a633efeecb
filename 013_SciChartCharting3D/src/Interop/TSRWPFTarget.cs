/*
 * Wraps a native render target of a given width and height that is tied to a rendering pipeline.
 * Callers can bind it, resolve the final image, read its pixels into caller memory, or swap its
 * pipeline. Most instance methods first check the native handle: a zero handle throws
 * ObjectDisposedException when this wrapper owned the object, or NullReferenceException when it
 * did not. After each native call, any pending native exception is retrieved and thrown. Pipeline
 * wrappers returned by GetRenderingPipeline do not own the native pipeline.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class TSRWPFTarget : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal TSRWPFTarget(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSRWPFTarget obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TSRWPFTarget() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<TSRWPFTarget>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The new native target is owned by this wrapper (true), and a null pipeline reaches native code
  /// as a zero pointer through getCPtr.
  /// </summary>
  public TSRWPFTarget(SWIGTYPE_p_SELLAVEXRenderingPipeline _pRenderingPipeline, uint _uiWidth, uint _uiHeight) : this(BrateZaEngine3DPINVOKE.new_TSRWPFTarget(SWIGTYPE_p_SELLAVEXRenderingPipeline.getCPtr(_pRenderingPipeline), _uiWidth, _uiHeight), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public IntPtr GetSurface() {
    // The surface pointer comes back as a raw IntPtr and is not wrapped, so no ownership is taken
    // on the managed side.
    IntPtr ret = BrateZaEngine3DPINVOKE.TSRWPFTarget_GetSurface(swigCPtr);
    return ret;
  }

  public uint GetWidth() {
    // A zero handle means there is no native object, and swigCMemOwn decides which exception is
    // thrown.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.TSRWPFTarget_GetWidth(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint GetHeight() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.TSRWPFTarget_GetHeight(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void ReadPixelsData(IntPtr _pDestPointer) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    // Native code writes pixel data to _pDestPointer, but no buffer size is passed, so sizing the
    // destination for this target's width and height is up to the caller.
    BrateZaEngine3DPINVOKE.TSRWPFTarget_ReadPixelsData(swigCPtr, _pDestPointer);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void ResolveFinalImage() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.TSRWPFTarget_ResolveFinalImage(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The method is virtual, so a subclass can override it; the base version performs the native
  /// bind.
  /// </summary>
  public virtual void Bind() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.TSRWPFTarget_Bind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRenderingPipeline(SWIGTYPE_p_SELLAVEXRenderingPipeline _pRenderingPipeline) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    // A null pipeline is passed as a zero pointer through getCPtr.
    BrateZaEngine3DPINVOKE.TSRWPFTarget_SetRenderingPipeline(swigCPtr, SWIGTYPE_p_SELLAVEXRenderingPipeline.getCPtr(_pRenderingPipeline));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_SELLAVEXRenderingPipeline GetRenderingPipeline() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.TSRWPFTarget_GetRenderingPipeline(swigCPtr);
    // A zero pointer yields null. Otherwise the ownership flag is false, so disposing the returned
    // wrapper does not free the native pipeline.
    SWIGTYPE_p_SELLAVEXRenderingPipeline ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXRenderingPipeline(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
