/*
 * Exposes a native sampler descriptor's filter, addressing, level-of-detail, anisotropy,
 * comparison and border-colour fields as managed properties. The wrapper holds one native pointer
 * and an ownership flag. Every getter and setter forwards that pointer to a matching native
 * function and then checks for a queued native exception, so a native failure surfaces as a
 * managed throw at the line that touched the property. Enum fields cross the boundary as int.
 * m_BorderColor crosses as a pointer to another wrapped native object.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
public partial class SELLAVEXSamplerDescriptor : IDisposable {
  /// <summary>
  /// Wrapping the pointer in HandleRef keeps this object alive for the duration of each native call
  /// that receives it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Records whether this wrapper owns the native object. The public constructor sets it to true,
  /// and border-colour wrappers returned by m_BorderColor set it to false.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXSamplerDescriptor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXSamplerDescriptor obj) {
    // A null argument becomes a zero pointer, which is what m_BorderColor's setter sends when
    // given null.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  ~SELLAVEXSamplerDescriptor() {
      SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<SELLAVEXSamplerDescriptor>(this);
      Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Dispose(true) runs first, and only then is the finalizer suppressed, so the finalizer never
    // repeats the work.
    GC.SuppressFinalize(this);
  }

  public eSELLAVEXFilter m_MinFilter {
    set {
      // The enum is cast to int with no range check, so any int held in an eSELLAVEXFilter value
      // reaches native code unchanged.
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_MinFilter_set(swigCPtr, (int)value);
      // Checked after every native call; a pending native error is rethrown here instead of being
      // lost.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // A C# enum cast does not validate, so an int from native code with no named member still
      // comes back as an eSELLAVEXFilter value.
      eSELLAVEXFilter ret = (eSELLAVEXFilter)BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_MinFilter_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXFilter m_MagFilter {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_MagFilter_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXFilter ret = (eSELLAVEXFilter)BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_MagFilter_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXFilter m_MipFilter {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_MipFilter_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXFilter ret = (eSELLAVEXFilter)BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_MipFilter_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// U, V and W each have their own native setter, so changing one addressing mode is a separate
  /// call from the other two.
  /// </summary>
  public eSELLAVEXAddressingMode m_AddressModeU {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_AddressModeU_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXAddressingMode ret = (eSELLAVEXAddressingMode)BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_AddressModeU_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXAddressingMode m_AddressModeV {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_AddressModeV_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXAddressingMode ret = (eSELLAVEXAddressingMode)BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_AddressModeV_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXAddressingMode m_AddressModeW {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_AddressModeW_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXAddressingMode ret = (eSELLAVEXAddressingMode)BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_AddressModeW_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fMipMapLodBias {
    set {
      // The float goes to native code as is; nothing here clamps or validates the bias.
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_fMipMapLodBias_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_fMipMapLodBias_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiMaxAnisotropy {
    set {
      // Being uint, the anisotropy value cannot be negative on the managed side, and 0 is passed
      // through like any other value.
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The value is read before the pending check, so if an exception is queued the value is
      // discarded and the exception is thrown instead.
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXCompareFunc m_CompareFunc {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_CompareFunc_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXCompareFunc ret = (eSELLAVEXCompareFunc)BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_CompareFunc_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXColor4 m_BorderColor {
    set {
      // getCPtr turns a null colour into a zero pointer before the native setter receives it.
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_BorderColor_set(swigCPtr, SELLAVEXColor4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_BorderColor_get(swigCPtr);
      // Each read creates a new wrapper flagged as non-owning, or returns null when the native
      // pointer is zero.
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fMinLod {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_fMinLod_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_fMinLod_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fMaxLod {
    set {
      // m_fMinLod and m_fMaxLod are sent separately, and this class does not compare them with
      // each other.
      BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_fMaxLod_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXSamplerDescriptor_m_fMaxLod_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The new native object is owned by this wrapper (true), and any native error raised during
  /// creation is thrown after the base constructor has stored the pointer.
  /// </summary>
  public SELLAVEXSamplerDescriptor() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXSamplerDescriptor(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
