/*
 * Wraps a native shader constant entry behind a handle and exposes each of its fields as a
 * property. Each getter and setter calls a paired accessor in BrateZaEngine3DPINVOKE, then
 * rethrows any exception the native call left pending. The internal constructor sets the handle
 * and the ownership flag once, and the public constructor asks the native side for a new entry and
 * claims ownership of it. Pointer-valued fields come back as new non-owning wrapper objects, or as
 * null when the native pointer is zero.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXShaderConstantEntry : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for as long as each native call runs, so the garbage
  /// collector can't finalize it while the pointer is in use.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for the native object; the public constructor passes
  /// true, while the getters below build the wrappers they return with false.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// The pointer is stored as given and isn't checked, so a zero pointer is accepted here.
  /// </summary>
  internal SELLAVEXShaderConstantEntry(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero pointer instead of causing a NullReferenceException, which lets
  /// the setters below store null into pointer fields.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXShaderConstantEntry obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  
  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization; it passes
  /// false to mark the finalizer path.
  /// </summary>
  ~SELLAVEXShaderConstantEntry() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Without this line the finalizer would still run later and call Dispose(false) on an object
    // that was already disposed.
    GC.SuppressFinalize(this);
  }

  public eSELLAVEXShaderConstantType m_Type {
    set {
      // The enum is sent as its underlying int, so any int cast to eSELLAVEXShaderConstantType
      // passes through, even one that matches no named member.
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_Type_set(swigCPtr, (int)value);
      // Native failures are recorded as pending instead of crossing the boundary, so every
      // accessor checks the flag right after its native call and rethrows the exception on the
      // managed side.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The int read back is cast without validation, so a value with no named member still comes
      // through.
      eSELLAVEXShaderConstantType ret = (eSELLAVEXShaderConstantType)BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_Type_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string m_acName {
    set {
      // The string is marshalled to the native side on each set, and a new managed string is built
      // on each get.
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_acName_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_acName_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_char m_pucData {
    set {
      // Passing null stores a zero pointer in the native field, because getCPtr maps null to
      // IntPtr.Zero.
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pucData_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pucData_get(swigCPtr);
      // Each read builds a new wrapper, so two reads of the same pointer give objects that differ
      // by reference; false marks the wrapper as non-owning.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_float m_pfData {
    set {
      // Same null-to-zero mapping as the byte pointer setter above.
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pfData_set(swigCPtr, SWIGTYPE_p_float.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pfData_get(swigCPtr);
      // Zero becomes null, and any other pointer becomes a new wrapper with the ownership flag set
      // to false.
      SWIGTYPE_p_float ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_float(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiSize {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_uiSize_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_uiSize_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiOffset {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_uiOffset_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_uiOffset_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiShadersCount {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_uiShadersCount_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_uiShadersCount_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Unlike the other numeric fields this one is a signed int, so negative values pass through
  /// unchanged in both directions.
  /// </summary>
  public int m_iParentEntryIndex {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_iParentEntryIndex_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_iParentEntryIndex_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_SELLAVEXConstantBuffer m_pConstantBuffer {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pConstantBuffer_set(swigCPtr, SWIGTYPE_p_SELLAVEXConstantBuffer.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pConstantBuffer_get(swigCPtr);
      SWIGTYPE_p_SELLAVEXConstantBuffer ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXConstantBuffer(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXTexture m_pTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pTexture_set(swigCPtr, SELLAVEXTexture.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pTexture_get(swigCPtr);
      // The texture wrapper is built with ownership false, so it is a view onto the pointer held
      // by this entry.
      SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXSamplerState m_pSamplerState {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pSamplerState_set(swigCPtr, SELLAVEXSamplerState.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstantEntry_m_pSamplerState_get(swigCPtr);
      // As with the texture, zero maps to null and any other pointer gets a new non-owning
      // wrapper.
      SELLAVEXSamplerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXSamplerState(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The native allocation runs first and the chained constructor stores it with ownership true;
  /// only then is the pending exception checked.
  /// </summary>
  public SELLAVEXShaderConstantEntry() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXShaderConstantEntry(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
