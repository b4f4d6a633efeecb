/*
 * Wraps a native solid brush that the native side treats as a BRATETORBrush. The constructor
 * converts the derived pointer through an upcast entry before handing it to the base wrapper,
 * while this class keeps the derived pointer for its own calls. Colour and transparency are set
 * and read through NativeBindings entries, each followed by a pending-exception check.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// A native brush of one packed ARGB colour; a transparent brush is drawn with blending.
/// </summary>
public class BRATETORSolidBrush : BRATETORBrush {
  private HandleRef swigCPtr;

  /// <summary>
  /// Base and derived each store their own handle, since the upcast result need not equal cPtr.
  /// </summary>
  internal BRATETORSolidBrush(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.BRATETORSolidBrush_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORSolidBrush obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes through the derived pointer; the base then only clears its handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    // Clearing swigCMemOwn before the delete is what stops base.Dispose from deleting the same
    // object a second time through the upcast pointer.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORSolidBrush(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The new native brush is owned by this wrapper, and _uiColor is passed through as the raw uint
  /// with no managed conversion.
  /// </summary>
  public BRATETORSolidBrush(uint _uiColor, bool _bTransparent) : this(NativeBindings.new_BRATETORSolidBrush(_uiColor, _bTransparent), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void SetColor(uint _uiColor) {
    NativeBindings.BRATETORSolidBrush_SetColor(swigCPtr, _uiColor);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public uint GetColor() {
    uint ret = NativeBindings.BRATETORSolidBrush_GetColor(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public void SetTransparent(bool _bTransparent) {
    NativeBindings.BRATETORSolidBrush_SetTransparent(swigCPtr, _bTransparent);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}

}

internal partial class NativeBindings
{
  /// <summary>
  /// Takes and returns a raw IntPtr rather than a HandleRef, because it runs inside the constructor
  /// before any wrapper holds the pointer.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORSolidBrush_SWIGUpcast")]
  public static extern IntPtr BRATETORSolidBrush_SWIGUpcast(IntPtr jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_new_BRATETORSolidBrush")]
  public static extern IntPtr new_BRATETORSolidBrush(uint jarg1, bool jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_delete_BRATETORSolidBrush")]
  public static extern void delete_BRATETORSolidBrush(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORSolidBrush_SetColor")]
  public static extern void BRATETORSolidBrush_SetColor(HandleRef jarg1, uint jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORSolidBrush_GetColor")]
  public static extern uint BRATETORSolidBrush_GetColor(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORSolidBrush_SetTransparent")]
  public static extern void BRATETORSolidBrush_SetTransparent(HandleRef jarg1, bool jarg2);
}
