/*
 * Wraps a native viewport record, with a signed integer origin, an unsigned size and a float depth
 * range, in a disposable managed object. Each property reads or writes its native field directly
 * through BrateZaEngine3DPINVOKE, with no managed copy, and rethrows any pending native exception
 * after the call. Two public constructors create and own a new native record: one uses the
 * no-argument native constructor and the other passes six explicit values. The internal
 * constructor wraps an existing pointer, and getCPtr passes the pointer on to other native calls.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXViewPort : IDisposable {
  /// <summary>
  /// The HandleRef keeps this wrapper reachable while any native call is using the pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set to true by both public constructors; wrappers built around an existing pointer take
  /// ownership from the caller.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXViewPort(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null viewport becomes a zero pointer rather than causing an exception here.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXViewPort obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXViewPort() { SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Prevents the finalizer from repeating disposal with Dispose(false) after an explicit
    // Dispose.
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The origin is signed while Width and Height are unsigned, so only the origin can hold a
  /// negative value.
  /// </summary>
  public int TopLeftX {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXViewPort_TopLeftX_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXViewPort_TopLeftX_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int TopLeftY {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXViewPort_TopLeftY_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXViewPort_TopLeftY_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A negative int can reach this setter only through a cast; an unchecked cast of -1 arrives as
  /// 4294967295.
  /// </summary>
  public uint Width {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXViewPort_Width_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXViewPort_Width_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint Height {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXViewPort_Height_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXViewPort_Height_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// No check here keeps MinDepth at or below MaxDepth. Each setter writes its field independently,
  /// so raising MinDepth to 2 before raising MaxDepth from 1 briefly leaves the pair inverted.
  /// </summary>
  public float MinDepth {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXViewPort_MinDepth_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXViewPort_MinDepth_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float MaxDepth {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXViewPort_MaxDepth_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXViewPort_MaxDepth_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The native record comes from the no-argument native constructor and is owned by this wrapper.
  /// </summary>
  public SELLAVEXViewPort() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXViewPort__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The six arguments go to the native constructor in this order: origin, then size, then the
  /// depth range; swapping the _width and _height arguments still compiles because both are uint.
  /// </summary>
  public SELLAVEXViewPort(int _x, int _y, uint _width, uint _height, float _minZ, float _maxZ) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXViewPort__SWIG_1(_x, _y, _width, _height, _minZ, _maxZ), true) {
    // An exception raised by the native constructor is thrown only after the wrapper around its
    // returned pointer has been built.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
