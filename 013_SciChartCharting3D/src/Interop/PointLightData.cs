/*
 * Wraps a pointer-held point light record. Position is exposed as a SELLAVEXVector4, color as a
 * SELLAVEXColor4 and radius as a SELLAVEXVector2, and each is read and written through
 * A.SwigPInvokeBase calls. After every such call, if the af.J flag is set, the exception returned
 * by af.O() is thrown. Release on Dispose or finalization happens only for owned pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
 public class PointLightData : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PointLightData(nint cPtr, bool cMemoryOwn) {
   swigCMemOwn = cMemoryOwn;
   swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Built with cMemoryOwn true, so Dispose will later pass the pointer to NP.
  /// </summary>
  public PointLightData() : this(A.SwigPInvokeBase.MP(), true) {
   if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
  }

  internal static HandleRef I(PointLightData obj) {
   if (obj != null) {
    return obj.swigCPtr;
   }
   else {
    return new HandleRef(null, IntPtr.Zero);
   }
  }

  ~PointLightData() {
   Dispose();
  }

  public virtual void Dispose() {
   // The lock stops two threads from both seeing a nonzero handle and releasing it twice.
   lock (this) {
    if (swigCPtr.Handle != IntPtr.Zero) {
     if (swigCMemOwn) {
      swigCMemOwn = false;
      A.SwigPInvokeBase.NP(swigCPtr);
     }
     swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
    GC.SuppressFinalize(this);
   }
  }

  public SELLAVEXVector4 m_Position
  {
   set 
   {
    A.SwigPInvokeBase.GP(swigCPtr, SELLAVEXVector4.I(value)); 
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
   } 
   get 
   {
    IntPtr cPtr = A.SwigPInvokeBase.HP(swigCPtr);
    SELLAVEXVector4 c = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
    return c;
   }
  }

  public SELLAVEXColor4 m_Color
  {
   set 
   {
    A.SwigPInvokeBase.IP(swigCPtr, SELLAVEXColor4.I(value)); 
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
   } 
   get
   {
    IntPtr cPtr = A.SwigPInvokeBase.JP(swigCPtr);
    SELLAVEXColor4 c = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
    return c;
   }
  }

  public SELLAVEXVector2 m_Radius
  {
   set 
   {
    A.SwigPInvokeBase.KP(swigCPtr, SELLAVEXVector2.I(value)); 
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
   } 
   get 
   {
    IntPtr cPtr = A.SwigPInvokeBase.LP(swigCPtr);
    // A zero pointer yields null rather than a wrapper around zero.
    SELLAVEXVector2 c = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
    if (A.SwigPInvokeBase.af.J) throw A.SwigPInvokeBase.af.O();
    return c;
   }
  }
 }
}
