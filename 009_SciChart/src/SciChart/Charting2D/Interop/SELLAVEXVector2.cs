/*
 * Holds a two-float vector in native memory. The float constructor allocates the vector through
 * NativeBindings and owns it, Zero builds one from (0, 0), and Dispose or the finalizer deletes
 * it. NativeBindings also declares the two entry points used here.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// A native two-component float vector.
/// </summary>
public class SELLAVEXVector2 : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SELLAVEXVector2(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXVector2 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  internal static HandleRef GetCPtr(SELLAVEXVector2 obj) {
    return getCPtr(obj);
  }

  /// <summary>
  /// A new owned vector (0, 0) on every read.
  /// </summary>
  public static SELLAVEXVector2 Zero {
    // Each read allocates a separate native vector, which is freed only by Dispose or
    // finalization.
    get { return new SELLAVEXVector2(0f, 0f); }
  }

  public SELLAVEXVector2(float _x, float _y) : this(NativeBindings.new_SELLAVEXVector2(_x, _y), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  ~SELLAVEXVector2() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_SELLAVEXVector2(swigCPtr);
        }
      }
      // The handle is zeroed even when it was already zero or not owned, so getCPtr afterwards
      // yields a null pointer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }
}

}

internal partial class NativeBindings
{
  /// <summary>
  /// Both imports bind to exported entry points of the native library by explicit name.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_delete_SELLAVEXVector2")]
  public static extern void delete_SELLAVEXVector2(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_new_SELLAVEXVector2")]
  public static extern IntPtr new_SELLAVEXVector2(float jarg1, float jarg2);
}
