/*
 * Exposes a native coordinate-calculator object through the CoordinateCalculator base class,
 * passing each call straight to a NativeBindings function. Its HandleRef ties the native pointer
 * to this wrapper so the wrapper cannot be collected mid-call. Each method refuses a zero handle,
 * calls native code once, and turns an exception recorded in NativeBindings.ExceptionState into a
 * managed throw. Disposal under a lock releases an owned native object once, clears the handle and
 * then disposes the base class.
 */
using System;
using System.Runtime.InteropServices;

internal class TransformCoordinateCalculator : SciChart.Charting2D.Interop.CoordinateCalculator {
  /// <summary>
  /// Only the base receives the result of NativeBindings.rba, while this class's own calls use the
  /// original cPtr.
  /// </summary>
  internal TransformCoordinateCalculator(global::System.IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.rba(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(TransformCoordinateCalculator obj) {
    // Null becomes a zero-pointer HandleRef instead of a NullReferenceException.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The lock makes the check, release and clear a single step for concurrent Dispose calls.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) { 
        if (swigCMemOwn) {
          // Clearing ownership first means a later pass skips the release even if this call
          // throws.
          swigCMemOwn = false;
          NativeBindings.oaz(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    // The base is disposed on every call, including ones where this handle was already zero.
    base.Dispose(disposing);
    }
  }
/// <summary>
/// Throws the exception taken from ExceptionState whenever its HasPendingException flag is set.
/// </summary>
public TransformCoordinateCalculator() : this(NativeBindings.oay(), true) {
if (NativeBindings.ExceptionState.HasPendingException) {
throw NativeBindings.ExceptionState.TakePendingException();
}
}

 /// <summary>
 /// The new native object is owned by the wrapper, so its lifetime ends with Dispose.
 /// </summary>
 public TransformCoordinateCalculator(NativeCoordinateScale _dtBase, double bias, double _dOffset, double slope, double slopeOffset, double scale, double scaleOffset, double _dDStep) : this(NativeBindings.oba(NativeCoordinateScale.GetHandleRef(_dtBase), bias, _dOffset, slope, slopeOffset, scale, scaleOffset, _dDStep), true) {
if (NativeBindings.ExceptionState.HasPendingException) {
throw NativeBindings.ExceptionState.TakePendingException();
}
}

 public void SetMatrix(NativeCoordinateScale _dtBase, double bias, double _dOffset, double slope, double slopeOffset, double scale, double scaleOffset, double _dDStep) {
  // A zero handle means the object was disposed or never had a pointer; with ownership still set
  // that raises ObjectDisposedException, and otherwise, as after Dispose, it raises
  // NullReferenceException.
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39024));
    }
    throw new global::System.NullReferenceException();
  }
  {
NativeBindings.obb(swigCPtr, NativeCoordinateScale.GetHandleRef(_dtBase), bias, _dOffset, slope, slopeOffset, scale, scaleOffset, _dDStep);
if (NativeBindings.ExceptionState.HasPendingException) {
 throw NativeBindings.ExceptionState.TakePendingException();
 }
 }
}

 public override void GetCoordinates(SciChart.Charting2D.Interop.SWIGTYPE_p_int _paIndices, global::System.IntPtr _paOutput, int _iCount, int _iStride, int _iPointerOffset, double _dOffset) {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39011));
    }
    throw new global::System.NullReferenceException();
  }
  {
// The indices, output pointer, count, stride and offsets get no managed validation, so the native
// call alone decides how far it reads and writes.
NativeBindings.obe(swigCPtr, SciChart.Charting2D.Interop.SWIGTYPE_p_int.GetHandleRef(_paIndices), _paOutput, _iCount, _iStride, _iPointerOffset, _dOffset);
if (NativeBindings.ExceptionState.HasPendingException) {
 throw NativeBindings.ExceptionState.TakePendingException();
 }
 }
}

 public override void GetCoordinates(SciChart.Charting2D.Interop.SWIGTYPE_p_int _paIndices, global::System.IntPtr _paOutput, int _iCount, int _iStride, int _iPointerOffset) {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39020));
    }
    throw new global::System.NullReferenceException();
  }
  {
// This differs from the overload above only by omitting _dOffset and using another native entry
// point.
NativeBindings.obf(swigCPtr, SciChart.Charting2D.Interop.SWIGTYPE_p_int.GetHandleRef(_paIndices), _paOutput, _iCount, _iStride, _iPointerOffset);
if (NativeBindings.ExceptionState.HasPendingException) {
 throw NativeBindings.ExceptionState.TakePendingException();
 }
 }
}

 public override  double GetDataValue(double _dCoordinate) {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39017));
    }
    throw new global::System.NullReferenceException();
  }
  {
double ret =  NativeBindings.obg(swigCPtr, _dCoordinate);
// The result of a failed native call is dropped by the throw.
if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
return ret;
}
}

 public override void GetMatrixParameters(ref double m, ref double c) {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(38994));
    }
    throw new global::System.NullReferenceException();
  }
  {
// Both outputs are ref parameters, so the native call can replace what the caller passed in.
NativeBindings.obh(swigCPtr, ref m, ref c);
if (NativeBindings.ExceptionState.HasPendingException) {
 throw NativeBindings.ExceptionState.TakePendingException();
 }
 }
}

 public override  bool CanSupportMatrices() {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39007));
    }
    throw new global::System.NullReferenceException();
  }
  {
// The answer is queried from the native object on every call with no caching.
bool ret =  NativeBindings.obi(swigCPtr);
if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
return ret;
}
}

  /// <summary>
  /// This handle is separate from the base's pointer, and Dispose sets it to a zero HandleRef.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
}
