/*
 * Wraps a native material that holds diffuse and specular colours and a two-component
 * specular-power and bumpiness vector. Each property forwards to a native getter or setter through
 * BrateZaEngine3DPINVOKE. Getters wrap the returned native pointer in a new managed object rather
 * than copying values. Only the parameterless constructor is public, and it creates a native
 * material owned by the wrapper.
 */
namespace SciChart.Charting3D.Interop {
using SciChart.Core.Helpers;
using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXMaterial : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Used by the public constructor with ownership true, and available to other interop code for
  /// pointers it does not own.
  /// </summary>
  internal SELLAVEXMaterial(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXMaterial obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXMaterial() {
    FinalizerDebugHelper.DebugFinalizer<SELLAVEXMaterial>(this);

    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public SELLAVEXColor4 m_vDiffuseColor {
    set {
      // Passes the colour's native handle. A null value becomes a zero handle via getCPtr.
      BrateZaEngine3DPINVOKE.SELLAVEXMaterial_m_vDiffuseColor_set(swigCPtr, SELLAVEXColor4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXMaterial_m_vDiffuseColor_get(swigCPtr);
      // A zero pointer yields null. Otherwise the new wrapper is built with ownership false, so it
      // does not claim the colour's native memory, and each read creates a distinct wrapper
      // object.
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXColor4 m_vSpecularColor {
    set {
      // As with the diffuse colour, the setter hands over the native handle of the argument, not a
      // managed copy.
      BrateZaEngine3DPINVOKE.SELLAVEXMaterial_m_vSpecularColor_set(swigCPtr, SELLAVEXColor4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXMaterial_m_vSpecularColor_get(swigCPtr);
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector2 m_vSpecularPowerBumpiness {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXMaterial_m_vSpecularPowerBumpiness_set(swigCPtr, SELLAVEXVector2.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXMaterial_m_vSpecularPowerBumpiness_get(swigCPtr);
      // Built with ownership false, like the colour getters. Writes through this wrapper reach the
      // same native vector the material reads.
      SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Passes true so that this wrapper owns the native material it creates.
  /// </summary>
  public SELLAVEXMaterial() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXMaterial(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
