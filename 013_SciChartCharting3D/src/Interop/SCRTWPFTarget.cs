/*
 * Wraps a native target object derived from TSRWPFTarget, keeping its own pointer next to the
 * upcast one the base holds and releasing it before base disposal. Each method forwards to
 * SciChart3DPINVOKE and then rethrows a pending native exception.
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;

public class SCRTWPFTarget : TSRWPFTarget {
  private HandleRef swigCPtr;

  internal SCRTWPFTarget(IntPtr cPtr, bool cMemoryOwn) : base(SciChart3DPINVOKE.SCRTWPFTarget_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Creates the native target at the given unsigned width and height, and this wrapper owns it.
  /// </summary>
  public SCRTWPFTarget(uint _uiWidth, uint _uiHeight) : this(SciChart3DPINVOKE.new_SCRTWPFTarget(_uiWidth, _uiHeight), true) {
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(SCRTWPFTarget obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SCRTWPFTarget() {
    Dispose();
  }

  /// <summary>
  /// Clears the shared ownership flag before deleting, so base.Dispose, run afterwards under the
  /// same lock, finds it false.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChart3DPINVOKE.delete_SCRTWPFTarget(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose(disposing);
    }
  }

  public override void Bind() {
    SciChart3DPINVOKE.SCRTWPFTarget_Bind(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The caller supplies _puiData as an opaque native pointer wrapper; only its address is
  /// forwarded, with the region given by origin and size.
  /// </summary>
  public void ReadSelectionBufferA(uint _uiX, uint _uiY, uint _uiWidth, uint _uiHeight, SWIGTYPE_p_unsigned_int _puiData) {
    SciChart3DPINVOKE.SCRTWPFTarget_ReadSelectionBufferA(swigCPtr, _uiX, _uiY, _uiWidth, _uiHeight, SWIGTYPE_p_unsigned_int.getCPtr(_puiData));
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void ReadSelectionBufferB(uint _uiX, uint _uiY, uint _uiWidth, uint _uiHeight, SWIGTYPE_p_unsigned_int _puiData) {
    SciChart3DPINVOKE.SCRTWPFTarget_ReadSelectionBufferB(swigCPtr, _uiX, _uiY, _uiWidth, _uiHeight, SWIGTYPE_p_unsigned_int.getCPtr(_puiData));
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The single-point overload returns its value directly as a 64-bit unsigned number, while the
  /// rectangle overload below passes the address of a caller-supplied Vectorul instead.
  /// </summary>
  public ulong ReadSelectionBuffer(uint _uiScreenX, uint _uiScreenY) {
    ulong ret = SciChart3DPINVOKE.SCRTWPFTarget_ReadSelectionBuffer__SWIG_0(swigCPtr, _uiScreenX, _uiScreenY);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void ReadSelectionBuffer(uint _uiLeft, uint _uiTop, uint _uiWidth, uint _uiHeight, Vectorul _aVec) {
    SciChart3DPINVOKE.SCRTWPFTarget_ReadSelectionBuffer__SWIG_1(swigCPtr, _uiLeft, _uiTop, _uiWidth, _uiHeight, Vectorul.getCPtr(_aVec));
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
