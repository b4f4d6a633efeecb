/*
 * Wraps a pointer-held directional light record, exposing its direction as a SELLAVEXVector4 and
 * its color as a SELLAVEXColor4 through calls on A.SwigPInvokeBase. The wrapper releases the
 * pointer on Dispose or finalization only when it owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
 public class DirectionalLightData : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Dispose passes the pointer to FP only when this is true, so a non-owning wrapper leaves the
  /// pointer alone.
  /// </summary>
  protected bool swigCMemOwn;

  internal DirectionalLightData(nint cPtr, bool cMemoryOwn) {
   swigCMemOwn = cMemoryOwn;
   swigCPtr = new HandleRef(this, cPtr);
  }

  public DirectionalLightData() : this(A.SwigPInvokeBase.EP(), true) {
   if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass null without checking it first.
  /// </summary>
  internal static HandleRef I(DirectionalLightData obj) {
   if (obj != null) {
    return obj.swigCPtr;
   }
   else {
    return new HandleRef(null, IntPtr.Zero);
   }
  }

  ~DirectionalLightData() {
   Dispose();
  }

  public virtual void Dispose() {
   lock (this) {
    // Zeroing the handle below makes a second Dispose, including the finalizer's, do nothing. The
    // flag is cleared before FP runs.
    if (swigCPtr.Handle != IntPtr.Zero) {
     if (swigCMemOwn) {
      swigCMemOwn = false;
      A.SwigPInvokeBase.FP(swigCPtr);
     }
     swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    GC.SuppressFinalize(this);
   }
  }

  public SELLAVEXVector4 m_Direction
  {
   set 
   {
    A.SwigPInvokeBase.ZO(swigCPtr, SELLAVEXVector4.I(value)); 
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
   } 
   get 
   {
    IntPtr cPtr = A.SwigPInvokeBase.AP(swigCPtr);
    // The wrapper is built with cMemoryOwn false. A zero pointer yields null.
    SELLAVEXVector4 c = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
    return c;
   }
  }

  public SELLAVEXColor4 m_Color
  {
   set 
   {
    A.SwigPInvokeBase.BP(swigCPtr, SELLAVEXColor4.I(value)); 
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
   } 
   get 
   {
    IntPtr cPtr = A.SwigPInvokeBase.CP(swigCPtr);
    SELLAVEXColor4 c = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
    return c;
   }
  }
 }
}
