/*
 * Wraps a native three-component float vector in a managed class. Each instance holds a pointer to
 * a native object and a flag saying whether this wrapper owns that memory, and every constructor,
 * property and method forwards to a matching function on BrateZaEngine3DPINVOKE. After each native
 * call the wrapper checks SWIGPendingException and rethrows any error the native side recorded, so
 * failures surface as managed exceptions. Instance methods, though not the x, y, z and v
 * accessors, first reject a zero handle. Results that come back as new native vectors are wrapped
 * as owned, while the static Zero, i, j and k accessors wrap pointers they do not own.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

  public partial class SELLAVEXVector3 : IDisposable {
    /// <summary>
    /// Native pointer paired with this wrapper. HandleRef keeps the wrapper reachable while a
    /// native call that takes it is running, so the finalizer cannot run in the middle of that
    /// call. A zero handle is what the instance methods treat as disposed or null.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True when this wrapper is responsible for the native object's memory; it is set once by the
    /// internal constructor. Public constructors and methods returning fresh vectors pass true, and
    /// the static accessors pass false. Instance methods also use it to choose between
    /// ObjectDisposedException and NullReferenceException when the handle is zero.
    /// </summary>
    protected bool swigCMemOwn;

    /// <summary>
    /// Adopts an existing native pointer without copying the vector. cMemoryOwn alone decides
    /// ownership, so code wrapping a pointer held by someone else must pass false.
    /// </summary>
    internal SELLAVEXVector3(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// Extracts the handle that native calls receive. A null wrapper maps to a zero pointer rather
    /// than throwing, so passing null as an argument to Add, Dot, Cross and similar methods sends a
    /// zero pointer to the native function.
    /// </summary>
    internal static HandleRef getCPtr(SELLAVEXVector3 obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Runs only if Dispose was never called, because Dispose suppresses finalization. It reports
    /// through FinalizerDebugHelper first and then calls Dispose(false), which separates this path
    /// from explicit disposal.
    /// </summary>
    ~SELLAVEXVector3() { SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this); Dispose(false); }

    /// <summary>
    /// Runs Dispose(true) and then suppresses finalization, so Dispose(false) does not also run
    /// later from the finalizer on the same object.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      //Every 'Dispose()' should perform a 'GC.SuppressFinalize' to avoid unnecessary garbage collection operations
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Exposes a float-pointer member of the native vector. The setter passes the pointer held by
    /// value, or zero for null. The getter returns null for a zero pointer and otherwise a new
    /// non-owning wrapper on each read, so two reads give distinct objects over the same pointer.
    /// </summary>
    public SWIGTYPE_p_float v {
      set {
        BrateZaEngine3DPINVOKE.SELLAVEXVector3_v_set(swigCPtr, SWIGTYPE_p_float.getCPtr(value));
        // Native errors are recorded rather than thrown across the boundary. Checking Pending
        // right after the call turns them into a managed exception before the caller continues;
        // every member below repeats this check.
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXVector3_v_get(swigCPtr);
        SWIGTYPE_p_float ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_float(cPtr, false);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Reads and writes the component through the native accessor functions. Unlike the instance
    /// methods below, these accessors do not test for a zero handle before making the call.
    /// </summary>
    public float x {
      get { 
        // The value is captured before the pending check, so if an error is pending the value is
        // discarded and the exception is thrown instead.
        float ret = (float)BrateZaEngine3DPINVOKE.SELLAVEXVector3_x_get(swigCPtr);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
      set { 
        BrateZaEngine3DPINVOKE.SELLAVEXVector3_x_set(swigCPtr, value);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      }
    }

    /// <summary>
    /// Same accessor pattern as x, applied to the y component.
    /// </summary>
    public float y {
      get { 
        float ret = (float)BrateZaEngine3DPINVOKE.SELLAVEXVector3_y_get(swigCPtr);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
      set {
        BrateZaEngine3DPINVOKE.SELLAVEXVector3_y_set(swigCPtr, value);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      } 
    }

    /// <summary>
    /// Same accessor pattern as x, applied to the z component.
    /// </summary>
    public float z {
      get { 
        float ret = (float)BrateZaEngine3DPINVOKE.SELLAVEXVector3_z_get(swigCPtr);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
      set {
        BrateZaEngine3DPINVOKE.SELLAVEXVector3_z_set(swigCPtr, value);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      }
    }

    /// <summary>
    /// Creates a new native vector that this wrapper owns. The chained constructor stores the
    /// pointer before the pending check runs, so a throw here leaves a wrapper that already holds
    /// the pointer and the owning flag.
    /// </summary>
    public SELLAVEXVector3() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXVector3__SWIG_0(), true) {
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Creates and owns a native vector from the three component values, which are passed through
    /// unchanged.
    /// </summary>
    public SELLAVEXVector3(float _x, float _y, float _z) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXVector3__SWIG_1(_x, _y, _z), true) {
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Builds an owned vector from a SELLAVEXVector4. A null argument reaches the native
    /// constructor as a zero pointer through SELLAVEXVector4.getCPtr.
    /// </summary>
    public SELLAVEXVector3(SELLAVEXVector4 _vOther) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXVector3__SWIG_2(SELLAVEXVector4.getCPtr(_vOther)), true) {
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public void Assign(float _x, float _y, float _z) {
      // A zero handle on an owning wrapper is reported as disposed. A zero handle that was never
      // owned is reported as NullReferenceException instead. This two-step guard opens every
      // instance method from here down.
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      BrateZaEngine3DPINVOKE.SELLAVEXVector3_Assign(swigCPtr, _x, _y, _z);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Returns void, so any effect shows only through the native object's state, which x, y, z or
    /// GetX, GetY and GetZ read back. Both operand handles follow getCPtr's null-to-zero rule.
    /// </summary>
    public void Add(SELLAVEXVector3 _p1, SELLAVEXVector3 _p2) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      BrateZaEngine3DPINVOKE.SELLAVEXVector3_Add(swigCPtr, SELLAVEXVector3.getCPtr(_p1), SELLAVEXVector3.getCPtr(_p2));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The weight is forwarded unchanged as a float. The operand handles follow the same
    /// null-to-zero rule as Add.
    /// </summary>
    public void AddLerp(SELLAVEXVector3 _p1, SELLAVEXVector3 _p2, float _fWieght) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      BrateZaEngine3DPINVOKE.SELLAVEXVector3_AddLerp(swigCPtr, SELLAVEXVector3.getCPtr(_p1), SELLAVEXVector3.getCPtr(_p2), _fWieght);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Takes one operand handle and a float weight and returns nothing, like AddLerp.
    /// </summary>
    public void AddWeighted(SELLAVEXVector3 _p1, float _fWieght) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      BrateZaEngine3DPINVOKE.SELLAVEXVector3_AddWeighted(swigCPtr, SELLAVEXVector3.getCPtr(_p1), _fWieght);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Same shape as Add: two operand handles, no return value.
    /// </summary>
    public void Subtract(SELLAVEXVector3 _p1, SELLAVEXVector3 _p2) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      BrateZaEngine3DPINVOKE.SELLAVEXVector3_Subtract(swigCPtr, SELLAVEXVector3.getCPtr(_p1), SELLAVEXVector3.getCPtr(_p2));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The native float result is cast and returned as it comes; no wrapper is allocated.
    /// </summary>
    public float MagSquared() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      float ret = (float)BrateZaEngine3DPINVOKE.SELLAVEXVector3_MagSquared(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public float Mag() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      float ret = (float)BrateZaEngine3DPINVOKE.SELLAVEXVector3_Mag(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns void and acts through this vector's handle. Normalized below returns a new vector
    /// instead.
    /// </summary>
    public void Normalize() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      BrateZaEngine3DPINVOKE.SELLAVEXVector3_Normalize(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Returns a new wrapper that owns its native result, so the caller must dispose it. This
    /// wrapper's own handle is untouched by the call.
    /// </summary>
    public SELLAVEXVector3 Normalized() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXVector3_Normalized(swigCPtr), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Passes this vector's handle and the matrix handle, then wraps the result as a new owned
    /// vector. Each call allocates a fresh wrapper that should be disposed.
    /// </summary>
    public SELLAVEXVector3 Mult(SELLAVEXMatrix4 _in) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXVector3_Mult(swigCPtr, SELLAVEXMatrix4.getCPtr(_in)), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns a fresh owned vector built from this vector and the argument. A null argument
    /// reaches native code as a zero pointer.
    /// </summary>
    public SELLAVEXVector3 Addv(SELLAVEXVector3 _in) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXVector3_Addv(swigCPtr, SELLAVEXVector3.getCPtr(_in)), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns the native float result directly, with no allocation on the managed side.
    /// </summary>
    public float Dot(SELLAVEXVector3 _a) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      float ret = (float)BrateZaEngine3DPINVOKE.SELLAVEXVector3_Dot(swigCPtr, SELLAVEXVector3.getCPtr(_a));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Takes two operand handles and returns nothing, so the result can only be observed through
    /// native state.
    /// </summary>
    public void Cross(SELLAVEXVector3 _a, SELLAVEXVector3 _b) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      BrateZaEngine3DPINVOKE.SELLAVEXVector3_Cross(swigCPtr, SELLAVEXVector3.getCPtr(_a), SELLAVEXVector3.getCPtr(_b));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Acts through this vector's handle and returns nothing.
    /// </summary>
    public void Negate() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      BrateZaEngine3DPINVOKE.SELLAVEXVector3_Negate(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Like Normalized, returns a new owned wrapper that the caller must dispose.
    /// </summary>
    public SELLAVEXVector3 Absolute() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXVector3_Absolute(swigCPtr), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns the native integer result cast to int. The four axis queries below all share this
    /// form.
    /// </summary>
    public int MinAxis() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      int ret = (int)BrateZaEngine3DPINVOKE.SELLAVEXVector3_MinAxis(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int MaxAxis() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      int ret = (int)BrateZaEngine3DPINVOKE.SELLAVEXVector3_MaxAxis(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int FurthestAxis() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      int ret = (int)BrateZaEngine3DPINVOKE.SELLAVEXVector3_FurthestAxis(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public int ClosestAxis() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      int ret = (int)BrateZaEngine3DPINVOKE.SELLAVEXVector3_ClosestAxis(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Method form of the component read. Unlike the x getter, it checks for a zero handle before
    /// calling into native code.
    /// </summary>
    public float GetX() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      float ret = (float)BrateZaEngine3DPINVOKE.SELLAVEXVector3_GetX(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public float GetY() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      float ret = (float)BrateZaEngine3DPINVOKE.SELLAVEXVector3_GetY(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public float GetZ() {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      float ret = (float)BrateZaEngine3DPINVOKE.SELLAVEXVector3_GetZ(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The angles are forwarded exactly as given, and the method returns nothing.
    /// </summary>
    public void FromYawPitchAngles(float _fYaw, float _fPitch) {
      if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new System.ObjectDisposedException("this");
      if (swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
      BrateZaEngine3DPINVOKE.SELLAVEXVector3_FromYawPitchAngles(swigCPtr, _fYaw, _fPitch);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Static, so there is no receiver guard. A null _sides reaches native code as a zero pointer,
    /// and the returned wrapper owns its result.
    /// </summary>
    public static SELLAVEXVector3 SolveTriangleAnglesUsingSideLengths(SELLAVEXVector3 _sides) {
      SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXVector3_SolveTriangleAnglesUsingSideLengths(SELLAVEXVector3.getCPtr(_sides)), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Each read wraps the native pointer in a new non-owning wrapper, and a zero pointer yields
    /// null. Setting x, y or z on the returned object writes to whatever native vector that pointer
    /// addresses.
    /// </summary>
    public static SELLAVEXVector3 Zero {
      get {
        IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXVector3_Zero_get();
        SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Same non-owning pattern as Zero: a new wrapper on every read, null for a zero pointer.
    /// </summary>
    public static SELLAVEXVector3 i {
      get {
        IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXVector3_i_get();
        SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Same non-owning pattern as Zero: a new wrapper on every read, null for a zero pointer.
    /// </summary>
    public static SELLAVEXVector3 j {
      get {
        IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXVector3_j_get();
        SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Same non-owning pattern as Zero: a new wrapper on every read, null for a zero pointer.
    /// </summary>
    public static SELLAVEXVector3 k {
      get {
        IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXVector3_k_get();
        SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

  }

}
