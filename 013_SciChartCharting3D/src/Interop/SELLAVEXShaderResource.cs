/*
 * Mirrors a native shader-resource description through properties that each call
 * BrateZaEngine3DPINVOKE on the held pointer. The description covers a name, a constant type, a
 * byte size and offset, stage usage flags, a bind slot, a register space and a parent index.
 * Unlike in the light wrappers, every field here is a string, an enum or an integer. Values are
 * therefore copied across by the marshaller instead of coming back as wrapper objects. A
 * pending-exception check runs after every native call and before the result is returned. The
 * public constructor creates and owns a new native record, and the internal one adopts an existing
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXShaderResource : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// The HandleRef keeps this wrapper reachable while a call is using the pointer, so the garbage
  /// collector cannot finalize it mid-call.
  /// </summary>
  internal SELLAVEXShaderResource(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXShaderResource obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXShaderResource() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public string m_acName {
    set {
      // The managed string goes straight to the native setter, with no length or null check on
      // this side.
      BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_acName_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_acName_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXShaderConstantType m_Type {
    set {
      // The enum crosses the boundary as its underlying int.
      BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_Type_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Casting back to the enum does no validation. An int that matches no named member still
      // comes back as an eSELLAVEXShaderConstantType value, without error.
      eSELLAVEXShaderConstantType ret = (eSELLAVEXShaderConstantType)BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_Type_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiSizeInBytes {
    set {
      // Passed as an unsigned 32-bit value, with no range check on this side.
      BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_uiSizeInBytes_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_uiSizeInBytes_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiOffset {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_uiOffset_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_uiOffset_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Held as a raw uint; this property does not interpret individual bits.
  /// </summary>
  public uint m_uiStageUsageFlags {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_uiStageUsageFlags_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_uiStageUsageFlags_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Signed, unlike the size and offset fields, so a negative value reaches the native record
  /// unchanged.
  /// </summary>
  public int m_iBindSlot {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_iBindSlot_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_iBindSlot_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int m_iRegisterSpace {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_iRegisterSpace_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_iRegisterSpace_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int m_iParentIndex {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_iParentIndex_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderResource_m_iParentIndex_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates a fresh native record and takes ownership of it. The pending-exception check runs only
  /// after the chained this(...) call has already stored the pointer and ownership flag.
  /// </summary>
  public SELLAVEXShaderResource() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXShaderResource(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
