/*
 * Wraps a native sampler descriptor that lives behind a pointer, exposing each of its fields as a
 * property whose getter and setter call NativeBindings on the stored handle. The public
 * constructor allocates a new native object and makes this wrapper its owner, while the internal
 * constructor adopts an existing pointer with whatever ownership the caller passes. Dispose and
 * the finalizer both end in Dispose(bool), which deletes the native object only when the handle is
 * nonzero and owned, then zeroes the handle. After disposal, property calls hand a zero handle to
 * native code.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class SELLAVEXSamplerDescriptor : IDisposable {
  /// <summary>
  /// Holding the pointer in a HandleRef tied to this wrapper keeps the wrapper from being collected
  /// while a native call that received the handle is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; Dispose clears it before deleting so the
  /// delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXSamplerDescriptor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, so callers can pass null straight into a native call
  /// without a separate check.
  /// </summary>
  internal static HandleRef GetCPtr(SELLAVEXSamplerDescriptor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The disposing flag is not read by Dispose(bool), so finalization performs the same native
  /// cleanup as an explicit Dispose.
  /// </summary>
  ~SELLAVEXSamplerDescriptor() {
SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
     Dispose(false);
     
  }

  public void Dispose() {
     Dispose(true);
     // Once the native object has been released, the finalizer would have nothing left to do, so
     // it is skipped.
     GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock makes the ownership test, delete and handle reset one step, so two Dispose calls on
    // different threads cannot both reach the native delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        NativeBindings.delete_SELLAVEXSamplerDescriptor(swigCPtr);
      }
      // The handle is zeroed even for a non-owning wrapper, detaching it from a native object that
      // something else frees.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Enum values cross the native boundary as int, and the getter casts back without a range check,
  /// so a native value outside the enum's members comes back as an unnamed eSELLAVEXFilter value.
  /// </summary>
  public eSELLAVEXFilter m_MinFilter {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_MinFilter_set(swigCPtr, (int)value);
      // Each accessor checks the native exception state straight after the call. When
      // HasPendingException is true, the taken exception is thrown before any value is used.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSamplerDescriptor_m_MinFilter_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXFilter)ret;
    } 
  }

  public eSELLAVEXFilter m_MagFilter {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_MagFilter_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSamplerDescriptor_m_MagFilter_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXFilter)ret;
    } 
  }

  public eSELLAVEXFilter m_MipFilter {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_MipFilter_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSamplerDescriptor_m_MipFilter_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXFilter)ret;
    } 
  }

  public eSELLAVEXAddressingMode m_AddressModeU {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_AddressModeU_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSamplerDescriptor_m_AddressModeU_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXAddressingMode)ret;
    } 
  }

  public eSELLAVEXAddressingMode m_AddressModeV {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_AddressModeV_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSamplerDescriptor_m_AddressModeV_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXAddressingMode)ret;
    } 
  }

  public eSELLAVEXAddressingMode m_AddressModeW {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_AddressModeW_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSamplerDescriptor_m_AddressModeW_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXAddressingMode)ret;
    } 
  }

  public float m_fMipMapLodBias {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_fMipMapLodBias_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.SELLAVEXSamplerDescriptor_m_fMipMapLodBias_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Declared uint, so a negative anisotropy cannot be passed from managed code.
  /// </summary>
  public uint m_uiMaxAnisotropy {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public eSELLAVEXCompareFunc m_CompareFunc {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_CompareFunc_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXSamplerDescriptor_m_CompareFunc_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXCompareFunc)ret;
    } 
  }

  public SWIGTYPE_p_SELLAVEXColor4 m_BorderColor {
    set {
      // The setter passes only the handle obtained from GetHandleRef, not a managed copy of the
      // color.
      NativeBindings.SELLAVEXSamplerDescriptor_m_BorderColor_set(swigCPtr, SWIGTYPE_p_SELLAVEXColor4.GetHandleRef(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      // Each read builds a new SWIGTYPE_p_SELLAVEXColor4 around the returned pointer, so two reads
      // give two distinct wrapper objects; it is passed true as its second constructor argument.
      SWIGTYPE_p_SELLAVEXColor4 ret = new SWIGTYPE_p_SELLAVEXColor4(NativeBindings.SELLAVEXSamplerDescriptor_m_BorderColor_get(swigCPtr), true);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float m_fMinLod {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_fMinLod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.SELLAVEXSamplerDescriptor_m_fMinLod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float m_fMaxLod {
    set {
      NativeBindings.SELLAVEXSamplerDescriptor_m_fMaxLod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.SELLAVEXSamplerDescriptor_m_fMaxLod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The chained constructor stores the pointer and sets ownership before this body checks for a
  /// pending native exception, so the throw happens after the wrapper already holds the pointer.
  /// </summary>
  public SELLAVEXSamplerDescriptor() : this(NativeBindings.new_SELLAVEXSamplerDescriptor(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
