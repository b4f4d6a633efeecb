/*
 * Wraps a native scene-entity child-entities observer and lets a managed subclass receive its
 * collection-changed callbacks. The public constructor creates and owns a native object, then
 * SwigDirectorConnect registers a callback delegate only if a subclass overrides
 * OnObservableCollectionChanged. Native notifications then arrive through
 * SwigDirectorMethodOnObservableCollectionChanged, which wraps the raw pointer and dispatches to
 * the override.
 */
using SciChart.Core.Helpers;
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class BRATETORSceneEntityChildEntitiesObserver : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Holding the delegate in a field keeps it from being garbage collected while native code may
  /// still call it; it stays null when nothing is overridden.
  /// </summary>
  private SwigDelegateBRATETORSceneEntityChildEntitiesObserver_0 swigDelegate0;

  internal BRATETORSceneEntityChildEntitiesObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORSceneEntityChildEntitiesObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORSceneEntityChildEntitiesObserver() {
    FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  public virtual void OnObservableCollectionChanged(BRATETORSceneEntityObservableCollection.CollectionChangedArgs _crArgs) {
    // A zero handle means the object was released if this wrapper owned it, otherwise it wraps a
    // null native pointer.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // When a subclass overrides this method, the explicit native base implementation is called so
    // that a base call from the override does not dispatch back into it.
    if (SwigDerivedClassHasMethod("OnObservableCollectionChanged", swigMethodTypes0)) BrateZaEngine3DPINVOKE.BRATETORSceneEntityChildEntitiesObserver_OnObservableCollectionChangedSwigExplicitBRATETORSceneEntityChildEntitiesObserver(swigCPtr, BRATETORSceneEntityObservableCollection.CollectionChangedArgs.getCPtr(_crArgs));
    else BrateZaEngine3DPINVOKE.BRATETORSceneEntityChildEntitiesObserver_OnObservableCollectionChanged(swigCPtr, BRATETORSceneEntityObservableCollection.CollectionChangedArgs.getCPtr(_crArgs));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native object is owned by this wrapper (true), and any native exception is raised before
  /// the callback is connected.
  /// </summary>
  public BRATETORSceneEntityChildEntitiesObserver() : this(BrateZaEngine3DPINVOKE.new_BRATETORSceneEntityChildEntitiesObserver(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnObservableCollectionChanged", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateBRATETORSceneEntityChildEntitiesObserver_0(SwigDirectorMethodOnObservableCollectionChanged);
    BrateZaEngine3DPINVOKE.BRATETORSceneEntityChildEntitiesObserver_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // Only a declaring type strictly derived from this class counts, because IsSubclassOf is false
    // for the class itself.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(BRATETORSceneEntityChildEntitiesObserver));
    return hasDerivedMethod;
  }

  private void SwigDirectorMethodOnObservableCollectionChanged(global::System.IntPtr _crArgs) {
    // Passing false means the wrapper does not take ownership of the native arguments.
    OnObservableCollectionChanged(new BRATETORSceneEntityObservableCollection.CollectionChangedArgs(_crArgs, false));
  }

  public delegate void SwigDelegateBRATETORSceneEntityChildEntitiesObserver_0(global::System.IntPtr _crArgs);

  /// <summary>
  /// Selects the single-parameter overload when reflection looks for an override.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(BRATETORSceneEntityObservableCollection.CollectionChangedArgs) };
}

}
