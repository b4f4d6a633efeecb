/*
 * Wraps a native blend descriptor with a single source and destination setting for color and for
 * alpha, each field reached through NativeBindings getters and setters on the stored handle.
 * Construction, ownership and disposal follow the same pattern as the other descriptor wrappers:
 * owned pointers are deleted once, under a lock, and the handle is then zeroed. Fill is the one
 * method with its own guard, refusing to call native code on a zero handle.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Property accessors carry no zero-handle check of their own; only Fill tests the handle before
/// calling native code.
/// </summary>
public class SELLAVEXSimpleBlendDescriptor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SELLAVEXSimpleBlendDescriptor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(SELLAVEXSimpleBlendDescriptor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXSimpleBlendDescriptor() {
SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
     Dispose(false);
     
  }

  public void Dispose() {
     Dispose(true);
     GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // Both a nonzero handle and ownership are required, so a wrapper around a borrowed pointer
      // never deletes it.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        NativeBindings.delete_SELLAVEXSimpleBlendDescriptor(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// The flag crosses the boundary as a raw sbyte with no conversion to or from bool, so any byte
  /// value the native side stores is returned as is.
  /// </summary>
  public sbyte Enabled {
    set {
      NativeBindings.SELLAVEXSimpleBlendDescriptor_Enabled_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      sbyte ret = NativeBindings.SELLAVEXSimpleBlendDescriptor_Enabled_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public eSELLAVEXBlend SrcBlend {
    set {
      NativeBindings.SELLAVEXSimpleBlendDescriptor_SrcBlend_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSimpleBlendDescriptor_SrcBlend_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      // The int from native code is cast to eSELLAVEXBlend without validation.
      return (eSELLAVEXBlend)ret;
    } 
  }

  public eSELLAVEXBlend DestBlend {
    set {
      NativeBindings.SELLAVEXSimpleBlendDescriptor_DestBlend_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSimpleBlendDescriptor_DestBlend_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXBlend)ret;
    } 
  }

  public eSELLAVEXBlendOp BlendOp {
    set {
      NativeBindings.SELLAVEXSimpleBlendDescriptor_BlendOp_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSimpleBlendDescriptor_BlendOp_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXBlendOp)ret;
    } 
  }

  public eSELLAVEXBlend SrcBlendAlpha {
    set {
      NativeBindings.SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXBlend)ret;
    } 
  }

  public eSELLAVEXBlend DestBlendAlpha {
    set {
      NativeBindings.SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXBlend)ret;
    } 
  }

  public eSELLAVEXBlendOp BlendOpAlpha {
    set {
      NativeBindings.SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXBlendOp)ret;
    } 
  }

  /// <summary>
  /// Passes this wrapper's handle and the handle of _srcBlendDescriptor to the native Fill routine,
  /// then raises any pending native exception.
  /// </summary>
  public void Fill(SELLAVEXBlendDescriptor _srcBlendDescriptor) {
    // A zero handle with the ownership flag still set throws ObjectDisposedException; otherwise
    // NullReferenceException. Dispose clears that flag when it frees an owned object, so a wrapper
    // disposed that way takes the NullReferenceException branch.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37607));
      throw new global::System.NullReferenceException();
    }
    // The source's handle comes from SELLAVEXBlendDescriptor.GetHandle; this method does not check
    // the source for null or disposal itself.
    NativeBindings.SELLAVEXSimpleBlendDescriptor_Fill(swigCPtr, SELLAVEXBlendDescriptor.GetHandle(_srcBlendDescriptor));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Allocates a new native descriptor and owns it, so Dispose or the finalizer will delete it.
  /// </summary>
  public SELLAVEXSimpleBlendDescriptor() : this(NativeBindings.new_SELLAVEXSimpleBlendDescriptor(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
