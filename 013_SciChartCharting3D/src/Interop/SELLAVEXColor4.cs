/*
 * Wraps a native four-component colour in a managed class. Each property, constructor and method
 * forwards to a `BrateZaEngine3DPINVOKE` entry point through the stored native handle. After every
 * native call it checks `SWIGPendingException` and rethrows any exception the native side queued,
 * so errors surface in the calling managed frame. Public constructors take ownership of the native
 * object they create. The wrappers returned by the static colour properties and by `c` do not take
 * ownership. Instance methods first reject a zero handle before calling into native code.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

public partial class SELLAVEXColor4 : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper. `HandleRef` keeps the wrapper reachable until each
  /// native call using it returns, so the finalizer cannot run mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native object; false for wrappers over memory held elsewhere,
  /// such as the static colours. It also selects which exception the instance methods throw on a
  /// zero handle.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Shared by every constructor and by the property getters, and the only place the handle and
  /// ownership flag are set.
  /// </summary>
  internal SELLAVEXColor4(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

    /// <summary>
    /// Runs only if `Dispose()` was not called, since that call suppresses finalization. It reports
    /// through the debug helper, then calls `Dispose(false)`.
    /// </summary>
    ~SELLAVEXColor4() {
        FinalizerDebugHelper.DebugFinalizer<SELLAVEXColor4>(this);
        Dispose(false);
    }

  /// <summary>
  /// `Dispose(true)` runs before `SuppressFinalize`, so the finalizer is skipped only after the
  /// explicit dispose has executed.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Reads and writes go straight to the native field, so the value is never cached in the managed
  /// object.
  /// </summary>
  public float r {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXColor4_r_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXColor4_r_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float g {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXColor4_g_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXColor4_g_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float b {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXColor4_b_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXColor4_b_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float a {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXColor4_a_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXColor4_a_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The getter wraps the native pointer as non-owning, so disposing the returned wrapper leaves
  /// the native memory alone. A zero native pointer gives null. The setter passes the pointer held
  /// by `value`.
  /// </summary>
  public SWIGTYPE_p_float c {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXColor4_c_set(swigCPtr, SWIGTYPE_p_float.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_c_get(swigCPtr);
      SWIGTYPE_p_float ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_float(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Each public constructor creates a native object and passes `true` so this wrapper owns it. The
  /// pending-exception check runs after the chained constructor has stored the pointer.
  /// </summary>
  public SELLAVEXColor4() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXColor4__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXColor4(float inR, float inG, float inB, float inA) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXColor4__SWIG_1(inR, inG, inB, inA), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The `SELLAVEXColor3` argument goes through `getCPtr`, so a null `in_` reaches native code as a
  /// zero pointer rather than throwing here.
  /// </summary>
  public SELLAVEXColor4(SELLAVEXColor3 in_, float alpha) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXColor4__SWIG_2(SELLAVEXColor3.getCPtr(in_), alpha), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXColor4(SELLAVEXColor3 in_) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXColor4__SWIG_3(SELLAVEXColor3.getCPtr(in_)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The packed `color` value is passed unchanged; any unpacking happens on the native side.
  /// </summary>
  public SELLAVEXColor4(uint color) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXColor4__SWIG_4(color), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The guard runs before any native call. An owning wrapper with a zero handle is reported as
  /// `ObjectDisposedException`, and a non-owning one as `NullReferenceException`. All instance
  /// methods below repeat this guard.
  /// </summary>
  public void Assign(float inR, float inG, float inB, float inA) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXColor4_Assign(swigCPtr, inR, inG, inB, inA);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes integer components, unlike `Assign` which takes floats. Any scaling of these ints into
  /// the float fields is done natively.
  /// </summary>
  public void AssignRGB(int inR, int inG, int inB, int inA) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXColor4_AssignRGB(swigCPtr, inR, inG, inB, inA);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// `MakeWord`, `MakeRGBAWord` and `MakeWordSafe` each return a native-computed `uint`. Any
  /// difference in packing between them lives on the native side.
  /// </summary>
  public uint MakeWord() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXColor4_MakeWord(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint MakeRGBAWord() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXColor4_MakeRGBAWord(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint MakeWordSafe() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXColor4_MakeWordSafe(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Changes the native components in place and returns nothing. Read `r`, `g`, `b` or `a`
  /// afterwards to see the result.
  /// </summary>
  public void Saturate() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXColor4_Saturate(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Writes into this instance, with both inputs passed by handle. A null argument becomes a zero
  /// pointer via `getCPtr`, with no managed-side check.
  /// </summary>
  public void Modulate(SELLAVEXColor4 _colorA, SELLAVEXColor4 _colorB) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXColor4_Modulate(swigCPtr, SELLAVEXColor4.getCPtr(_colorA), SELLAVEXColor4.getCPtr(_colorB));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each access builds a new non-owning wrapper over native storage. Disposing it does not free
  /// the shared colour, and two reads give distinct objects with reference inequality. A zero
  /// native pointer yields null. The other static colour properties follow the same pattern.
  /// </summary>
  public static SELLAVEXColor4 Black {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_Black_get();
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor4 Gray {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_Gray_get();
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor4 White {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_White_get();
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor4 Red {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_Red_get();
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor4 Green {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_Green_get();
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor4 Blue {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_Blue_get();
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor4 Magenta {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_Magenta_get();
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor4 Cyan {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_Cyan_get();
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor4 Yellow {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor4_Yellow_get();
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls. A null `obj` maps to a zero handle
  /// instead of throwing, which is how null arguments reach native code in `Modulate` and the
  /// `SELLAVEXColor3`-based constructors.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXColor4 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

}

}
