/*
 * Gives a list of strings stored behind a native handle. It can be used through IList<string> and
 * ICollection<string> as well as the enumerable interfaces. Construction goes through
 * LicensingNative vector factories, and each factory call is followed by a check that rethrows any
 * pending native error. Every other member forwards its target and an argument array, with a fixed
 * integer, to NativeInvoker.ubs and casts the result. Beyond the shape it shares with the Profile
 * list, this type adds value lookups (Contains, IndexOf, LastIndexOf, Remove). A nested enumerator
 * records the list and its count when it is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class StringList :  IDisposable, IEnumerable, IList<string>, ICollection<string>, IEnumerable<string> {
  /// <summary>
  /// HandleRef ties the native pointer to this wrapper so the wrapper cannot be collected while a
  /// platform-invoke call uses the handle.
  /// </summary>
  private HandleRef handle;
  /// <summary>
  /// Set to true by every public constructor. Only the internal constructor can create a non-owning
  /// wrapper.
  /// </summary>
  protected bool ownsHandle;

  internal StringList(IntPtr handlePtr, bool owns) {
    ownsHandle = owns;
    handle = new HandleRef(this, handlePtr);
  }

  /// <summary>
  /// Forwarded as a static call with a null target. The copy constructor relies on the returned
  /// handle to reach the source list's native storage.
  /// </summary>
  internal static HandleRef GetHandle(StringList list) {
    int b=5629429;
    object[] a=new object[1];
    a[0]=list;
    return (HandleRef)NativeInvoker.ubs(b, null, a);
  }

  public  void Dispose() {
    NativeInvoker.ubs(5629021, this, null);
  }

  /// <summary>
  /// Passes the disposing flag as the only argument, with this list as target.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    int b=5629025;
    StringList c=this;
    object[] a=new object[1];
    a[0]=disposing;
    NativeInvoker.ubs(b, c, a);
  }
  /// <summary>
  /// A null argument throws ArgumentNullException after the empty native list has been created by
  /// this(). Each element is cast to string, so a non-string element throws InvalidCastException,
  /// while a null element passes the cast and goes to Add as null. Three strings in, Count 3 out,
  /// in the same order.
  /// </summary>
  public StringList(IEnumerable items) : this() {
    if (items == null)
      throw new ArgumentNullException(ResourceStrings.GetStoredString(6875));
    IEnumerator a=items.GetEnumerator();
    try {
      while (a.MoveNext()) {
        string b=(string)a.Current;
        Add(b);
      }
    }
    finally {
        // Non-generic enumerators need not be disposable, so disposal depends on a runtime type
        // test. The finally block runs it even when the loop throws.
        if (a is IDisposable) {
            ((IDisposable)a).Dispose();
        }
    }
  }

  /// <summary>
  /// Generic form of the same loop, with no cast because the enumerator yields strings.
  /// </summary>
  public StringList(IEnumerable<string> items) : this() {
    if (items == null)
      throw new ArgumentNullException(ResourceStrings.GetStoredString(6873));
    IEnumerator<string> a=items.GetEnumerator();
    try {
      while (a.MoveNext()) {
        string b=a.Current;
        Add(b);
      }
    }
    finally {
        // a is null only if GetEnumerator returned null. MoveNext has then already thrown, and
        // this test avoids a second exception in finally.
        if (a != null) {
            a.Dispose();
        }
    }
  }

  public  bool IsFixedSize {
    get {
      return (bool)NativeInvoker.ubs(5629789, this, null);
    }
  }

  public  bool IsReadOnly {
    get {
      return (bool)NativeInvoker.ubs(5629773, this, null);
    }
  }

  public  string this[int index] {
    get {
      int b=5629821;
      StringList c=this;
      object[] a=new object[1];
      a[0]=index;
      return (string)NativeInvoker.ubs(b, c, a);
    }
    // Index first, then the new value, in the argument array.
    set {
      int b=5629849;
      StringList c=this;
      object[] a=new object[2];
      a[0]=index;
      a[1]=value;
      NativeInvoker.ubs(b, c, a);
    }
  }

  public  int Capacity {
    get {
      return (int)NativeInvoker.ubs(5629881, this, null);
    }
    set {
      int b=5629905;
      StringList c=this;
      object[] a=new object[1];
      a[0]=value;
      NativeInvoker.ubs(b, c, a);
    }
  }

  public  int Count {
    get {
      return (int)NativeInvoker.ubs(5629933, this, null);
    }
  }

  public  bool IsEmpty {
    get {
      return (bool)NativeInvoker.ubs(5629445, this, null);
    }
  }

  /// <summary>
  /// The array is forwarded as a single argument.
  /// </summary>
  public  void AddRange(string[] values) {
    int b=5629493;
    StringList c=this;
    object[] a=new object[1];
    a[0]=values;
    NativeInvoker.ubs(b, c, a);
  }

  public  void CopyTo(string[] array, int arrayIndex) {
    int b=5629507;
    StringList c=this;
    object[] a=new object[2];
    a[0]=array;
    a[1]=arrayIndex;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// Same argument order as the four-argument Profile copy: source index, destination array,
  /// destination index, count.
  /// </summary>
  public  void CopyTo2(int index, string[] array, int arrayIndex, int count) {
    int b=5629586;
    StringList c=this;
    object[] a=new object[4];
    a[0]=index;
    a[1]=array;
    a[2]=arrayIndex;
    a[3]=count;
    NativeInvoker.ubs(b, c, a);
  }

  public  string[] ToArray() {
    return (string[])NativeInvoker.ubs(5630052, this, null);
  }

  /// <summary>
  /// With no public GetEnumerator method on the class, foreach over a StringList resolves to this
  /// explicit IEnumerable&lt;string&gt; implementation.
  /// </summary>
  IEnumerator<string> IEnumerable<string>.GetEnumerator() {
    return (IEnumerator<string>)NativeInvoker.ubs(5630140, this, null);
  }
  IEnumerator IEnumerable.GetEnumerator() {
    return (IEnumerator)NativeInvoker.ubs(5630166, this, null);
  }

  public  StringList.StringEnumerator GetStringEnumerator() {
    return (StringList.StringEnumerator)NativeInvoker.ubs(5630159, this, null);
  }

  public  void Clear() {
    NativeInvoker.ubs(5630185, this, null);
  }

  public  void Add(string x) {
    int b=5630805;
    StringList c=this;
    object[] a=new object[1];
    a[0]=x;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// Returns uint, while the public Count and Capacity return int.
  /// </summary>
  private uint GetSize() {
    return (uint)NativeInvoker.ubs(5630853, this, null);
  }

  private uint GetCapacity() {
    return (uint)NativeInvoker.ubs(5630917, this, null);
  }

  private void Reserve(uint size) {
    int b=5630469;
    StringList c=this;
    object[] a=new object[1];
    a[0]=size;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// The handle is wrapped before the pending-error check. An error left by the native factory then
  /// surfaces as the exception taken from PendingExceptionState.
  /// </summary>
  public StringList() : this(LicensingNative.new_Vectorwstr__SWIG_0(), true) {
    if (LicensingNative.PendingExceptionState.IsPendingException) throw LicensingNative.PendingExceptionState.TakePendingException();
  }

  /// <summary>
  /// The source's handle is fetched through GetHandle before the copy factory is called.
  /// </summary>
  public StringList(StringList other) : this(LicensingNative.new_Vectorwstr__SWIG_1(GetHandle(other)), true) {
    if (LicensingNative.PendingExceptionState.IsPendingException) throw LicensingNative.PendingExceptionState.TakePendingException();
  }

  /// <summary>
  /// The requested capacity goes to the native factory unchecked on the managed side.
  /// </summary>
  public StringList(int capacity) : this(LicensingNative.new_Vectorwstr__SWIG_2(capacity), true) {
    if (LicensingNative.PendingExceptionState.IsPendingException) throw LicensingNative.PendingExceptionState.TakePendingException();
  }

  private string GetItemCopy(int index) {
    int b=5630581;
    StringList c=this;
    object[] a=new object[1];
    a[0]=index;
    return (string)NativeInvoker.ubs(b, c, a);
  }

  private string GetItem(int index) {
    int b=5630649;
    StringList c=this;
    object[] a=new object[1];
    a[0]=index;
    return (string)NativeInvoker.ubs(b, c, a);
  }

  private void SetItem(int index, string value) {
    int b=5630717;
    StringList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=value;
    NativeInvoker.ubs(b, c, a);
  }

  public  void AppendList(StringList values) {
    int b=5631313;
    StringList c=this;
    object[] a=new object[1];
    a[0]=values;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// Returns a separate StringList cast from the forwarded call's result.
  /// </summary>
  public  StringList GetRange(int index, int count) {
    int b=5631370;
    StringList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=count;
    return (StringList)NativeInvoker.ubs(b, c, a);
  }

  public  void Insert(int index, string x) {
    int b=5631026;
    StringList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=x;
    NativeInvoker.ubs(b, c, a);
  }

  public  void InsertList(int index, StringList values) {
    int b=5631078;
    StringList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=values;
    NativeInvoker.ubs(b, c, a);
  }

  public  void RemoveAt(int index) {
    int b=5631171;
    StringList c=this;
    object[] a=new object[1];
    a[0]=index;
    NativeInvoker.ubs(b, c, a);
  }

  public  void RemoveRange(int index, int count) {
    int b=5631795;
    StringList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=count;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// Static factory, so the target is null. The value and count are the two arguments.
  /// </summary>
  public  static StringList Repeat(string value, int count) {
    int b=5631847;
    object[] a=new object[2];
    a[0]=value;
    a[1]=count;
    return (StringList)NativeInvoker.ubs(b, null, a);
  }

  public  void TrimExcess() {
    NativeInvoker.ubs(5631975, this, null);
  }

  public  void ReverseRange(int index, int count) {
    int b=5631571;
    StringList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=count;
    NativeInvoker.ubs(b, c, a);
  }

  public  void OverwriteRange(int index, StringList values) {
    int b=5631623;
    StringList c=this;
    object[] a=new object[2];
    a[0]=index;
    a[1]=values;
    NativeInvoker.ubs(b, c, a);
  }

  /// <summary>
  /// Contains, IndexOf, LastIndexOf and Remove each pass the searched value as the only argument
  /// and cast the result to bool or int.
  /// </summary>
  public  bool Contains(string value) {
    int b=5631716;
    StringList c=this;
    object[] a=new object[1];
    a[0]=value;
    return (bool)NativeInvoker.ubs(b, c, a);
  }

  public  int IndexOf(string value) {
    int b=5574952;
    StringList c=this;
    object[] a=new object[1];
    a[0]=value;
    return (int)NativeInvoker.ubs(b, c, a);
  }

  public  int LastIndexOf(string value) {
    int b=5575020;
    StringList c=this;
    object[] a=new object[1];
    a[0]=value;
    return (int)NativeInvoker.ubs(b, c, a);
  }

  public  bool Remove(string value) {
    int b=5575120;
    StringList c=this;
    object[] a=new object[1];
    a[0]=value;
    return (bool)NativeInvoker.ubs(b, c, a);
  }
  /// <summary>
  /// Starts before the first element at index -1 with no current object, and keeps the list's Count
  /// as read when the enumerator was built.
  /// </summary>
  public sealed class StringEnumerator :  IEnumerator, IEnumerator<string>, IDisposable {
    private StringList list;
    private int currentIndex;
    private object currentObject;
    private int currentSize;

    /// <summary>
    /// Reads list.Count immediately, so passing null throws NullReferenceException here rather than
    /// at the first MoveNext.
    /// </summary>
    public StringEnumerator(StringList collection) {
      list=collection;
      currentIndex=-1;
      currentObject=null;
      currentSize=list.Count;
    }

    public string Current {
      get {
        return (string)NativeInvoker.ubs(5574676, this, null);
      }
    }

    object IEnumerator.Current {
      get {
        return (object)NativeInvoker.ubs(5574813, this, null);
      }
    }

    public bool MoveNext() {
      return (bool)NativeInvoker.ubs(5574838, this, null);
    }

    public void Reset() {
      NativeInvoker.ubs(5575511, this, null);
    }

    public void Dispose() {
      NativeInvoker.ubs(5575291, this, null);
    }
  }

}
