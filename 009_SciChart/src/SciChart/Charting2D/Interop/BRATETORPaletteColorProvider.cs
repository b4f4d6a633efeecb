/*
 * Wraps a native palette color provider behind a handle, and deletes the native object on Dispose
 * or finalization only when this wrapper owns it. The public constructor creates the native
 * object, checks for a native error, and then registers a callback. Through that callback, native
 * code can reach a GetOverrideColor override declared by a subclass. Without an override,
 * GetOverrideColor goes straight to the native implementation. Every native call is followed by a
 * check that rethrows any exception the native side left pending.
 */
#pragma warning disable 1591

namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORPaletteColorProvider : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, this wrapper must delete the native object. It is cleared before deletion so that a
  /// second Dispose or the finalizer cannot delete it twice.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Kept in a field so the delegate handed to native code stays reachable for as long as this
  /// object lives. It stays null when no subclass overrides GetOverrideColor.
  /// </summary>
  private OverrideColorDelegate swigDelegate0;

  internal BRATETORPaletteColorProvider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(BRATETORPaletteColorProvider obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
~BRATETORPaletteColorProvider()  { SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORPaletteColorProvider>(this);  Dispose(false); }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        NativeMethods.delete_BRATETORPaletteColorProvider(swigCPtr);
      }
      // The handle is zeroed even when the object was not owned, so later calls take the
      // zero-handle branch.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  public virtual uint GetOverrideColor(int _iIndex) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      // With a zero handle, the exception type depends only on the ownership flag.
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(38084));
      throw new global::System.NullReferenceException();
    }
    uint ret = NativeMethods.BRATETORPaletteColorProvider_GetOverrideColor(swigCPtr, _iIndex);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  public BRATETORPaletteColorProvider() : this(NativeMethods.new_BRATETORPaletteColorProvider(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    // Runs only after the native object exists and no native error is pending, because the connect
    // call needs a valid handle.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // The method name comes from a resource string, and its parameter list is a single int.
    if (SwigDerivedClassHasMethod(ResourceStrings.GetString(38081), swigMethodTypes0))
      swigDelegate0 = new OverrideColorDelegate(SwigDirectorGetOverrideColor);
    NativeMethods.BRATETORPaletteColorProvider_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, global::System.Type[] methodTypes) {
    global::System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // This is true only when a subclass declares the method. If the base class's own declaration
    // is found, no callback delegate is created.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(BRATETORPaletteColorProvider));
    return hasDerivedMethod;
  }

  private uint SwigDirectorGetOverrideColor(int _iIndex) {
    return GetOverrideColor(_iIndex);
  }

  public delegate uint OverrideColorDelegate(int _iIndex);

  private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] { typeof(int) };
}

}
