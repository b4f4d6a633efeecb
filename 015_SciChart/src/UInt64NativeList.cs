/*
 * Presents a natively allocated list of unsigned 64-bit integers as a .NET IList<ulong>, holding
 * the native pointer in a HandleRef plus a flag for whether this wrapper owns that memory. Public
 * constructors allocate through LicensingNative, then rethrow any exception the native side left
 * pending, and the enumerable constructors fill such a fresh list one Add at a time. Apart from
 * the enumerator's constructor, every other member forwards to NativeInvoker.Invoke, passing a
 * numeric selector, this instance (or null when static) and the arguments boxed in an object
 * array, and casts the result back to the declared type.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class UInt64NativeList : IDisposable, IEnumerable, IList<ulong>, ICollection<ulong>, IEnumerable<ulong>
{
    /// <summary>
    /// HandleRef keeps this wrapper reachable while a platform invoke call that receives the handle
    /// is running.
    /// </summary>
    private HandleRef handle;
    /// <summary>
    /// Set to true by each public constructor, since each allocates its own native list; the
    /// internal constructor takes the value from its caller.
    /// </summary>
    protected bool ownsHandle;

    /// <summary>
    /// Stores the pointer and flag without validating cPtr or checking for a pending native
    /// exception.
    /// </summary>
    internal UInt64NativeList(IntPtr cPtr, bool cMemoryOwn)
    {
        ownsHandle = cMemoryOwn;
        handle = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// Static member, so the target is null and the list is the single argument; the copy
    /// constructor uses it to get the other list's handle.
    /// </summary>
    internal static HandleRef GetHandle(UInt64NativeList obj)
    {
        return (HandleRef)NativeInvoker.Invoke(5613805, null, new object[] { obj });
    }

    /// <summary>
    /// Forwards on its own and does not route through Dispose(bool).
    /// </summary>
    public void Dispose()
    {
        NativeInvoker.Invoke(5614453, this, null);
    }

    protected virtual void Dispose(bool disposing)
    {
        NativeInvoker.Invoke(5614489, this, new object[] { disposing });
    }

    /// <summary>
    /// The chained parameterless constructor runs first, so the native list is allocated before the
    /// null check. Elements are unboxed to ulong by the foreach cast, so a boxed long such as 5
    /// throws InvalidCastException rather than being added as 5.
    /// </summary>
    public UInt64NativeList(System.Collections.IEnumerable c) : this()
    {
        if (c == null)
            throw new ArgumentNullException(ResourceStrings.GetStoredString(6859));
        foreach (ulong element in c) {
            this.Add(element);
        }
    }

    /// <summary>
    /// Elements arrive already typed as ulong, so no cast can fail; they reach Add in the order the
    /// sequence yields them.
    /// </summary>
    public UInt64NativeList(IEnumerable<ulong> c) : this()
    {
        if (c == null)
            throw new ArgumentNullException(ResourceStrings.GetStoredString(6857));
        foreach (ulong element in c) {
            this.Add(element);
        }
    }

    public bool IsFixedSize {
        get {
            return (bool)NativeInvoker.Invoke(5614197, this, null);
        }
    }

    public bool IsReadOnly {
        get {
            return (bool)NativeInvoker.Invoke(5614181, this, null);
        }
    }

    /// <summary>
    /// The index is not range-checked here; both accessors box it and pass it through.
    /// </summary>
    public ulong this[int index]  {
      get {
        return (ulong)NativeInvoker.Invoke(5614229, this, new object[] { index });
      } 
      set {
        NativeInvoker.Invoke(5614257, this, new object[] { index, value });
      }
    }

    /// <summary>
    /// Typed int here, whereas the private GetCapacity returns uint.
    /// </summary>
    public int Capacity {
        get {
        return (int)NativeInvoker.Invoke(5614289, this, null);
      } 
      set {
        NativeInvoker.Invoke(5614281, this, new object[] { value });
      }
    }

    public int Count {
        get {
        return (int)NativeInvoker.Invoke(5614853, this, null);
      } 
    }

    public bool IsSynchronized {
        get {
            return (bool)NativeInvoker.Invoke(5614909, this, null);
        }
    }

    /// <summary>
    /// Accepts a ulong array, while AppendFrom and InsertRange accept another UInt64NativeList.
    /// </summary>
    public void AddRange(ulong[] values)
    {
        NativeInvoker.Invoke(5614893, this, new object[] { values });
    }

    public void CopyTo(ulong[] array, int arrayIndex)
    {
        NativeInvoker.Invoke(5614971, this, new object[] { array, arrayIndex });
    }

    public void CopyRange(int index, ulong[] array, int arrayIndex, int count)
    {
        NativeInvoker.Invoke(5614986, this, new object[] { index, array, arrayIndex, count });
    }

    /// <summary>
    /// A null result survives the cast to ulong[] as null, and a result of any other type throws
    /// InvalidCastException.
    /// </summary>
    public ulong[] ToArray() {
        return (ulong[])NativeInvoker.Invoke(5615495, this, null);
    }

    /// <summary>
    /// These explicit implementations apply only when the list is seen through
    /// IEnumerable&lt;ulong&gt; or IEnumerable; foreach over a UInt64NativeList variable uses the
    /// public GetEnumerator instead.
    /// </summary>
    System.Collections.Generic.IEnumerator<ulong> IEnumerable<ulong>.GetEnumerator() {
        return (IEnumerator<ulong>)NativeInvoker.Invoke(5615583, this, null);
    }

    System.Collections.IEnumerator IEnumerable.GetEnumerator() {
        return (IEnumerator)NativeInvoker.Invoke(5615609, this, null);
    }

    public UInt64ListEnumerator GetEnumerator() {
        return (UInt64ListEnumerator)NativeInvoker.Invoke(5615122, this, null);
    }

    public void Clear()
    {
        NativeInvoker.Invoke(5615116, this, null);
    }

    public void Add(ulong x)
    {
        NativeInvoker.Invoke(5615224, this, new object[] { x });
    }

    /// <summary>
    /// Returns uint, unlike the int-typed Count property.
    /// </summary>
    private uint GetSize()
    {
        return (uint)NativeInvoker.Invoke(5615272, this, null);
    }

    private uint GetCapacity()
    {
        return (uint)NativeInvoker.Invoke(5615336, this, null);
    }

    private void Reserve(uint n)
    {
        NativeInvoker.Invoke(5624104, this, new object[] { n });
    }

    /// <summary>
    /// The wrapper owns what it creates here. The pending-exception check comes after the native
    /// call so that a native failure is thrown at construction.
    /// </summary>
    public UInt64NativeList() : this(LicensingNative.new_Vectorul__SWIG_0(), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    /// <summary>
    /// other's handle is fetched first; the new wrapper is flagged as owner of the pointer the
    /// native call returns, and other is not changed by the wrapper.
    /// </summary>
    public UInt64NativeList(UInt64NativeList other) : this(LicensingNative.new_Vectorul__SWIG_1(GetHandle(other)), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    /// <summary>
    /// The capacity value is handed on with no range check in the wrapper.
    /// </summary>
    public UInt64NativeList(int capacity) : this(LicensingNative.new_Vectorul__SWIG_2(capacity), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    private ulong GetItemCopy(int index)
    {
        return (ulong)NativeInvoker.Invoke(5624216, this, new object[] { index });
    }

    private ulong GetItem(int index)
    {
        return (ulong)NativeInvoker.Invoke(5624284, this, new object[] { index });
    }

    private void SetItem(int index, ulong val)
    {
        NativeInvoker.Invoke(5623808, this, new object[] { index, val });
    }

    public void AppendFrom(UInt64NativeList values)
    {
        NativeInvoker.Invoke(5623924, this, new object[] { values });
    }

    public UInt64NativeList GetRange(int index, int count)
    {
        return (UInt64NativeList)NativeInvoker.Invoke(5623981, this, new object[] { index, count });
    }

    public void Insert(int index, ulong x)
    {
        NativeInvoker.Invoke(5624661, this, new object[] { index, x });
    }

    public void InsertRange(int index, UInt64NativeList values)
    {
        NativeInvoker.Invoke(5624713, this, new object[] { index, values });
    }

    public void RemoveAt(int index)
    {
        NativeInvoker.Invoke(5624806, this, new object[] { index });
    }

    public void RemoveRange(int index, int count)
    {
        NativeInvoker.Invoke(5624406, this, new object[] { index, count });
    }

    /// <summary>
    /// Static, so the target is null; the invoked result is cast to a new UInt64NativeList.
    /// </summary>
    public static UInt64NativeList Repeat(ulong value, int count)
    {
        return (UInt64NativeList)NativeInvoker.Invoke(5624458, null, new object[] { value, count });
    }

    public void Reverse()
    {
        NativeInvoker.Invoke(5625098, this, null);
    }

    public void ReverseRange(int index, int count)
    {
        NativeInvoker.Invoke(5625206, this, new object[] { index, count });
    }

    public void SetRange(int index, UInt64NativeList values)
    {
        NativeInvoker.Invoke(5625258, this, new object[] { index, values });
    }

    public bool Contains(ulong value)
    {
        return (bool)NativeInvoker.Invoke(5624839, this, new object[] { value });
    }

    public int IndexOf(ulong value)
    {
        return (int)NativeInvoker.Invoke(5624907, this, new object[] { value });
    }

    public int LastIndexOf(ulong value)
    {
        return (int)NativeInvoker.Invoke(5624975, this, new object[] { value });
    }

    public bool Remove(ulong value)
    {
        return (bool)NativeInvoker.Invoke(5625075, this, new object[] { value });
    }

    /// <summary>
    /// The constructor stores the list, index -1 and a snapshot of Count; the remaining members
    /// forward to NativeInvoker.Invoke with the enumerator as the target.
    /// </summary>
    public sealed class UInt64ListEnumerator : System.Collections.IEnumerator
      , System.Collections.Generic.IEnumerator<ulong>, IDisposable
    {
      private UInt64NativeList collectionRef;
      private int currentIndex;
      private object currentObject;
      private int currentSize;

      public UInt64ListEnumerator(UInt64NativeList collection) {
        collectionRef = collection;
        // -1 sits before any valid element position.
        currentIndex = -1;
        currentObject = null;
        // Count is sampled only here, so later growth or shrinking of the list leaves this field
        // unchanged.
        currentSize = collectionRef.Count;
      }

      // Type-safe iterator Current
      public ulong Current {
        get {
          return (ulong)NativeInvoker.Invoke(5625655, this, null);
        }
      }

      // Type-unsafe IEnumerator.Current
      object IEnumerator.Current {
        get {
          // Hands back the invoked result as object with no cast, matching the non-generic
          // interface.
          return NativeInvoker.Invoke(5625760, this, null);
        }
      }

      public bool MoveNext() {
        return (bool)NativeInvoker.Invoke(5625820, this, null);
      }

      public void Reset() {
        NativeInvoker.Invoke(5625440, this, null);
      }

      public void Dispose() {
        NativeInvoker.Invoke(5626247, this, null);
      }
    }
}
