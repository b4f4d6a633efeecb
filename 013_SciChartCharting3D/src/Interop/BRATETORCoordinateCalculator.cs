/*
 * Maps data values to axis coordinates and back by delegating every call to a native calculator
 * object built from a visible min and max, a viewport dimension and, in one constructor, a
 * viewport offset. Each public method first rejects a zero handle, then passes the stored handle
 * to its BrateZaEngine3DPINVOKE entry point, then rethrows any exception left pending by that
 * call. GetCoordinate converts one value and GetCoordinates converts a whole buffer in one native
 * call. GetDataValue works in the opposite direction. The offset and visible-range getters read
 * state from the same native object.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{

public partial class BRATETORCoordinateCalculator : IDisposable {
  /// <summary>
  /// Keeps this wrapper reachable during each native call that uses the pointer, so it cannot be
  /// finalized mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set to true by the public constructors, which create the native object; the handle checks use
  /// it to choose between ObjectDisposedException and NullReferenceException.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORCoordinateCalculator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so a null calculator is passed to native code as a null
  /// pointer.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORCoordinateCalculator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORCoordinateCalculator() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }
    
  public void Dispose() {
    Dispose(true);
    // Stops the finalizer from calling Dispose(false) once Dispose(true) has run.
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The four-argument form passes a viewport offset; the three-argument form below omits it and
  /// calls a different native constructor.
  /// </summary>
  public BRATETORCoordinateCalculator(double _dVisibleMin, double _dVisibleMax, double _dViewportDimension, double _dViewportOffset) : this(BrateZaEngine3DPINVOKE.new_BRATETORCoordinateCalculator__SWIG_0(_dVisibleMin, _dVisibleMax, _dViewportDimension, _dViewportOffset), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public BRATETORCoordinateCalculator(double _dVisibleMin, double _dVisibleMax, double _dViewportDimension) : this(BrateZaEngine3DPINVOKE.new_BRATETORCoordinateCalculator__SWIG_1(_dVisibleMin, _dVisibleMax, _dViewportDimension), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public double GetCoordinate(double _dDataValue) {
    // An owned wrapper with a zero handle reports ObjectDisposedException, and a borrowed one
    // reports NullReferenceException, before any native call is made.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    double ret = BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_GetCoordinate__SWIG_0(swigCPtr, _dDataValue);
    // An exception left pending by the native call is rethrown here, so a native failure surfaces
    // at this call instead of later.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The overload is picked at compile time from the argument type: GetCoordinate(1.5f) calls this
  /// float version, and GetCoordinate(1.5) calls the double version.
  /// </summary>
  public float GetCoordinate(float _dDataValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    float ret = BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_GetCoordinate__SWIG_1(swigCPtr, _dDataValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Converts _iCount values from the data buffer into the coordinates buffer in one native call,
  /// with an extra _dOffset argument. The count is passed through unchecked, so both buffers must
  /// hold at least _iCount doubles. A null buffer wrapper becomes a null pointer through getCPtr.
  /// </summary>
  public void GetCoordinates(SWIGTYPE_p_double _paDataValues, SWIGTYPE_p_double _paCoordinates, int _iCount, double _dOffset) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_GetCoordinates__SWIG_0(swigCPtr, SWIGTYPE_p_double.getCPtr(_paDataValues), SWIGTYPE_p_double.getCPtr(_paCoordinates), _iCount, _dOffset);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same buffer conversion as above, but it calls the native overload that takes no offset
  /// argument.
  /// </summary>
  public void GetCoordinates(SWIGTYPE_p_double _paDataValues, SWIGTYPE_p_double _paCoordinates, int _iCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_GetCoordinates__SWIG_1(swigCPtr, SWIGTYPE_p_double.getCPtr(_paDataValues), SWIGTYPE_p_double.getCPtr(_paCoordinates), _iCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Inverse of GetCoordinate: it turns a coordinate back into a data value using the same native
  /// calculator.
  /// </summary>
  public double GetDataValue(double _dCoordinate) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    double ret = BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_GetDataValue(swigCPtr, _dCoordinate);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads the coordinates offset that the native object holds, which SetCoordinatesOffset below
  /// can change.
  /// </summary>
  public double GetCoordinatesOffset() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    double ret = BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_GetCoordinatesOffset(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetCoordinatesOffset(double _dValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_SetCoordinatesOffset(swigCPtr, _dValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public double GetViewportOffset() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    double ret = BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_GetViewportOffset(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// GetVisibleMin and GetVisibleMax read the visible range from the native object rather than from
  /// any field kept on the managed side.
  /// </summary>
  public double GetVisibleMin() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    double ret = BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_GetVisibleMin(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double GetVisibleMax() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    double ret = BrateZaEngine3DPINVOKE.BRATETORCoordinateCalculator_GetVisibleMax(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
