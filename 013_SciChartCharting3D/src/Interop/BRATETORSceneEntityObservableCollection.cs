/*
 * Wraps a native observable collection of scene entities so managed code can add, insert, remove,
 * look up and count items, and subscribe observers to its change notifications. Each wrapper holds
 * a handle to a native object plus a flag saying whether it was created as that object's owner.
 * Every instance method first checks that the handle is non-zero, then calls the matching
 * BrateZaEngine3DPINVOKE entry point, then rethrows any exception the native side left pending
 * before returning. Wrappers handed back by getters are built with the ownership flag false, while
 * the public constructors pass true. The nested types carry change details
 * (CollectionChangedArgs), receive them (Observer), and pair a collection with an index (Deref).
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class BRATETORSceneEntityObservableCollection : IDisposable {
  /// <summary>
  /// Native pointer wrapped in a HandleRef whose wrapper is this object, which keeps this instance
  /// reachable until a P/Invoke call using the handle has returned.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper was created by a public constructor; false when it wraps a pointer
  /// obtained from another native object. A zero handle with this flag set is reported as
  /// ObjectDisposedException rather than NullReferenceException.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer without checking it; callers decide ownership through
  /// cMemoryOwn.
  /// </summary>
  internal BRATETORSceneEntityObservableCollection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this collection to native calls; a null argument becomes a HandleRef
  /// to IntPtr.Zero, so the native side receives a null pointer instead of a managed exception
  /// being thrown here.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORSceneEntityObservableCollection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose() was never called, because Dispose() suppresses finalization; it reports
  /// through the debug helper and then calls Dispose(false).
  /// </summary>
  ~BRATETORSceneEntityObservableCollection() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORSceneEntityObservableCollection>(this);
    Dispose(false);
  }

  /// <summary>
  /// Calls Dispose(true) and then removes this object from the finalization queue, so the finalizer
  /// will not call Dispose(false) a second time.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Creates a new native collection and marks this wrapper as its owner; the pending-exception
  /// check runs after the chained constructor has already stored the pointer.
  /// </summary>
  public BRATETORSceneEntityObservableCollection() : this(BrateZaEngine3DPINVOKE.new_BRATETORSceneEntityObservableCollection(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public partial class CollectionChangedArgs : IDisposable {
    /// <summary>
    /// Same handle and ownership pair as the outer collection, describing one change notification.
    /// </summary>
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal CollectionChangedArgs(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(BRATETORSceneEntityObservableCollection.CollectionChangedArgs obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~CollectionChangedArgs() {
      SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORSceneEntityObservableCollection.CollectionChangedArgs>(this);
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The setter sends the collection's handle, or a null pointer when value is null. Each get
    /// builds a fresh non-owning wrapper, so two reads return different managed objects for the
    /// same native collection and cannot be compared by reference.
    /// </summary>
    public BRATETORSceneEntityObservableCollection Sender { set {
        BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Sender_set(swigCPtr, BRATETORSceneEntityObservableCollection.getCPtr(value));
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Sender_get(swigCPtr);
        // A zero native pointer maps to null; any other pointer is wrapped without taking
        // ownership.
        BRATETORSceneEntityObservableCollection ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSceneEntityObservableCollection(cPtr, false);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// The enum crosses the native boundary as an int, cast on the way in and back on the way out.
    /// </summary>
    public eBRATETORObservableCollectionChangedAction Action { set {
        BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Action_set(swigCPtr, (int)value);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // The returned int is cast straight to the enum with no range check, so a value outside
        // the declared members comes back as an unnamed enum value.
        eBRATETORObservableCollectionChangedAction ret = (eBRATETORObservableCollectionChangedAction)BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Action_get(swigCPtr);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Vector of entities added by the change; read and written through the native object, with
    /// null mapping to and from a zero pointer as for Sender.
    /// </summary>
    public VectorBratetorEntity NewItems { set {
        BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewItems_set(swigCPtr, VectorBratetorEntity.getCPtr(value));
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewItems_get(swigCPtr);
        VectorBratetorEntity ret = (cPtr == IntPtr.Zero) ? null : new VectorBratetorEntity(cPtr, false);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Plain int passed to and from the native field with no validation on either side.
    /// </summary>
    public int NewStartingIndex { set {
        BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewStartingIndex_set(swigCPtr, value);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewStartingIndex_get(swigCPtr);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Vector of entities removed or replaced by the change; same null and ownership handling as
    /// NewItems.
    /// </summary>
    public VectorBratetorEntity OldItems { set {
        BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldItems_set(swigCPtr, VectorBratetorEntity.getCPtr(value));
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldItems_get(swigCPtr);
        VectorBratetorEntity ret = (cPtr == IntPtr.Zero) ? null : new VectorBratetorEntity(cPtr, false);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Plain int passed through unchanged, like NewStartingIndex.
    /// </summary>
    public int OldStartingIndex { set {
        BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldStartingIndex_set(swigCPtr, value);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldStartingIndex_get(swigCPtr);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates an owned native args object whose fields all start at whatever the native
    /// constructor sets.
    /// </summary>
    public CollectionChangedArgs() : this(BrateZaEngine3DPINVOKE.new_BRATETORSceneEntityObservableCollection_CollectionChangedArgs(), true) {
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

  }

  public partial class Observer : IDisposable {
    /// <summary>
    /// Handle and ownership flag for the native observer that Subscribe and Unsubscribe receive.
    /// </summary>
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal Observer(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(BRATETORSceneEntityObservableCollection.Observer obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~Observer() {
      SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORSceneEntityObservableCollection.Observer>(this);
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Forwards the args handle to the native observer method; a null args argument is sent as a
    /// zero pointer. The method is virtual, so a subclass override replaces this forwarding for
    /// managed callers.
    /// </summary>
    public virtual void OnObservableCollectionChanged(BRATETORSceneEntityObservableCollection.CollectionChangedArgs _crArgs) {
      // A zero handle means no native object is available: an owned wrapper throws
      // ObjectDisposedException, a borrowed one NullReferenceException. Every instance method
      // below repeats this guard before touching native code.
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn)
          throw new global::System.ObjectDisposedException("this");
        throw new global::System.NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Observer_OnObservableCollectionChanged(swigCPtr, BRATETORSceneEntityObservableCollection.CollectionChangedArgs.getCPtr(_crArgs));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

  }

  /// <summary>
  /// Registers the observer's native handle with this collection; a null observer is passed as a
  /// zero pointer rather than rejected here.
  /// </summary>
  public void Subscribe(BRATETORSceneEntityObservableCollection.Observer _pObserver) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Subscribe(swigCPtr, BRATETORSceneEntityObservableCollection.Observer.getCPtr(_pObserver));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the same observer handle as Subscribe, so removal matches by native pointer and a
  /// different wrapper around the same native observer refers to the same registration.
  /// </summary>
  public void Unsubscribe(BRATETORSceneEntityObservableCollection.Observer _pObserver) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Unsubscribe(swigCPtr, BRATETORSceneEntityObservableCollection.Observer.getCPtr(_pObserver));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning pointer-to-pointer wrapper for the slot at the index; unlike
  /// GetItemAt_SWIG it does not test for zero, so a wrapper object is always returned.
  /// </summary>
  public SWIGTYPE_p_p_BRATETORSceneEntity GetItemAt(int _iIndex) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    SWIGTYPE_p_p_BRATETORSceneEntity ret = new SWIGTYPE_p_p_BRATETORSceneEntity(BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_GetItemAt(swigCPtr, _iIndex), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the entity at the index as a non-owning wrapper, or null when the native call yields a
  /// zero pointer; index bounds are left to the native side.
  /// </summary>
  public BRATETORSceneEntity GetItemAt_SWIG(int _iIndex) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_GetItemAt_SWIG(swigCPtr, _iIndex);
    BRATETORSceneEntity ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSceneEntity(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Replaces the entity at the index with the given entity's handle; a null entity is sent as a
  /// zero pointer.
  /// </summary>
  public void SetItemAt(int _iIndex, BRATETORSceneEntity _crItem) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_SetItemAt(swigCPtr, _iIndex, BRATETORSceneEntity.getCPtr(_crItem));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Appends the entity by handle; whether duplicates are accepted is decided natively.
  /// </summary>
  public void Add(BRATETORSceneEntity _rItem) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Add__SWIG_0(swigCPtr, BRATETORSceneEntity.getCPtr(_rItem));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Inserts the entity's handle at the index; no bounds check is made in managed code.
  /// </summary>
  public void Insert(int _iIndex, BRATETORSceneEntity _rItem) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Insert(swigCPtr, _iIndex, BRATETORSceneEntity.getCPtr(_rItem));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Empties the native collection; no managed state is cached, so later reads see the change
  /// immediately.
  /// </summary>
  public void Clear() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Clear(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Matching is done natively on the entity handle passed through getCPtr.
  /// </summary>
  public bool Contains(BRATETORSceneEntity _rItem) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Contains(swigCPtr, BRATETORSceneEntity.getCPtr(_rItem));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Looks the entity up by numeric id instead of by handle, so no entity wrapper is needed.
  /// </summary>
  public bool ContainsById(uint id) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_ContainsById(swigCPtr, id);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native result as a bool; a null entity is forwarded as a zero pointer.
  /// </summary>
  public bool Remove(BRATETORSceneEntity _rItem) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Remove(swigCPtr, BRATETORSceneEntity.getCPtr(_rItem));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Index validation is left to the native side; errors come back through the pending-exception
  /// check.
  /// </summary>
  public void RemoveAt(int _iIndex) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_RemoveAt(swigCPtr, _iIndex);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A method rather than a property, so each call makes a native round trip; callers looping over
  /// items should read it once.
  /// </summary>
  public int Count() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    int ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Count(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns whatever int the native lookup produces for the entity handle, with no managed
  /// translation of a not-found result.
  /// </summary>
  public int IndexOf(BRATETORSceneEntity _rItem) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    int ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_IndexOf(swigCPtr, BRATETORSceneEntity.getCPtr(_rItem));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public partial class Deref : IDisposable {
    /// <summary>
    /// Handle and ownership flag for a native object pairing a collection with an index.
    /// </summary>
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal Deref(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(BRATETORSceneEntityObservableCollection.Deref obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~Deref() {
      SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORSceneEntityObservableCollection.Deref>(this);
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Wraps the stored collection pointer as a non-owning wrapper with no zero check, so the
    /// result is never null even if the native pointer is zero.
    /// </summary>
    public BRATETORSceneEntityObservableCollection m_crCollection {
      get {
        BRATETORSceneEntityObservableCollection ret = new BRATETORSceneEntityObservableCollection(BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Deref_m_crCollection_get(swigCPtr), false);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }

    /// <summary>
    /// Reads the index stored when this object was constructed; there is no setter.
    /// </summary>
    public int m_iIndex {
      get {
        int ret = BrateZaEngine3DPINVOKE.BRATETORSceneEntityObservableCollection_Deref_m_iIndex_get(swigCPtr);
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }

    /// <summary>
    /// Builds an owned native object from the collection's handle and the index; a null collection
    /// is passed as a zero pointer.
    /// </summary>
    public Deref(BRATETORSceneEntityObservableCollection _rObservers, int _iIndex) : this(BrateZaEngine3DPINVOKE.new_Deref(BRATETORSceneEntityObservableCollection.getCPtr(_rObservers), _iIndex), true) {
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}

}
