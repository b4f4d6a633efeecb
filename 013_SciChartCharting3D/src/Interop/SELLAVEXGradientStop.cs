/*
 * Wraps a native gradient stop, made of a color vector and a float offset, behind a handle. Each
 * property read or write is forwarded through a P/Invoke call, and any exception the native side
 * left pending is rethrown afterwards. The internal constructor wraps an existing pointer with the
 * ownership flag the caller chooses.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
	public partial class SELLAVEXGradientStop : IDisposable {
	  private HandleRef swigCPtr;
	  protected bool swigCMemOwn;

	  internal SELLAVEXGradientStop(IntPtr cPtr, bool cMemoryOwn) {
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	  }

	  internal static HandleRef getCPtr(SELLAVEXGradientStop obj) {
		// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
		// failing in managed code.
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	  }

	  ~SELLAVEXGradientStop() {
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
		Dispose(false);
	  }

	  public void Dispose() {
		Dispose(true);
		// After explicit disposal the finalizer is suppressed, so Dispose(false) does not run a
		// second time.
		GC.SuppressFinalize(this);
	  }

	  public SELLAVEXVector4 m_vColor {
		set {
		  BrateZaEngine3DPINVOKE.SELLAVEXGradientStop_m_vColor_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
		  if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		} 
		get {
		  IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGradientStop_m_vColor_get(swigCPtr);
		  // The returned color wrapper is created with ownership false, so it does not own that
		  // memory; a zero pointer yields null.
		  SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
		  if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
		} 
	  }

	  public float m_fOffset {
		set {
		  BrateZaEngine3DPINVOKE.SELLAVEXGradientStop_m_fOffset_set(swigCPtr, value);
		  if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		} 
		get {
		  float ret = BrateZaEngine3DPINVOKE.SELLAVEXGradientStop_m_fOffset_get(swigCPtr);
		  if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
		} 
	  }

	  /// <summary>
	  /// Passes true, so this wrapper owns the newly allocated native object.
	  /// </summary>
	  public SELLAVEXGradientStop() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXGradientStop(), true) {
		if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
	  }
	}
}
