/*
 * Holds a list of Profile values in storage reached through a native handle. The constructors get
 * that handle from LicensingNative vector factories. Nearly every other member packs its target
 * and arguments into an object array and passes them, with a fixed integer, to NativeInvoker.ubs,
 * then casts the result to the member's return type. Every public constructor ends in the internal
 * constructor, which stores the handle and ownership flag. The enumerable-based constructors first
 * build an empty list through the parameterless constructor, then append items one at a time with
 * Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class ElementList :  IDisposable, IEnumerable, IEnumerable<Profile> {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, which keeps the wrapper from being
  /// collected while a platform-invoke call is using the handle.
  /// </summary>
  private HandleRef handle;
  /// <summary>
  /// Every public constructor passes true here, so lists created from managed code are marked as
  /// owners of their native storage.
  /// </summary>
  protected bool ownsHandle;

  internal ElementList(IntPtr handlePtr, bool owns) {
    ownsHandle = owns;
    handle = new HandleRef(this, handlePtr);
  }

  /// <summary>
  /// Static, so the call is forwarded with a null target and the list as the only argument. The
  /// copy constructor uses the result to hand the other list's storage to the native copy factory.
  /// </summary>
  internal static HandleRef GetHandle(ElementList list) {
    int b=5575326;
    object[] a=new object[1];
    a[0]=list;
    return (HandleRef)NativeInvoker.ubs(b, null, a);
  }

  public  void Dispose() {
    NativeInvoker.ubs(5575398, this, null);
  }

  /// <summary>
  /// The flag travels as the single argument, and this instance is the target.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    int b=5575946;
    ElementList c=this;
    object[] a=new object[1];
    a[0]=disposing;
    NativeInvoker.ubs(b, c, a);
  }
  /// <summary>
  /// A null source throws ArgumentNullException before anything is enumerated, but the empty native
  /// list from this() already exists at that point. Each element is cast to Profile, so a
  /// non-Profile element throws InvalidCastException partway through. A source of two Profiles
  /// gives a list of Count 2 in source order.
  /// </summary>
  public ElementList(IEnumerable items) : this() {
    if (items == null)
      throw new ArgumentNullException(ResourceStrings.GetStoredString(6879));
    IEnumerator a=items.GetEnumerator();
    try {
      while (a.MoveNext()) {
        Profile b=(Profile)a.Current;
        Add(b);
      }
    }
    finally {
        // A non-generic enumerator may or may not implement IDisposable, so it is disposed only
        // when it does. Being in finally, this also runs when a cast or Add throws.
        if (a is IDisposable) {
            ((IDisposable)a).Dispose();
        }
    }
  }

  /// <summary>
  /// Same loop as the non-generic constructor, but no cast is needed because the enumerator already
  /// yields Profile.
  /// </summary>
  public ElementList(IEnumerable<Profile> items) : this() {
    if (items == null)
      throw new ArgumentNullException(ResourceStrings.GetStoredString(6877));
    IEnumerator<Profile> a=items.GetEnumerator();
    try {
      while (a.MoveNext()) {
        Profile b=a.Current;
        Add(b);
      }
    }
    finally {
        // a can only be null if GetEnumerator returned null, in which case MoveNext has already
        // thrown. The check keeps finally from raising a second exception over that one.
        if (a != null) {
            a.Dispose();
        }
    }
  }

  public  bool IsFixedSize {
    get {
      return (bool)NativeInvoker.ubs(5576166, this, null);
    }
  }

  public  bool IsReadOnly {
    get {
      return (bool)NativeInvoker.ubs(5575702, this, null);
    }
  }

  public  Profile this[int index] {
    get {
      int b=5575686;
      ElementList c=this;
      object[] a=new object[1];
      a[0]=index;
      return (Profile)NativeInvoker.ubs(b, c, a);
    }
    // The index goes first and the value second in the argument array.
    set {
      int b=5575714;
      ElementList c=this;
      object[] a=new object[2];
      a[0]=index;
      a[1]=value;
      NativeInvoker.ubs(b, c, a);
    }
  }

  public  int Capacity {
    get {
      return (int)NativeInvoker.ubs(5575746, this, null);
    }
    set {
      int b=5575802;
      ElementList c=this;
      object[] a=new object[1];
      a[0]=value;
      NativeInvoker.ubs(b, c, a);
    }
  }

  public  int Count {
    get {
      return (int)NativeInvoker.ubs(5575862, this, null);
    }
  }

  public  bool IsEmpty {
    get {
      return (bool)NativeInvoker.ubs(5575854, this, null);
    }
  }

  /// <summary>
  /// The whole array is forwarded as one argument instead of calling Add per element.
  /// </summary>
  public  void AddRange(Profile[] values) {
    int b=5575902;
    ElementList c=this;
    object[] a=new object[1];
    a[0]=values;
    NativeInvoker.ubs(b, c, a);
  }

  public  void CopyTo(Profile[] array, int arrayIndex) {
    int b=5575917;
    ElementList c=this;
    object[] a=new object[2];
    a[0]=array;
    a[1]=arrayIndex;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// Arguments are ordered source index, destination array, destination index, element count.
  /// </summary>
  public  void CopyTo(int index, Profile[] array, int arrayIndex, int count) {
    int b=5576509;
    ElementList c=this;
    object[] a=new object[4];
    a[0]=index;
    a[1]=array;
    a[2]=arrayIndex;
    a[3]=count;
    NativeInvoker.ubs(b, c, a);
  }

  public  Profile[] ToArray() {
    return (Profile[])NativeInvoker.ubs(5577013, this, null);
  }

  /// <summary>
  /// ElementList has no public GetEnumerator method, so a foreach over it binds to this
  /// IEnumerable&lt;Profile&gt; implementation.
  /// </summary>
  IEnumerator<Profile> IEnumerable<Profile>.GetEnumerator() {
    return (IEnumerator<Profile>)NativeInvoker.ubs(5577038, this, null);
  }
  IEnumerator IEnumerable.GetEnumerator() {
    return (IEnumerator)NativeInvoker.ubs(5577064, this, null);
  }

  /// <summary>
  /// Returns the nested enumerator type directly, for callers that want it without an interface
  /// cast.
  /// </summary>
  public  ElementList.ElementEnumerator GetElementEnumerator() {
    return (ElementList.ElementEnumerator)NativeInvoker.ubs(5577089, this, null);
  }

  public  void Clear() {
    NativeInvoker.ubs(5577147, this, null);
  }

  public  void Add(Profile x) {
    int b=5577191;
    ElementList c=this;
    object[] a=new object[1];
    a[0]=x;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// Uses uint, whereas the public Count and Capacity use int.
  /// </summary>
  private uint GetSize() {
    return (uint)NativeInvoker.ubs(5576768, this, null);
  }

  private uint GetCapacity() {
    return (uint)NativeInvoker.ubs(5576832, this, null);
  }

  private void Reserve(uint size) {
    int b=5576896;
    ElementList c=this;
    object[] a=new object[1];
    a[0]=size;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// The factory result is wrapped first. If the native side left an error pending, it is then
  /// taken and thrown as a managed exception from the constructor.
  /// </summary>
  public ElementList() : this(LicensingNative.new_VectorContracts__SWIG_0(), true) {
    if (LicensingNative.PendingExceptionState.IsPendingException) throw LicensingNative.PendingExceptionState.TakePendingException();
  }

  /// <summary>
  /// GetHandle(other) is evaluated before the copy factory runs, so the new list is built from the
  /// other list's storage.
  /// </summary>
  public ElementList(ElementList other) : this(LicensingNative.new_VectorContracts__SWIG_1(GetHandle(other)), true) {
    if (LicensingNative.PendingExceptionState.IsPendingException) throw LicensingNative.PendingExceptionState.TakePendingException();
  }

  /// <summary>
  /// The capacity is passed straight to the native factory, with no managed range check.
  /// </summary>
  public ElementList(int capacity) : this(LicensingNative.new_VectorContracts__SWIG_2(capacity), true) {
    if (LicensingNative.PendingExceptionState.IsPendingException) throw LicensingNative.PendingExceptionState.TakePendingException();
  }

  private Profile GetItemCopy(int index) {
    int b=5577520;
    ElementList c=this;
    object[] a=new object[1];
    a[0]=index;
    return (Profile)NativeInvoker.ubs(b, c, a);
  }

  private Profile GetItem(int index) {
    int b=5577599;
    ElementList c=this;
    object[] a=new object[1];
    a[0]=index;
    return (Profile)NativeInvoker.ubs(b, c, a);
  }

  private void SetItem(int index, Profile value) {
    int b=5577646;
    ElementList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=value;
    NativeInvoker.ubs(b, c, a);
  }

  public  void AppendList(ElementList values) {
    int b=5577227;
    ElementList c=this;
    object[] a=new object[1];
    a[0]=values;
    NativeInvoker.ubs(b, c, a);
  }

  public  ElementList GetRange(int index, int count) {
    int b=5577316;
    ElementList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=count;
    return (ElementList)NativeInvoker.ubs(b, c, a);
  }

  public  void Insert(int index, Profile x) {
    int b=5577452;
    ElementList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=x;
    NativeInvoker.ubs(b, c, a);
  }

  public  void InsertList(int index, ElementList values) {
    int b=5578057;
    ElementList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=values;
    NativeInvoker.ubs(b, c, a);
  }

  public  void RemoveAt(int index) {
    int b=5578150;
    ElementList c=this;
    object[] a=new object[1];
    a[0]=index;
    NativeInvoker.ubs(b, c, a);
  }

  public  void RemoveRange(int index, int count) {
    int b=5577750;
    ElementList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=count;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// Static, so there is no target instance. The value and the count are the two arguments.
  /// </summary>
  public  static ElementList Repeat(Profile value, int count) {
    int b=5577802;
    object[] a=new object[2];
    a[0]=value;
    a[1]=count;
    return (ElementList)NativeInvoker.ubs(b, null, a);
  }

  public  void TrimExcess() {
    NativeInvoker.ubs(5577971, this, null);
  }

  public  void ReverseRange(int index, int count) {
    int b=5578559;
    ElementList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=count;
    NativeInvoker.ubs(b, c, a);
  }

  public  void OverwriteRange(int index, ElementList values) {
    int b=5578643;
    ElementList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=values;
    NativeInvoker.ubs(b, c, a);
  }
  /// <summary>
  /// Holds the list, a position starting at -1 (before the first element), a current-object slot
  /// starting at null, and the list's Count captured at creation.
  /// </summary>
  public sealed class ElementEnumerator :  IEnumerator, IEnumerator<Profile>, IDisposable {
    private ElementList list;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    /// <summary>
    /// Reading list.Count here means a null collection throws NullReferenceException in the
    /// constructor.
    /// </summary>
    public ElementEnumerator(ElementList collection) {
      list=collection;
      currentIndex=-1;
      currentObject=null;
      currentSize=list.Count;
    }

    public Profile Current {
      get {
        return (Profile)NativeInvoker.ubs(5578736, this, null);
      }
    }

    object IEnumerator.Current {
      get {
        return (object)NativeInvoker.ubs(5578361, this, null);
      }
    }

    public bool MoveNext() {
      return (bool)NativeInvoker.ubs(5578386, this, null);
    }

    public void Reset() {
      NativeInvoker.ubs(5570869, this, null);
    }

    public void Dispose() {
      NativeInvoker.ubs(5570655, this, null);
    }
  }

}
