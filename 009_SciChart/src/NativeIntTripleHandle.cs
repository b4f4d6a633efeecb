/*
 * Exposes four int fields of a native object as read-write properties on a disposable wrapper,
 * each accessor being a single NativeBindings call on the stored HandleRef. Native errors come
 * back through NativeBindings.ExceptionState, which each accessor checks right after its call
 * before throwing what is pending. The class owns the native object when made by its public
 * constructor and may borrow one when built from a pointer. Dispose and the finalizer meet in
 * Dispose(bool), which deletes an owned object once and zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Helpers;

internal class NativeIntTripleHandle : IDisposable
{
    /// <summary>
    /// Holding the wrapper in the HandleRef keeps this object from being collected while a native
    /// call is using its pointer.
    /// </summary>
    private HandleRef handle;
    protected bool ownsHandle;

    /// <summary>
    /// Wraps a pointer obtained elsewhere, and owns decides whether Dispose deletes it.
    /// </summary>
    internal NativeIntTripleHandle(System.IntPtr pointer, bool owns)
    {
        this.ownsHandle = owns;
        this.handle = new System.Runtime.InteropServices.HandleRef(this, pointer);
    }
    /// <summary>
    /// Returns a zero-pointer HandleRef for null, so native calls can be given an empty handle for
    /// an absent wrapper.
    /// </summary>
    internal static System.Runtime.InteropServices.HandleRef GetNativeHandle(NativeIntTripleHandle instance)
    {
        if (instance != null)
        {
            return instance.handle;
        }
        return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
    ~NativeIntTripleHandle()
    {
        FinalizerDebugHelper.DebugFinalizer(this);
        this.Dispose(false);
    }
    /// <summary>
    /// Releases now and tells the garbage collector to skip the finalizer, which would otherwise
    /// run Dispose(false) later.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    protected virtual void Dispose(bool disposing)
    {
        NativeIntTripleHandle lockTarget = this;
        System.Threading.Monitor.Enter(lockTarget);
        try
        {
            if (this.handle.Handle != System.IntPtr.Zero)
            {
                if (this.ownsHandle)
                {
                    // Ownership is dropped before the delete call, so a repeat entry under the
                    // lock cannot delete the same object twice.
                    this.ownsHandle = false;
                    NativeBindings.DeleteIntTripleHandle(this.handle);
                }
                this.handle = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(lockTarget);
        }
    }
    public int FirstIntValue
    {
        get
        {
            int result = NativeBindings.GetIntTripleFirstInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntTripleFirstInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public int SecondIntValue
    {
        get
        {
            int result = NativeBindings.GetIntTripleSecondInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntTripleSecondInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public int ThirdIntValue
    {
        get
        {
            // As in every accessor, the exception check must follow the native call, since that
            // call may leave an exception pending.
            int result = NativeBindings.GetIntTripleThirdInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntTripleThirdInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public int FourthIntValue
    {
        get
        {
            int result = NativeBindings.GetIntTripleFourthInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntTripleFourthInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    /// <summary>
    /// If creation leaves an exception pending, the throw happens after the wrapper already owns
    /// the returned pointer, so its finalizer will still pass that pointer to Dispose(false).
    /// </summary>
    public NativeIntTripleHandle() : this(NativeBindings.NewIntTripleHandle(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
}
