/*
 * Wraps a natively allocated list of doubles as a .NET IList<double>, keeping the native pointer
 * in a HandleRef along with a flag that says whether this wrapper owns that memory. The public
 * constructors create the native list through LicensingNative and then throw any exception the
 * native side left pending. The enumerable constructors start from such an empty list and append
 * items one at a time with Add. The remaining members, apart from the enumerator's constructor,
 * forward to NativeInvoker.Invoke with a numeric selector, this instance (or null for static
 * members) and their arguments boxed in an object array, then cast the returned object to the
 * declared type.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class DoubleNativeList : IDisposable, IEnumerable, IList<double>, ICollection<double>, IEnumerable<double>
{
    /// <summary>
    /// HandleRef pairs the native pointer with this wrapper, so the wrapper stays reachable for the
    /// length of any platform invoke call that receives the handle.
    /// </summary>
    private HandleRef handle;
    /// <summary>
    /// Every public constructor ends up passing true here, because each one creates its own native
    /// list; only the internal constructor lets the caller choose.
    /// </summary>
    protected bool ownsHandle;

    /// <summary>
    /// Only records the pointer and the ownership flag: cPtr is not validated and no pending native
    /// exception is checked, unlike in the public constructors.
    /// </summary>
    internal DoubleNativeList(IntPtr cPtr, bool cMemoryOwn)
    {
        ownsHandle = cMemoryOwn;
        handle = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// Static, so it passes null as the target and the list as the only argument; the copy
    /// constructor depends on it to reach the handle of the list being copied.
    /// </summary>
    internal static HandleRef GetHandle(DoubleNativeList obj)
    {
        return (HandleRef)NativeInvoker.Invoke(5626282, null, new object[] { obj });
    }

    /// <summary>
    /// The public Dispose forwards on its own rather than calling Dispose(bool).
    /// </summary>
    public void Dispose()
    {
        NativeInvoker.Invoke(5625906, this, null);
    }

    protected virtual void Dispose(bool disposing)
    {
        NativeInvoker.Invoke(5625942, this, new object[] { disposing });
    }

    /// <summary>
    /// Chains to the parameterless constructor first, so a native list already exists by the time c
    /// is checked for null. The foreach cast unboxes each element to double, so a sequence holding
    /// a boxed int such as 3 throws InvalidCastException instead of storing 3.0.
    /// </summary>
    public DoubleNativeList(System.Collections.IEnumerable c) : this()
    {
        if (c == null)
            throw new ArgumentNullException(ResourceStrings.GetStoredString(6863));
        foreach (double element in c) {
            this.Add(element);
        }
    }

    /// <summary>
    /// Same flow as the non-generic overload, but the elements are already typed as double, so no
    /// per-item cast can fail; items go to Add in enumeration order.
    /// </summary>
    public DoubleNativeList(IEnumerable<double> c) : this()
    {
        if (c == null)
            throw new ArgumentNullException(ResourceStrings.GetStoredString(6861));
        foreach (double element in c) {
            this.Add(element);
        }
    }

    public bool IsFixedSize {
        get {
            return (bool)NativeInvoker.Invoke(5626674, this, null);
        }
    }

    public bool IsReadOnly {
        get {
            return (bool)NativeInvoker.Invoke(5626658, this, null);
        }
    }

    /// <summary>
    /// No bounds check is made in the wrapper; the index and value are boxed and passed on as they
    /// are.
    /// </summary>
    public double this[int index]  {
      get {
        return (double)NativeInvoker.Invoke(5626706, this, new object[] { index });
      } 
      set {
        NativeInvoker.Invoke(5626702, this, new object[] { index, value });
      }
    }

    /// <summary>
    /// Exposed as int, while the private GetCapacity helper returns uint.
    /// </summary>
    public int Capacity {
        get {
        return (int)NativeInvoker.Invoke(5626734, this, null);
      } 
      set {
        NativeInvoker.Invoke(5626758, this, new object[] { value });
      }
    }

    public int Count {
        get {
        return (int)NativeInvoker.Invoke(5626818, this, null);
      } 
    }

    public bool IsSynchronized {
        get {
            return (bool)NativeInvoker.Invoke(5626874, this, null);
        }
    }

    /// <summary>
    /// Takes a plain array, whereas AppendFrom and InsertRange take another DoubleNativeList.
    /// </summary>
    public void AddRange(double[] values)
    {
        NativeInvoker.Invoke(5626858, this, new object[] { values });
    }

    public void CopyTo(double[] array, int arrayIndex)
    {
        NativeInvoker.Invoke(5626424, this, new object[] { array, arrayIndex });
    }

    public void CopyRange(int index, double[] array, int arrayIndex, int count)
    {
        NativeInvoker.Invoke(5626439, this, new object[] { index, array, arrayIndex, count });
    }

    /// <summary>
    /// The result is cast to double[], so a null result passes through as null, and any other type
    /// throws InvalidCastException.
    /// </summary>
    public double[] ToArray() {
        return (double[])NativeInvoker.Invoke(5626945, this, null);
    }

    /// <summary>
    /// The two explicit implementations serve callers that see the list only as
    /// IEnumerable&lt;double&gt; or IEnumerable; a foreach over a variable typed DoubleNativeList
    /// binds to the public GetEnumerator below instead.
    /// </summary>
    System.Collections.Generic.IEnumerator<double> IEnumerable<double>.GetEnumerator() {
        return (IEnumerator<double>)NativeInvoker.Invoke(5627033, this, null);
    }

    System.Collections.IEnumerator IEnumerable.GetEnumerator() {
        return (IEnumerator)NativeInvoker.Invoke(5627059, this, null);
    }

    public DoubleListEnumerator GetEnumerator() {
        return (DoubleListEnumerator)NativeInvoker.Invoke(5627052, this, null);
    }

    public void Clear()
    {
        NativeInvoker.Invoke(5627078, this, null);
    }

    public void Add(double x)
    {
        NativeInvoker.Invoke(5627698, this, new object[] { x });
    }

    /// <summary>
    /// These private size helpers return uint, unlike the int-typed Count and Capacity properties.
    /// </summary>
    private uint GetSize()
    {
        return (uint)NativeInvoker.Invoke(5627746, this, null);
    }

    private uint GetCapacity()
    {
        return (uint)NativeInvoker.Invoke(5627810, this, null);
    }

    private void Reserve(uint n)
    {
        NativeInvoker.Invoke(5627874, this, new object[] { n });
    }

    /// <summary>
    /// Owns the list it creates. The pending-exception check has to follow the native call, so that
    /// a failure the native constructor reports is thrown here rather than left pending.
    /// </summary>
    public DoubleNativeList() : this(LicensingNative.new_Vectord__SWIG_0(), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    /// <summary>
    /// GetHandle(other) is evaluated before the native call; the returned pointer is marked as
    /// owned by the new wrapper, while other keeps its own handle and flag.
    /// </summary>
    public DoubleNativeList(DoubleNativeList other) : this(LicensingNative.new_Vectord__SWIG_1(GetHandle(other)), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    /// <summary>
    /// capacity reaches the native constructor with no sign check in the wrapper, so a negative
    /// value is passed on unchanged.
    /// </summary>
    public DoubleNativeList(int capacity) : this(LicensingNative.new_Vectord__SWIG_2(capacity), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    private double GetItemCopy(int index)
    {
        return (double)NativeInvoker.Invoke(5627474, this, new object[] { index });
    }

    private double GetItem(int index)
    {
        return (double)NativeInvoker.Invoke(5627542, this, new object[] { index });
    }

    private void SetItem(int index, double val)
    {
        NativeInvoker.Invoke(5627610, this, new object[] { index, val });
    }

    public void AppendFrom(DoubleNativeList values)
    {
        NativeInvoker.Invoke(5619982, this, new object[] { values });
    }

    public DoubleNativeList GetRange(int index, int count)
    {
        return (DoubleNativeList)NativeInvoker.Invoke(5620071, this, new object[] { index, count });
    }

    public void Insert(int index, double x)
    {
        NativeInvoker.Invoke(5620207, this, new object[] { index, x });
    }

    public void InsertRange(int index, DoubleNativeList values)
    {
        NativeInvoker.Invoke(5619779, this, new object[] { index, values });
    }

    public void RemoveAt(int index)
    {
        NativeInvoker.Invoke(5619872, this, new object[] { index });
    }

    public void RemoveRange(int index, int count)
    {
        NativeInvoker.Invoke(5620496, this, new object[] { index, count });
    }

    /// <summary>
    /// Static, so null is passed as the target, and the invoked call's result is cast to a new
    /// DoubleNativeList.
    /// </summary>
    public static DoubleNativeList Repeat(double value, int count)
    {
        return (DoubleNativeList)NativeInvoker.Invoke(5620548, null, new object[] { value, count });
    }

    public void Reverse()
    {
        NativeInvoker.Invoke(5620676, this, null);
    }

    public void ReverseRange(int index, int count)
    {
        NativeInvoker.Invoke(5620272, this, new object[] { index, count });
    }

    public void SetRange(int index, DoubleNativeList values)
    {
        NativeInvoker.Invoke(5620324, this, new object[] { index, values });
    }

    public bool Contains(double value)
    {
        return (bool)NativeInvoker.Invoke(5620417, this, new object[] { value });
    }

    public int IndexOf(double value)
    {
        return (int)NativeInvoker.Invoke(5620997, this, new object[] { value });
    }

    public int LastIndexOf(double value)
    {
        return (int)NativeInvoker.Invoke(5621065, this, new object[] { value });
    }

    public bool Remove(double value)
    {
        return (bool)NativeInvoker.Invoke(5621133, this, new object[] { value });
    }

    /// <summary>
    /// Its constructor records the list, a start index of -1 and the list's Count; Current,
    /// MoveNext, Reset and Dispose all forward to NativeInvoker.Invoke with the enumerator itself
    /// as the target.
    /// </summary>
    public sealed class DoubleListEnumerator : System.Collections.IEnumerator
      , System.Collections.Generic.IEnumerator<double>, IDisposable
    {
      private DoubleNativeList collectionRef;
      private int currentIndex;
      private object currentObject;
      private int currentSize;

      public DoubleListEnumerator(DoubleNativeList collection) {
        collectionRef = collection;
        // -1 places the enumerator before any element position.
        currentIndex = -1;
        currentObject = null;
        // Count is read only once, here, so later changes to the list's length are not reflected
        // in this field.
        currentSize = collectionRef.Count;
      }

      // Type-safe iterator Current
      public double Current {
        get {
          return (double)NativeInvoker.Invoke(5621233, this, null);
        }
      }

      // Type-unsafe IEnumerator.Current
      object IEnumerator.Current {
        // Returns the invoked result without a cast, as the non-generic interface expects object.
        get {
          return NativeInvoker.Invoke(5620858, this, null);
        }
      }

      public bool MoveNext() {
        return (bool)NativeInvoker.Invoke(5620886, this, null);
      }

      public void Reset() {
        NativeInvoker.Invoke(5621562, this, null);
      }

      public void Dispose() {
        NativeInvoker.Invoke(5621316, this, null);
      }
    }
}
