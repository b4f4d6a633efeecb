/*
 * Wraps a native block of gradient shader parameters behind a handle. The public constructor has
 * the native side allocate the block and takes ownership of it, while the internal constructor
 * wraps an existing pointer with caller-chosen ownership. Each property forwards reads and writes
 * to native accessor functions through the held handle. After each native call the code checks the
 * pending-exception flag, so native errors surface as managed exceptions.
 */
namespace SciChart.Charting3D.Interop {
    
using System;
using System.Runtime.InteropServices;
    
/// <summary>
///  - Contains parameters for the gradient shader functions. 
/// </summary>
public partial class BRATETORGradientParams : IDisposable {
  /// <summary>
  /// Handle to the native block; HandleRef keeps this wrapper reachable while a native call that
  /// receives it is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper allocated the native block through the public constructor, false for
  /// wrappers around pointers owned elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORGradientParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so native calls can be given a missing object without a
  /// managed null dereference.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORGradientParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was not called, because Dispose suppresses finalization.
  /// </summary>
  ~BRATETORGradientParams() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

/// <summary>
///  - safe minmax range on Y axis to avoid div by zero and clamp to range (0,1) 
/// </summary>
  public SELLAVEXVector4 m_vYMinMaxFactor {
    set {
      // The value's pointer comes from getCPtr, so a null vector reaches the native setter as a
      // zero pointer.
      BrateZaEngine3DPINVOKE.BRATETORGradientParams_m_vYMinMaxFactor_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      // Checked right after the native call, so an error raised there is thrown here instead of
      // being lost.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGradientParams_m_vYMinMaxFactor_get(swigCPtr);
      // A zero pointer yields null; otherwise the wrapper is created with ownership false, so
      // disposing it does not free anything in this block.
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - safe minmax range on X axis to avoid div by zero and clamp to range (0,1) 
/// </summary>
  public SELLAVEXVector4 m_vXMinMaxFactor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGradientParams_m_vXMinMaxFactor_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGradientParams_m_vXMinMaxFactor_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - safe minmax range on Z axis to avoid div by zero and clamp to range (0,1) 
/// </summary>
  public SELLAVEXVector4 m_vZMinMaxFactor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGradientParams_m_vZMinMaxFactor_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGradientParams_m_vZMinMaxFactor_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - X = GradientDepthLength, YZW = Light options @<para />
/// </summary>
  public SELLAVEXVector4 m_vParams {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGradientParams_m_vParams_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGradientParams_m_vParams_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Ownership is true because the block allocated by this native call belongs to this wrapper.
  /// </summary>
  public BRATETORGradientParams() : this(BrateZaEngine3DPINVOKE.new_BRATETORGradientParams(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Finalization is suppressed after explicit disposal, so the finalizer does not run the release
  /// a second time.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

}

}
