/*
 * Wraps a native coordinate-calculator object behind the CoordinateCalculator base class and
 * forwards each operation to a NativeBindings entry point. The pointer is held in a HandleRef,
 * which keeps this wrapper alive for the length of each native call. Every forwarding method
 * checks the handle, makes one native call, then rethrows any exception the native side left
 * pending in NativeBindings.ExceptionState. When the wrapper owns the native object, Dispose
 * releases it once, zeroes the handle and then disposes the base.
 */
using System;
using System.Runtime.InteropServices;

internal class AffineCoordinateCalculator : SciChart.Charting2D.Interop.CoordinateCalculator {
  /// <summary>
  /// The base class receives the value NativeBindings.raz returns for cPtr, while this class keeps
  /// the raw cPtr in its own field for its own calls.
  /// </summary>
  internal AffineCoordinateCalculator(global::System.IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.raz(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(AffineCoordinateCalculator obj) {
    // A null wrapper maps to a zero-pointer HandleRef so it can be passed to native calls as is.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) { 
        if (swigCMemOwn) {
          // Ownership is cleared before the release call, so a repeated Dispose, even after a
          // failed release, cannot free the object twice.
          swigCMemOwn = false;
          NativeBindings.oao(swigCPtr);
        }
        // With the handle zeroed, later Dispose calls skip the release and later method calls hit
        // the guard's NullReferenceException branch.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    base.Dispose(disposing);
    }
  }
/// <summary>
/// Raises the exception held by ExceptionState whenever its HasPendingException flag is set after
/// the native call.
/// </summary>
public AffineCoordinateCalculator() : this(NativeBindings.oan(), true) {
if (NativeBindings.ExceptionState.HasPendingException) {
throw NativeBindings.ExceptionState.TakePendingException();
}
}

 public AffineCoordinateCalculator(NativeCoordinateScale _dtBase, double bias, double _dOffset, double slope, double slopeOffset, double scale, double scaleOffset, double _dDStep) : this(NativeBindings.oap(NativeCoordinateScale.GetHandleRef(_dtBase), bias, _dOffset, slope, slopeOffset, scale, scaleOffset, _dDStep), true) {
if (NativeBindings.ExceptionState.HasPendingException) {
throw NativeBindings.ExceptionState.TakePendingException();
}
}

 public void SetMatrix(NativeCoordinateScale _dtBase, double bias, double _dOffset, double slope, double slopeOffset, double scale, double scaleOffset, double _dDStep) {
  // This guard is shared by every method below: a zero handle with ownership still set raises
  // ObjectDisposedException, and a zero handle without ownership, as Dispose leaves it, raises
  // NullReferenceException.
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39080));
    }
    throw new global::System.NullReferenceException();
  }
  {
NativeBindings.oaq(swigCPtr, NativeCoordinateScale.GetHandleRef(_dtBase), bias, _dOffset, slope, slopeOffset, scale, scaleOffset, _dDStep);
if (NativeBindings.ExceptionState.HasPendingException) {
 throw NativeBindings.ExceptionState.TakePendingException();
 }
 }
}

 public override void GetCoordinates(SciChart.Charting2D.Interop.SWIGTYPE_p_int _paIndices, global::System.IntPtr _paOutput, int _iCount, int _iStride, int _iPointerOffset, double _dOffset) {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39067));
    }
    throw new global::System.NullReferenceException();
  }
  {
// The index handle, output pointer, count, stride and offsets go to native code unchecked, so
// nothing here verifies that the memory behind _paOutput fits them.
NativeBindings.oat(swigCPtr, SciChart.Charting2D.Interop.SWIGTYPE_p_int.GetHandleRef(_paIndices), _paOutput, _iCount, _iStride, _iPointerOffset, _dOffset);
if (NativeBindings.ExceptionState.HasPendingException) {
 throw NativeBindings.ExceptionState.TakePendingException();
 }
 }
}

 public override void GetCoordinates(SciChart.Charting2D.Interop.SWIGTYPE_p_int _paIndices, global::System.IntPtr _paOutput, int _iCount, int _iStride, int _iPointerOffset) {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39044));
    }
    throw new global::System.NullReferenceException();
  }
  {
// This takes the same arguments minus _dOffset and sends them to a separate native entry point.
NativeBindings.oau(swigCPtr, SciChart.Charting2D.Interop.SWIGTYPE_p_int.GetHandleRef(_paIndices), _paOutput, _iCount, _iStride, _iPointerOffset);
if (NativeBindings.ExceptionState.HasPendingException) {
 throw NativeBindings.ExceptionState.TakePendingException();
 }
 }
}

 public override  double GetDataValue(double _dCoordinate) {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39041));
    }
    throw new global::System.NullReferenceException();
  }
  {
double ret =  NativeBindings.oav(swigCPtr, _dCoordinate);
// A pending exception is thrown before ret is returned, so a value from a failed call never
// reaches the caller.
if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
return ret;
}
}

 public override void GetMatrixParameters(ref double m, ref double c) {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39050));
    }
    throw new global::System.NullReferenceException();
  }
  {
// m and c are passed by reference, so the caller's values may be overwritten by the native call.
NativeBindings.oaw(swigCPtr, ref m, ref c);
if (NativeBindings.ExceptionState.HasPendingException) {
 throw NativeBindings.ExceptionState.TakePendingException();
 }
 }
}

 public override  bool CanSupportMatrices() {
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (swigCMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39031));
    }
    throw new global::System.NullReferenceException();
  }
  {
bool ret =  NativeBindings.oax(swigCPtr);
if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
return ret;
}
}

  /// <summary>
  /// Dispose zeroes this handle, which is distinct from the pointer handed to the base class.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
}
