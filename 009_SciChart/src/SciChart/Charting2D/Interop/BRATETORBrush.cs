/*
 * Wraps a native brush behind a pointer. It frees that brush on Dispose or finalization, and only
 * when the wrapper owns it. Opacity reads and writes go straight to native code, and after each
 * call an exception left pending by the native side is rethrown.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// Base of the native brushes. Derived wrappers pass the pointer upcast to this type and keep
/// their own.
/// </summary>
public class BRATETORBrush : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORBrush(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so native calls can receive "no brush".
  /// </summary>
  internal static HandleRef getCPtr(BRATETORBrush obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORBrush() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Ownership is cleared before the native delete, so a second Dispose or the finalizer cannot
  /// free the brush twice. The pointer is reset even when the wrapper does not own the brush.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORBrush(swigCPtr);
        }
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  public float GetOpacity() {
    float ret = NativeBindings.BRATETORBrush_GetOpacity(swigCPtr);
    // The native call reports failure through ExceptionState instead of returning a code, so this
    // check must follow every call.
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public void SetOpacity(float _fOpacity) {
    NativeBindings.BRATETORBrush_SetOpacity(swigCPtr, _fOpacity);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}

}

internal partial class NativeBindings
{
  /// <summary>
  /// Each import binds to an entry point named CSharp_ plus the method name. HandleRef keeps the
  /// wrapper alive until the call returns.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_delete_BRATETORBrush")]
  public static extern void delete_BRATETORBrush(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORBrush_GetOpacity")]
  public static extern float BRATETORBrush_GetOpacity(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORBrush_SetOpacity")]
  public static extern void BRATETORBrush_SetOpacity(HandleRef jarg1, float jarg2);
}
