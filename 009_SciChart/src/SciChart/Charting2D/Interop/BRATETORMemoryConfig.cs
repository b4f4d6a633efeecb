/*
 * Wraps a native memory configuration with seven unsigned buffer sizes, one each for bands, lines,
 * sprites, candles, columns, ellipses and rectangles. Every property get and set is a direct
 * native call on the wrapped pointer, so the managed object caches nothing and a read always
 * reflects the native value. After each call, an exception left pending in
 * NativeBindings.ExceptionState is rethrown. The wrapper frees the native object on Dispose or
 * finalization only when it was created as owner.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// Buffer sizes of the native 2D engine, one per kind of primitive.
/// </summary>
public class BRATETORMemoryConfig : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Instances come only through this internal constructor, so whoever creates the wrapper decides
  /// with cMemoryOwn whether it may delete the native object.
  /// </summary>
  internal BRATETORMemoryConfig(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives native calls the pointer. A null config becomes a zero pointer.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORMemoryConfig obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORMemoryConfig() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Runs under a lock on the wrapper. Ownership is cleared before the native delete, so a later
  /// Dispose or the finalizer cannot delete twice. The pointer is zeroed even when not owned, which
  /// ends use of the wrapper.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORMemoryConfig(swigCPtr);
        }
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// The value is unsigned, so negative sizes cannot be passed. The setter writes to native memory
  /// and then rethrows any pending native exception.
  /// </summary>
  public uint m_uiMaxBandsBufferSize {
    set {
      NativeBindings.BRATETORMemoryConfig_m_uiMaxBandsBufferSize_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }
    get {
      uint ret = NativeBindings.BRATETORMemoryConfig_m_uiMaxBandsBufferSize_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  /// <summary>
  /// Like the bands size, this reads and writes the native field on every access, with nothing kept
  /// on the managed side.
  /// </summary>
  public uint m_uiMaxLinesBufferSize {
    set {
      NativeBindings.BRATETORMemoryConfig_m_uiMaxLinesBufferSize_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }
    get {
      uint ret = NativeBindings.BRATETORMemoryConfig_m_uiMaxLinesBufferSize_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  /// <summary>
  /// A set is not confirmed by a later get unless native code stores the value as given. The get
  /// reads the native field directly.
  /// </summary>
  public uint m_uiMaxSpritesBufferSize {
    set {
      NativeBindings.BRATETORMemoryConfig_m_uiMaxSpritesBufferSize_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }
    get {
      uint ret = NativeBindings.BRATETORMemoryConfig_m_uiMaxSpritesBufferSize_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  /// <summary>
  /// Follows the same pattern: native call first, then the pending-exception check, in both
  /// accessors.
  /// </summary>
  public uint m_uiMaxCandlesBufferSize {
    set {
      NativeBindings.BRATETORMemoryConfig_m_uiMaxCandlesBufferSize_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }
    get {
      uint ret = NativeBindings.BRATETORMemoryConfig_m_uiMaxCandlesBufferSize_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  /// <summary>
  /// A value that the native side rejects surfaces here as the exception it left pending, thrown
  /// after the set call returns.
  /// </summary>
  public uint m_uiMaxColumnsBufferSize {
    set {
      NativeBindings.BRATETORMemoryConfig_m_uiMaxColumnsBufferSize_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }
    get {
      uint ret = NativeBindings.BRATETORMemoryConfig_m_uiMaxColumnsBufferSize_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  /// <summary>
  /// The getter's result is returned only after the pending-exception check, so a failed read
  /// throws instead of returning a value.
  /// </summary>
  public uint m_uiMaxEllipsesBufferSize {
    set {
      NativeBindings.BRATETORMemoryConfig_m_uiMaxEllipsesBufferSize_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }
    get {
      uint ret = NativeBindings.BRATETORMemoryConfig_m_uiMaxEllipsesBufferSize_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  /// <summary>
  /// Like the other sizes, this accessor needs a live pointer. After Dispose, the calls pass a zero
  /// handle to native code.
  /// </summary>
  public uint m_uiMaxRectsBufferSize {
    set {
      NativeBindings.BRATETORMemoryConfig_m_uiMaxRectsBufferSize_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }
    get {
      uint ret = NativeBindings.BRATETORMemoryConfig_m_uiMaxRectsBufferSize_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }
}

}

internal partial class NativeBindings
{
  /// <summary>
  /// Each import maps to an entry point named CSharp_ plus the method name. The HandleRef argument
  /// keeps the wrapper from being collected during the call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_delete_BRATETORMemoryConfig")]
  public static extern void delete_BRATETORMemoryConfig(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxBandsBufferSize_set")]
  public static extern void BRATETORMemoryConfig_m_uiMaxBandsBufferSize_set(HandleRef jarg1, uint jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxBandsBufferSize_get")]
  public static extern uint BRATETORMemoryConfig_m_uiMaxBandsBufferSize_get(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxLinesBufferSize_set")]
  public static extern void BRATETORMemoryConfig_m_uiMaxLinesBufferSize_set(HandleRef jarg1, uint jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxLinesBufferSize_get")]
  public static extern uint BRATETORMemoryConfig_m_uiMaxLinesBufferSize_get(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxSpritesBufferSize_set")]
  public static extern void BRATETORMemoryConfig_m_uiMaxSpritesBufferSize_set(HandleRef jarg1, uint jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxSpritesBufferSize_get")]
  public static extern uint BRATETORMemoryConfig_m_uiMaxSpritesBufferSize_get(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxCandlesBufferSize_set")]
  public static extern void BRATETORMemoryConfig_m_uiMaxCandlesBufferSize_set(HandleRef jarg1, uint jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxCandlesBufferSize_get")]
  public static extern uint BRATETORMemoryConfig_m_uiMaxCandlesBufferSize_get(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxColumnsBufferSize_set")]
  public static extern void BRATETORMemoryConfig_m_uiMaxColumnsBufferSize_set(HandleRef jarg1, uint jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxColumnsBufferSize_get")]
  public static extern uint BRATETORMemoryConfig_m_uiMaxColumnsBufferSize_get(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxEllipsesBufferSize_set")]
  public static extern void BRATETORMemoryConfig_m_uiMaxEllipsesBufferSize_set(HandleRef jarg1, uint jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxEllipsesBufferSize_get")]
  public static extern uint BRATETORMemoryConfig_m_uiMaxEllipsesBufferSize_get(HandleRef jarg1);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxRectsBufferSize_set")]
  public static extern void BRATETORMemoryConfig_m_uiMaxRectsBufferSize_set(HandleRef jarg1, uint jarg2);

  [DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORMemoryConfig_m_uiMaxRectsBufferSize_get")]
  public static extern uint BRATETORMemoryConfig_m_uiMaxRectsBufferSize_get(HandleRef jarg1);
}
