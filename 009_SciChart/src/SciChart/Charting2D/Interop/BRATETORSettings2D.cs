/*
 * Wraps a native settings object behind a HandleRef and forwards its two members to imports that
 * NativeBindings declares under CSharp_-prefixed export names. The public constructor creates the
 * native object and owns it; the internal one wraps an existing pointer with whatever ownership
 * its caller passes, and Dispose or the finalizer deletes only in the owned case. The constructor,
 * the getter and the setter each check the shared pending-exception state right after their native
 * call.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// Settings the native 2D render context starts with: its memory configuration and whether the
/// memory limits apply.
/// </summary>
public class BRATETORSettings2D : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORSettings2D(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORSettings2D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORSettings2D() {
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
          NativeBindings.delete_BRATETORSettings2D(swigCPtr);
        }
      }
      // The handle is reset even when it was not owned, so a second Dispose, or the finalizer
      // after Dispose, finds a zero handle and deletes nothing.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Chains to the internal constructor with ownership true, so if the pending-exception check then
  /// throws, this wrapper already holds the new pointer as owned.
  /// </summary>
  public BRATETORSettings2D() : this(NativeBindings.new_BRATETORSettings2D(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The wrapper does not own the returned BRATETORMemoryConfig: it lives as long as this object.
  /// </summary>
  public BRATETORMemoryConfig m_MemoryConfig {
    get {
      IntPtr cPtr = NativeBindings.BRATETORSettings2D_m_MemoryConfig_get(swigCPtr);
      // Every read builds a fresh non-owning wrapper around the same native address, and a zero
      // address gives null.
      BRATETORMemoryConfig ret = (cPtr == IntPtr.Zero) ? null : new BRATETORMemoryConfig(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  public bool m_bMemoryLimitsEnabled {
    set {
      NativeBindings.BRATETORSettings2D_m_bMemoryLimitsEnabled_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }
    get {
      bool ret = NativeBindings.BRATETORSettings2D_m_bMemoryLimitsEnabled_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }
}

}

internal partial class NativeBindings
{
  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_delete_BRATETORSettings2D")]
  public static extern void delete_BRATETORSettings2D(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_new_BRATETORSettings2D")]
  public static extern IntPtr new_BRATETORSettings2D();

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORSettings2D_m_MemoryConfig_get")]
  public static extern IntPtr BRATETORSettings2D_m_MemoryConfig_get(HandleRef jarg1);

  /// <summary>
  /// No MarshalAs is given, so the bool crosses with default P/Invoke marshalling as a 4-byte Win32
  /// BOOL.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORSettings2D_m_bMemoryLimitsEnabled_set")]
  public static extern void BRATETORSettings2D_m_bMemoryLimitsEnabled_set(HandleRef jarg1, bool jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORSettings2D_m_bMemoryLimitsEnabled_get")]
  public static extern bool BRATETORSettings2D_m_bMemoryLimitsEnabled_get(HandleRef jarg1);
}
