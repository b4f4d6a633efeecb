/*
 * Wraps a native vector of int behind the .NET IList<int> and collection interfaces. The public
 * constructors get the native object from LicensingNative, keep its pointer in a HandleRef and
 * mark the wrapper as its owner; the constructors that take a collection then fill it one Add at a
 * time. Almost every other member does no work of its own. It passes NativeInvoker.Invoke a fixed
 * integer key, the instance (null for the static members) and its arguments boxed in an object
 * array, then casts the returned object to its own result type. The nested IntListEnumerator is
 * the matching cursor, holding its parent list and a starting position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NativeIntList : IDisposable, IEnumerable, IList<int>, ICollection<int>, IEnumerable<int>
{
    /// <summary>
    /// Set from cMemoryOwn; every public constructor ends up passing true, so the lists they create
    /// are marked as owning their native object.
    /// </summary>
    protected bool ownsHandle;
    /// <summary>
    /// Pairs the native pointer with this wrapper, so the wrapper stays reachable while a platform
    /// call that receives the HandleRef is running.
    /// </summary>
    private HandleRef swigCPtr;

    internal NativeIntList(IntPtr cPtr, bool cMemoryOwn)
    {
        this.ownsHandle = cMemoryOwn;
        this.swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// Static, so the instance slot passed to Invoke is null and the list to look up travels in the
    /// argument array instead.
    /// </summary>
    internal static HandleRef GetHandle(NativeIntList obj) =>
        (HandleRef)NativeInvoker.Invoke(5606853, null, new object[] { obj });

    public void Dispose()
    {
        NativeInvoker.Invoke(5606445, this, null);
    }

    protected virtual void Dispose(bool disposing)
    {
        NativeInvoker.Invoke(5606513, this, new object[] { disposing });
    }

    /// <summary>
    /// foreach unboxes each element to int, so an element of any other type throws
    /// InvalidCastException partway through, after the earlier items were already added. The
    /// chained parameterless constructor runs first, so a native list already exists when the null
    /// check runs.
    /// </summary>
    public NativeIntList(IEnumerable c) : this()
    {
        if (c == null)
        {
            throw new ArgumentNullException("c");
        }
        foreach (int item in c)
        {
            this.Add(item);
        }
    }

    /// <summary>
    /// The using block disposes the source enumerator even if Add throws, and items are appended in
    /// the order the sequence yields them.
    /// </summary>
    public NativeIntList(IEnumerable<int> c) : this()
    {
        if (c == null)
        {
            throw new ArgumentNullException("c");
        }
        using (IEnumerator<int> enumerator = c.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                int iamCurrent = enumerator.Current;
                this.Add(iamCurrent);
            }
        }
    }

    public bool IsEmpty =>
        (bool)NativeInvoker.Invoke(5607213, this, null);

    public bool IsReadOnly =>
        (bool)NativeInvoker.Invoke(5607261, this, null);

    /// <summary>
    /// The getter and setter use separate keys, and index is passed on as given with no range check
    /// on the managed side.
    /// </summary>
    public int this[int index]
    {
        get =>
            (int)NativeInvoker.Invoke(5607245, this, new object[] { index });
        set =>
            NativeInvoker.Invoke(5607273, this, new object[] { index, value });
    }

    public int Capacity
    {
        get =>
            (int)NativeInvoker.Invoke(5607305, this, null);
        set =>
            NativeInvoker.Invoke(5607329, this, new object[] { value });
    }

    public int Count =>
        (int)NativeInvoker.Invoke(5607421, this, null);

    public bool IsSynchronized =>
        (bool)NativeInvoker.Invoke(5606933, this, null);

    public void AddRange(int[] values)
    {
        NativeInvoker.Invoke(5606917, this, new object[] { values });
    }

    public void CopyTo(int[] array, int arrayIndex)
    {
        NativeInvoker.Invoke(5606995, this, new object[] { array, arrayIndex });
    }

    public void CopyRangeTo(int index, int[] array, int arrayIndex, int count)
    {
        NativeInvoker.Invoke(5607010, this, new object[] { index, array, arrayIndex, count });
    }

    public int[] ToArray() =>
        (int[])NativeInvoker.Invoke(5615735, this, null);

    /// <summary>
    /// This is an explicit implementation, and the class has no public GetEnumerator, so foreach
    /// over a NativeIntList lands here. CreateEnumerator is the only member that returns the
    /// concrete IntListEnumerator type.
    /// </summary>
    IEnumerator<int> IEnumerable<int>.GetEnumerator() =>
        (IEnumerator<int>)NativeInvoker.Invoke(5615759, this, null);

    IEnumerator IEnumerable.GetEnumerator() =>
        (IEnumerator)NativeInvoker.Invoke(5615784, this, null);

    public IntListEnumerator CreateEnumerator() =>
        (IntListEnumerator)NativeInvoker.Invoke(5615808, this, null);

    public void Clear()
    {
        NativeInvoker.Invoke(5615864, this, null);
    }

    public void Add(int x)
    {
        NativeInvoker.Invoke(5616420, this, new object[] { x });
    }

    private uint size() =>
        (uint)NativeInvoker.Invoke(5616532, this, null);

    private uint capacity() =>
        (uint)NativeInvoker.Invoke(5616596, this, null);

    private void reserve(uint n)
    {
        NativeInvoker.Invoke(5616148, this, new object[] { n });
    }

    /// <summary>
    /// The native allocation runs in the constructor initializer, so the wrapper already holds the
    /// returned pointer when the pending-exception state is checked. A pending exception is then
    /// thrown out of this constructor.
    /// </summary>
    public NativeIntList() : this(LicensingNative.new_Vectori__SWIG_0(), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
        {
            throw LicensingNative.PendingExceptionState.TakePendingException();
        }
    }

    /// <summary>
    /// GetHandle(other) is evaluated before the native copy call, so other must be a live wrapper;
    /// the pointer that comes back is owned by this new wrapper.
    /// </summary>
    public NativeIntList(NativeIntList other) : this(LicensingNative.new_Vectori__SWIG_1(GetHandle(other)), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
        {
            throw LicensingNative.PendingExceptionState.TakePendingException();
        }
    }

    public NativeIntList(int capacity) : this(LicensingNative.new_Vectori__SWIG_2(capacity), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
        {
            throw LicensingNative.PendingExceptionState.TakePendingException();
        }
    }

    private int getItemCopy(int index) =>
        (int)NativeInvoker.Invoke(5616196, this, new object[] { index });

    private int getItem(int index) =>
        (int)NativeInvoker.Invoke(5616264, this, new object[] { index });

    private void setItem(int index, int value)
    {
        NativeInvoker.Invoke(5616332, this, new object[] { index, value });
    }

    public void AddList(NativeIntList values)
    {
        NativeInvoker.Invoke(5616928, this, new object[] { values });
    }

    public NativeIntList GetRange(int index, int count) =>
        (NativeIntList)NativeInvoker.Invoke(5617049, this, new object[] { index, count });

    public void Insert(int index, int x)
    {
        NativeInvoker.Invoke(5616641, this, new object[] { index, x });
    }

    public void InsertList(int index, NativeIntList values)
    {
        NativeInvoker.Invoke(5616757, this, new object[] { index, values });
    }

    public void RemoveAt(int index)
    {
        NativeInvoker.Invoke(5616850, this, new object[] { index });
    }

    public void RemoveRange(int index, int count)
    {
        NativeInvoker.Invoke(5617410, this, new object[] { index, count });
    }

    public static NativeIntList FromRange(int value, int count) =>
        (NativeIntList)NativeInvoker.Invoke(5617526, null, new object[] { value, count });

    public void Trim()
    {
        NativeInvoker.Invoke(5617654, this, null);
    }

    public void Fill(int index, int count)
    {
        NativeInvoker.Invoke(5617186, this, new object[] { index, count });
    }

    public void OverwriteRange(int index, NativeIntList values)
    {
        NativeInvoker.Invoke(5617302, this, new object[] { index, values });
    }

    public bool Contains(int value) =>
        (bool)NativeInvoker.Invoke(5617395, this, new object[] { value });

    public int IndexOf(int value) =>
        (int)NativeInvoker.Invoke(5617975, this, new object[] { value });

    public int LastIndexOf(int value) =>
        (int)NativeInvoker.Invoke(5618043, this, new object[] { value });

    public bool Remove(int value) =>
        (bool)NativeInvoker.Invoke(5618111, this, new object[] { value });

    public sealed class IntListEnumerator : IEnumerator, IEnumerator<int>, IDisposable
    {
        private NativeIntList parent;
        private int currentIndex;
        private object currentObject;
        /// <summary>
        /// Read from parent.Count once, at construction, so it holds the size the list had when
        /// this enumerator was created.
        /// </summary>
        private int currentSize;

        public IntListEnumerator(NativeIntList collection)
        {
            this.parent = collection;
            // A value of -1 is the usual IEnumerator start, before the first call to MoveNext.
            this.currentIndex = -1;
            this.currentObject = null;
            this.currentSize = this.parent.Count;
        }

        public int Current =>
            (int)NativeInvoker.Invoke(5618147, this, null);

        object IEnumerator.Current =>
            NativeInvoker.Invoke(5617766, this, null);

        public bool MoveNext() =>
            (bool)NativeInvoker.Invoke(5617792, this, null);

        public void Reset()
        {
            NativeInvoker.Invoke(5618490, this, null);
        }

        public void Dispose()
        {
            NativeInvoker.Invoke(5618261, this, null);
        }
    }
}
