/*
 * Wraps a native object with two int and two double fields in a disposable class whose properties
 * read and write it through NativeBindings calls on the stored pointer. The public constructor
 * creates the native object and owns it, while the internal one adopts a given pointer, owning it
 * or not. Every native call is followed by a check of NativeBindings.ExceptionState, which is how
 * native failures surface as thrown exceptions. Dispose or the finalizer releases the pointer once
 * and then zeroes it.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Helpers;

internal class NativeIntDoubleHandle : IDisposable
{
    private HandleRef handle;
    /// <summary>
    /// Cleared before the delete call, so a second pass through Dispose can never delete the same
    /// native object again.
    /// </summary>
    protected bool ownsHandle;

    internal NativeIntDoubleHandle(System.IntPtr pointer, bool owns)
    {
        this.ownsHandle = owns;
        this.handle = new System.Runtime.InteropServices.HandleRef(this, pointer);
    }
    /// <summary>
    /// A null instance yields a zero pointer with no wrapper, so callers can pass a missing object
    /// straight to a native function.
    /// </summary>
    internal static System.Runtime.InteropServices.HandleRef GetNativeHandle(NativeIntDoubleHandle instance)
    {
        if (instance != null)
        {
            return instance.handle;
        }
        return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
    ~NativeIntDoubleHandle()
    {
        FinalizerDebugHelper.DebugFinalizer(this);
        this.Dispose(false);
    }
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    /// <summary>
    /// The lock on this instance keeps an explicit Dispose and the finalizer from deleting at the
    /// same time. Example: an owned non-zero pointer is deleted and zeroed on the first call, and a
    /// second call finds zero and returns.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        NativeIntDoubleHandle lockTarget = this;
        System.Threading.Monitor.Enter(lockTarget);
        try
        {
            if (this.handle.Handle != System.IntPtr.Zero)
            {
                if (this.ownsHandle)
                {
                    this.ownsHandle = false;
                    NativeBindings.DeleteIntDoubleHandle(this.handle);
                }
                // Zeroed even when not owned, so a borrowed pointer is dropped without deleting
                // the native object.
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
            // Native calls report failure through ExceptionState rather than by throwing, so the
            // value is returned only when nothing is pending.
            int result = NativeBindings.GetIntDoubleFirstInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntDoubleFirstInt(this.handle, value);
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
            int result = NativeBindings.GetIntDoubleSecondInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntDoubleSecondInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public double FirstDoubleValue
    {
        get
        {
            double result = NativeBindings.GetIntDoubleFirstDouble(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntDoubleFirstDouble(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public double SecondDoubleValue
    {
        get
        {
            double result = NativeBindings.GetIntDoubleSecondDouble(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntDoubleSecondDouble(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    /// <summary>
    /// The chained constructor has already stored the new pointer with ownership when this check
    /// runs, so after a throw the finalizer still passes that pointer to Dispose(false).
    /// </summary>
    public NativeIntDoubleHandle() : this(NativeBindings.NewIntDoubleHandle(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
}
