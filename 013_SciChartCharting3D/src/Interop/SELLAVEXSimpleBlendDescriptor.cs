/*
 * Wraps a native blend descriptor that holds an enable flag plus separate source factor,
 * destination factor and operation settings for colour and for alpha. Each property forwards the
 * stored native pointer to a native getter or setter, then rethrows any exception queued by the
 * native side. Enum settings cross the boundary as int and are cast back without validation. Fill
 * takes a SELLAVEXBlendDescriptor and passes both native pointers to a native routine, but first
 * checks that this wrapper still has a non-zero handle.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
public partial class SELLAVEXSimpleBlendDescriptor : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable while a native call that uses the pointer is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag. Fill reads it to choose which exception to throw when the handle is zero.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXSimpleBlendDescriptor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXSimpleBlendDescriptor obj) {
    // A null wrapper becomes a zero pointer rather than a managed null dereference.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  ~SELLAVEXSimpleBlendDescriptor() {
      SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<SELLAVEXSimpleBlendDescriptor>(this);
      Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Suppressing finalization stops the finalizer from repeating the Dispose call.
    GC.SuppressFinalize(this);
  }

  public sbyte Enabled {
    set {
      // Enabled is passed to native code as a raw sbyte, with no conversion to or from bool.
      BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_Enabled_set(swigCPtr, value);
      // Native errors are queued and then rethrown here, right after the call that raised them.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_Enabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlend SrcBlend {
    set {
      // Cast to int for the native call; an enum value with no named member is sent unchanged.
      BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_SrcBlend_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The cast back from int does not check the value against eSELLAVEXBlend's named members.
      eSELLAVEXBlend ret = (eSELLAVEXBlend)BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_SrcBlend_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlend DestBlend {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_DestBlend_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlend ret = (eSELLAVEXBlend)BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_DestBlend_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlendOp BlendOp {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_BlendOp_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlendOp ret = (eSELLAVEXBlendOp)BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_BlendOp_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The alpha settings use their own native calls, separate from SrcBlend, DestBlend and BlendOp.
  /// </summary>
  public eSELLAVEXBlend SrcBlendAlpha {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlend ret = (eSELLAVEXBlend)BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlend DestBlendAlpha {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlend ret = (eSELLAVEXBlend)BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlendOp BlendOpAlpha {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlendOp ret = (eSELLAVEXBlendOp)BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Unlike the property accessors, Fill checks the handle before calling into native code.
  /// </summary>
  public void Fill(SELLAVEXBlendDescriptor _srcBlendDescriptor) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      // A zero handle on an owning wrapper is reported as ObjectDisposedException, and on a
      // non-owning wrapper as NullReferenceException.
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      else throw new System.NullReferenceException();
    }
    // A null _srcBlendDescriptor reaches native code as a zero pointer, because getCPtr maps null
    // to IntPtr.Zero.
    BrateZaEngine3DPINVOKE.SELLAVEXSimpleBlendDescriptor_Fill(swigCPtr, SELLAVEXBlendDescriptor.getCPtr(_srcBlendDescriptor));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates a native object owned by this wrapper; a construction error is thrown only after the
  /// pointer has been stored.
  /// </summary>
  public SELLAVEXSimpleBlendDescriptor() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXSimpleBlendDescriptor(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
