/*
 * Wraps a native set of contour parameters that holds three vectors. The public constructor
 * creates and owns the native object. Each property read asks native code for the inner vector's
 * pointer and wraps it without taking ownership, so only this wrapper ever frees native memory.
 * Every native call is followed by a check that rethrows an exception the native side left
 * pending.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// Parameters of a contour pass: line colour, thickness/interval/offset, and the z range.
/// </summary>
public class BRATETORContourParams : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORContourParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORContourParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORContourParams() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Ownership is cleared before the native delete, so repeated Dispose calls or the finalizer free
  /// the object at most once. The pointer is zeroed in every case.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORContourParams(swigCPtr);
        }
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Passes true for ownership, so disposing this wrapper deletes the native object. The exception
  /// check runs after the base constructor has stored the pointer.
  /// </summary>
  public BRATETORContourParams() : this(NativeBindings.new_BRATETORContourParams(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The wrapper does not own the returned SELLAVEXVector4: it lives as long as this object.
  /// </summary>
  public SELLAVEXVector4 m_vColor {
    // Each read allocates a new wrapper around the returned pointer, and returns null if native
    // code gives a zero pointer. Since ownership is false, disposing that wrapper frees nothing.
    get {
      IntPtr cPtr = NativeBindings.BRATETORContourParams_m_vColor_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  /// <summary>
  /// The wrapper does not own the returned SELLAVEXVector4: it lives as long as this object.
  /// </summary>
  public SELLAVEXVector4 m_vParamsA {
    get {
      IntPtr cPtr = NativeBindings.BRATETORContourParams_m_vParamsA_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  /// <summary>
  /// The wrapper does not own the returned SELLAVEXVector4: it lives as long as this object.
  /// </summary>
  public SELLAVEXVector4 m_vParamsB {
    get {
      IntPtr cPtr = NativeBindings.BRATETORContourParams_m_vParamsB_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }
}

}

internal partial class NativeBindings
{
  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_delete_BRATETORContourParams")]
  public static extern void delete_BRATETORContourParams(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_new_BRATETORContourParams")]
  public static extern IntPtr new_BRATETORContourParams();

  /// <summary>
  /// The getters return raw pointers into native memory, and the C# properties wrap them.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORContourParams_m_vColor_get")]
  public static extern IntPtr BRATETORContourParams_m_vColor_get(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORContourParams_m_vParamsA_get")]
  public static extern IntPtr BRATETORContourParams_m_vParamsA_get(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORContourParams_m_vParamsB_get")]
  public static extern IntPtr BRATETORContourParams_m_vParamsB_get(HandleRef jarg1);
}
