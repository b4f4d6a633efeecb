/*
 * Wraps a native 2D frame renderer whose DrawFrame can be overridden in a managed subclass. The
 * public constructor creates an owned native object and then connects a delegate, and native code
 * can call back through that delegate into the override. DrawFrame itself forwards to the native
 * implementation after the usual handle check. Dispose, from either the caller or the finalizer,
 * deletes the owned object once.
 */
namespace SciChart.Charting2D.Interop
{

using System;
using System.Runtime.InteropServices;

public class BRATETORFrameRenderer2D : IDisposable
{
  protected bool swigCMemOwn;
  private HandleRef swigCPtr;
  /// <summary>
  /// Keeps the callback delegate referenced for as long as the wrapper lives, since native code
  /// holds only a function pointer and the garbage collector could otherwise collect the delegate.
  /// </summary>
  private SwigDelegateBRATETORFrameRenderer2D_0 swigDelegate0;

  internal BRATETORFrameRenderer2D(global::System.IntPtr cPtr, bool cMemoryOwn)
  {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(BRATETORFrameRenderer2D obj)
  {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORFrameRenderer2D() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORFrameRenderer2D>(this);
    // The finalizer passes false, and only native memory is released, through the same idempotent
    // path.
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
          NativeMethods.delete_BRATETORFrameRenderer2D(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual void DrawFrame() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40855));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeMethods.BRATETORFrameRenderer2D_DrawFrame(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// An empty type array makes the reflection lookup select the parameterless DrawFrame overload.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[0];
  public delegate void SwigDelegateBRATETORFrameRenderer2D_0();

  public BRATETORFrameRenderer2D() : this(NativeMethods.new_BRATETORFrameRenderer2D__SWIG_0(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    // The connect happens only after the native object is confirmed to exist, because it needs
    // swigCPtr.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // The delegate is created only when a subclass declares DrawFrame. Otherwise swigDelegate0
    // stays null and null is what gets connected.
    if (SwigDerivedClassHasMethod(ResourceStrings.GetString(40848), swigMethodTypes0))
      swigDelegate0 = new SwigDelegateBRATETORFrameRenderer2D_0(SwigDirectorDrawFrame);
    NativeMethods.BRATETORFrameRenderer2D_director_connect(swigCPtr, swigDelegate0);

  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // The check is true only when the found method is declared in a type derived from this one, so
    // the base DrawFrame itself yields false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(BRATETORFrameRenderer2D));
    return hasDerivedMethod;
  }

  private void SwigDirectorDrawFrame() {
    // Calls the virtual DrawFrame, so a native callback runs the subclass override.
    DrawFrame();
  }

}

}
