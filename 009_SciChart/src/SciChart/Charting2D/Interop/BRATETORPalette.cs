/*
 * Wraps a native palette object behind a handle, creating it through NativeMethods in the
 * constructors and deleting it on Dispose or finalization. Each instance method checks the handle,
 * calls the matching native function, then throws any exception the native side left pending in
 * NativeMethods.ExceptionState. swigCMemOwn records whether this wrapper must delete the native
 * object.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Helpers;

namespace SciChart.Charting2D.Interop {
public partial class BRATETORPalette : IDisposable {
  /// <summary>
  /// Pairing the pointer with this wrapper keeps the wrapper reachable during a native call; it
  /// becomes zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Cleared before the native delete, so a repeated Dispose cannot delete the same object twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORPalette(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets native calls take a null palette by passing a zero handle instead.
  /// </summary>
  internal static HandleRef GetHandleRef(BRATETORPalette obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORPalette() {
                 FinalizerDebugHelper.DebugFinalizer<BRATETORPalette>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serializes concurrent Dispose calls; the handle is zeroed even when not owned, so
  /// later calls hit the handle check instead of native code.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_BRATETORPalette(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Owning wrappers: each constructor passes true, so Dispose deletes the native palette.
  /// </summary>
  public BRATETORPalette() : this(NativeMethods.new_BRATETORPalette__SWIG_0(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public BRATETORPalette(uint[] _puiColors, uint _uiColorCount, eSELLAVEXTextureFormat _format) : this(CreatePalette( _puiColors, _uiColorCount, _format ), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public BRATETORPalette(uint[] _puiColors, uint _uiColorCount) : this(CreatePalette( _puiColors, _uiColorCount ), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public SELLAVEXTexture GetTexture() {
    // A zero handle stops the call before it reaches native code.
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new ObjectDisposedException("Object has been disposed");
      throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = NativeMethods.BRATETORPalette_GetTexture(swigCPtr);
    // A zero native pointer maps to null; otherwise the texture is wrapped with false as its
    // ownership flag.
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    // Native errors arrive as a pending exception rather than a return value, so this check must
    // follow the native call.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Refills the palette's texture with the first colorCount colours.
  /// </summary>
  public void Init(uint[] _puiColors, uint _uiColorCount, eSELLAVEXTextureFormat _format) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new ObjectDisposedException("Object has been disposed");
      throw new global::System.NullReferenceException();
    }
    NativeMethods.BRATETORPalette_Init(swigCPtr, _puiColors, _uiColorCount, (int)_format);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public SELLAVEXVector4 GetPaletteSize() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new ObjectDisposedException("Object has been disposed");
      throw new global::System.NullReferenceException();
    }
    // Unlike GetTexture, the returned pointer is wrapped without a zero check.
    SELLAVEXVector4 ret = new SELLAVEXVector4(NativeMethods.BRATETORPalette_GetPaletteSize(swigCPtr), false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  public uint GetOptimizedIndex(uint _uiColorIndex) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new ObjectDisposedException("Object has been disposed");
      throw new global::System.NullReferenceException();
    }
    uint ret = NativeMethods.BRATETORPalette_GetOptimizedIndex(swigCPtr, _uiColorIndex);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Static, so it needs no handle and skips the disposed check.
  /// </summary>
  public static uint GetNoOverrideColorCode() {
    uint ret = NativeMethods.BRATETORPalette_GetNoOverrideColorCode();
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

}
}
