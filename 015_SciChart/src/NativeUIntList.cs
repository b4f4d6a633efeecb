/*
 * Exposes a native vector of uint through IList<uint> and the related collection interfaces, with
 * the same layout as the int list. Construction goes through LicensingNative, which returns a
 * pointer that the wrapper stores in a HandleRef and marks as owned. A pending native exception is
 * then rethrown. The collection constructors chain to the empty constructor and append items one
 * at a time. All other members forward to NativeInvoker.Invoke with a fixed integer key, this
 * instance or null, and boxed arguments, then cast the result to uint, int, bool or a wrapper
 * type. UIntListEnumerator keeps a reference to its parent and a position for stepping through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class NativeUIntList : IDisposable, IEnumerable, IList<uint>, ICollection<uint>, IEnumerable<uint>
{
    /// <summary>
    /// Every public constructor passes true here, either directly or through the chain to the
    /// parameterless one.
    /// </summary>
    protected bool ownsHandle;
    private HandleRef swigCPtr;

    internal NativeUIntList(IntPtr cPtr, bool cMemoryOwn)
    {
        this.ownsHandle = cMemoryOwn;
        this.swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// No instance is passed to Invoke; the list whose handle is wanted goes in as the only
    /// argument, and the result is cast to HandleRef.
    /// </summary>
    internal static HandleRef GetHandle(NativeUIntList obj) =>
        (HandleRef)NativeInvoker.Invoke(5618293, null, new object[] { obj });

    public void Dispose()
    {
        NativeInvoker.Invoke(5618397, this, null);
    }

    protected virtual void Dispose(bool disposing)
    {
        NativeInvoker.Invoke(5618401, this, new object[] { disposing });
    }

    /// <summary>
    /// Each element is unboxed to uint by foreach, so a boxed int or any other type throws
    /// InvalidCastException and leaves the earlier elements in the list. The null check only runs
    /// after this() has created the native list.
    /// </summary>
    public NativeUIntList(IEnumerable c) : this()
    {
        if (c == null)
        {
            throw new ArgumentNullException("c");
        }
        foreach (uint item in c)
        {
            this.Add(item);
        }
    }

    /// <summary>
    /// Generic form of the constructor above; the using block disposes the source enumerator even
    /// when an Add call throws.
    /// </summary>
    public NativeUIntList(IEnumerable<uint> c) : this()
    {
        if (c == null)
        {
            throw new ArgumentNullException("c");
        }
        using (IEnumerator<uint> enumerator = c.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                uint iamCurrent = enumerator.Current;
                this.Add(iamCurrent);
            }
        }
    }

    public bool IsEmpty =>
        (bool)NativeInvoker.Invoke(5619165, this, null);

    public bool IsReadOnly =>
        (bool)NativeInvoker.Invoke(5619149, this, null);

    /// <summary>
    /// The index is a signed int while the element type is uint; get and set each forward through
    /// their own key.
    /// </summary>
    public uint this[int index]
    {
        get =>
            (uint)NativeInvoker.Invoke(5619197, this, new object[] { index });
        set =>
            NativeInvoker.Invoke(5618713, this, new object[] { index, value });
    }

    /// <summary>
    /// Capacity and Count use int on the managed side, while the private size, capacity and reserve
    /// helpers below use uint.
    /// </summary>
    public int Capacity
    {
        get =>
            (int)NativeInvoker.Invoke(5618745, this, null);
        set =>
            NativeInvoker.Invoke(5618769, this, new object[] { value });
    }

    public int Count =>
        (int)NativeInvoker.Invoke(5618797, this, null);

    public bool IsSynchronized =>
        (bool)NativeInvoker.Invoke(5618821, this, null);

    public void AddRange(uint[] values)
    {
        NativeInvoker.Invoke(5618869, this, new object[] { values });
    }

    public void CopyTo(uint[] array, int arrayIndex)
    {
        NativeInvoker.Invoke(5618883, this, new object[] { array, arrayIndex });
    }

    public void CopyRangeTo(int index, uint[] array, int arrayIndex, int count)
    {
        NativeInvoker.Invoke(5619474, this, new object[] { index, array, arrayIndex, count });
    }

    public uint[] ToArray() =>
        (uint[])NativeInvoker.Invoke(5619434, this, null);

    /// <summary>
    /// Explicit implementation reached by foreach over a NativeUIntList, since no public
    /// GetEnumerator exists; CreateEnumerator returns the concrete UIntListEnumerator instead.
    /// </summary>
    IEnumerator<uint> IEnumerable<uint>.GetEnumerator() =>
        (IEnumerator<uint>)NativeInvoker.Invoke(5611810, this, null);

    IEnumerator IEnumerable.GetEnumerator() =>
        (IEnumerator)NativeInvoker.Invoke(5611867, this, null);

    public UIntListEnumerator CreateEnumerator() =>
        (UIntListEnumerator)NativeInvoker.Invoke(5611891, this, null);

    public void Clear()
    {
        NativeInvoker.Invoke(5611883, this, null);
    }

    public void Add(uint x)
    {
        NativeInvoker.Invoke(5611991, this, new object[] { x });
    }

    private uint size() =>
        (uint)NativeInvoker.Invoke(5611527, this, null);

    private uint capacity() =>
        (uint)NativeInvoker.Invoke(5611591, this, null);

    private void reserve(uint n)
    {
        NativeInvoker.Invoke(5611655, this, new object[] { n });
    }

    /// <summary>
    /// The constructor initializer stores the pointer before the body runs, so the
    /// pending-exception check comes after the wrapper has taken ownership of it.
    /// </summary>
    public NativeUIntList() : this(LicensingNative.new_Vectorui__SWIG_0(), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
        {
            throw LicensingNative.PendingExceptionState.TakePendingException();
        }
    }

    /// <summary>
    /// The handle of other is fetched first and passed to the native copy call, and this wrapper
    /// owns the pointer that comes back.
    /// </summary>
    public NativeUIntList(NativeUIntList other) : this(LicensingNative.new_Vectorui__SWIG_1(GetHandle(other)), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
        {
            throw LicensingNative.PendingExceptionState.TakePendingException();
        }
    }

    public NativeUIntList(int capacity) : this(LicensingNative.new_Vectorui__SWIG_2(capacity), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
        {
            throw LicensingNative.PendingExceptionState.TakePendingException();
        }
    }

    private uint getItemCopy(int index) =>
        (uint)NativeInvoker.Invoke(5611767, this, new object[] { index });

    private uint getItem(int index) =>
        (uint)NativeInvoker.Invoke(5612347, this, new object[] { index });

    private void setItem(int index, uint value)
    {
        NativeInvoker.Invoke(5612415, this, new object[] { index, value });
    }

    public void AddList(NativeUIntList values)
    {
        NativeInvoker.Invoke(5612499, this, new object[] { values });
    }

    public NativeUIntList GetRange(int index, int count) =>
        (NativeUIntList)NativeInvoker.Invoke(5612044, this, new object[] { index, count });

    public void Insert(int index, uint x)
    {
        NativeInvoker.Invoke(5612212, this, new object[] { index, x });
    }

    public void InsertList(int index, NativeUIntList values)
    {
        NativeInvoker.Invoke(5612264, this, new object[] { index, values });
    }

    public void RemoveAt(int index)
    {
        NativeInvoker.Invoke(5612869, this, new object[] { index });
    }

    public void RemoveRange(int index, int count)
    {
        NativeInvoker.Invoke(5612981, this, new object[] { index, count });
    }

    /// <summary>
    /// Static factory: value is a uint and count an int, both boxed into the argument array with a
    /// null instance.
    /// </summary>
    public static NativeUIntList FromRange(uint value, int count) =>
        (NativeUIntList)NativeInvoker.Invoke(5613033, null, new object[] { value, count });

    public void Trim()
    {
        NativeInvoker.Invoke(5612649, this, null);
    }

    public void Fill(int index, int count)
    {
        NativeInvoker.Invoke(5612757, this, new object[] { index, count });
    }

    public void OverwriteRange(int index, NativeUIntList values)
    {
        NativeInvoker.Invoke(5613321, this, new object[] { index, values });
    }

    public bool Contains(uint value) =>
        (bool)NativeInvoker.Invoke(5613414, this, new object[] { value });

    public int IndexOf(uint value) =>
        (int)NativeInvoker.Invoke(5613482, this, new object[] { value });

    public int LastIndexOf(uint value) =>
        (int)NativeInvoker.Invoke(5613550, this, new object[] { value });

    public bool Remove(uint value) =>
        (bool)NativeInvoker.Invoke(5613138, this, new object[] { value });

    public sealed class UIntListEnumerator : IEnumerator, IEnumerator<uint>, IDisposable
    {
        private NativeUIntList parent;
        private int currentIndex;
        private object currentObject;
        /// <summary>
        /// Copied from parent.Count when the enumerator is built, so it reflects the list size at
        /// that moment.
        /// </summary>
        private int currentSize;

        public UIntListEnumerator(NativeUIntList collection)
        {
            this.parent = collection;
            // Starts at -1, the standard IEnumerator position before the first MoveNext.
            this.currentIndex = -1;
            this.currentObject = null;
            this.currentSize = this.parent.Count;
        }

        /// <summary>
        /// The typed Current casts the reply to uint, and the untyped one returns it as an object;
        /// each uses its own key.
        /// </summary>
        public uint Current =>
            (uint)NativeInvoker.Invoke(5613206, this, null);

        object IEnumerator.Current =>
            NativeInvoker.Invoke(5613849, this, null);

        public bool MoveNext() =>
            (bool)NativeInvoker.Invoke(5613875, this, null);

        public void Reset()
        {
            NativeInvoker.Invoke(5613997, this, null);
        }

        public void Dispose()
        {
            NativeInvoker.Invoke(5613773, this, null);
        }
    }
}
