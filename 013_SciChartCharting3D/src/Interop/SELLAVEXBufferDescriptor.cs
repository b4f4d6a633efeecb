/*
 * Wraps a native buffer descriptor record in a disposable managed object whose properties read and
 * write that record's fields directly through BrateZaEngine3DPINVOKE. The public constructor
 * creates a new native record and owns it. The internal constructor wraps a pointer obtained
 * elsewhere, and getCPtr hands the pointer back to other native calls. Every accessor checks for a
 * pending native exception right after its call, so native failures reach the caller as managed
 * exceptions. The finalizer and Dispose both route into Dispose(bool).
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXBufferDescriptor : IDisposable {
  /// <summary>
  /// The pointer is held in a HandleRef tied to this wrapper, which keeps the wrapper reachable for
  /// the length of each native call that receives it, so the finalizer cannot run in the middle of
  /// that call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Records whether this wrapper owns the native record: true when the public constructor created
  /// it, otherwise whatever value the code wrapping an existing pointer passes in.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXBufferDescriptor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so native calls receive a null pointer instead of this
  /// method throwing.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXBufferDescriptor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXBufferDescriptor() { SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Suppressing finalization after an explicit Dispose stops the finalizer from later running
    // Dispose(false) on the same object.
    System.GC.SuppressFinalize(this);
  }

  public uint m_uiSizeInBytes {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiSizeInBytes_set(swigCPtr, value);
      // The check comes straight after the native call, so an error raised by the native setter is
      // thrown here, at the call that caused it.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Nothing is cached on the managed side, so each get reads the current value of the field
      // from the native record.
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiSizeInBytes_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXBufferUsage m_Usage {
    set {
      // The enum goes across as its int value and comes back by cast, so native and managed
      // members of SELLAVEXBufferUsage must keep the same numeric values.
      BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_Usage_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SELLAVEXBufferUsage ret = (SELLAVEXBufferUsage)BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_Usage_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiBindFlags {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiBindFlags_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiBindFlags_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiCPUAccessFlags {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiMiscFlags {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiMiscFlags_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiMiscFlags_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiStructureByteStride {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiStructureByteStride_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXBufferDescriptor_m_uiStructureByteStride_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The native record is allocated before the managed wrapper is built and is passed in with
  /// ownership set to true.
  /// </summary>
  public SELLAVEXBufferDescriptor() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXBufferDescriptor(), true) {
    // If native construction left an exception pending, it is thrown here, after the wrapper has
    // already been built around the returned pointer.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
