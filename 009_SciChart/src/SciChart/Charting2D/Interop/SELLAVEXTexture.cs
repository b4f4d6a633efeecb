/*
 * Wraps a native texture through an owned handle: the public constructor allocates it natively and
 * takes ownership, Create sizes it, and the getters read its dimensions back. After every native
 * call the code checks the pending-exception flag, so an error the native side recorded is thrown
 * here as a managed exception.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// Managed wrapper over a native engine texture.
/// </summary>
public class SELLAVEXTexture : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose or the finalizer deletes cPtr; pass false for a pointer
  /// that something else frees.
  /// </summary>
  internal SELLAVEXTexture(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXTexture obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Same result as getCPtr; a null wrapper gives a zero handle.
  /// </summary>
  internal static HandleRef GetCPtr(SELLAVEXTexture obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXTexture() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Frees the native object once, and only when this wrapper owns it.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    // The lock and the zeroed handle make a second Dispose, or the finalizer after Dispose, skip
    // the delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_SELLAVEXTexture(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public SELLAVEXTexture() : this(NativeMethods.new_SELLAVEXTexture(), true) {
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates the native texture storage; pixels may be IntPtr.Zero for an empty texture.
  /// </summary>
  public bool Create(uint width, uint height, int mipLevels, eSELLAVEXTextureFormat format, IntPtr pixels, bool renderTarget) {
    // The format enum is passed as its int value, and the native bool result is returned
    // unchanged.
    bool ret = NativeMethods.SELLAVEXTexture_Create(swigCPtr, width, height, mipLevels, (int)format, pixels, renderTarget);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint GetWidth() {
    uint ret = NativeMethods.SELLAVEXTexture_GetWidth(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint GetHeight() {
    uint ret = NativeMethods.SELLAVEXTexture_GetHeight(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
