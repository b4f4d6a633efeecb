/*
 * Manages a native object with two int fields and two long fields through a disposable wrapper
 * that keeps its pointer in a HandleRef. Property accessors call the matching NativeBindings
 * getters and setters, then consult NativeBindings.ExceptionState and throw the exception the
 * native side left pending. Ownership decides disposal: an owned pointer is deleted through
 * NativeBindings.DeleteIntLongHandle, and a borrowed one is only forgotten. An explicit Dispose
 * releases immediately; otherwise the finalizer performs the same release later.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Helpers;

internal class NativeIntLongHandle : IDisposable
{
    private HandleRef handle;
    /// <summary>
    /// Turns false once the delete has been issued, which is what keeps the delete to at most once
    /// per wrapper.
    /// </summary>
    protected bool ownsHandle;

    internal NativeIntLongHandle(System.IntPtr pointer, bool owns)
    {
        this.ownsHandle = owns;
        this.handle = new System.Runtime.InteropServices.HandleRef(this, pointer);
    }
    /// <summary>
    /// Static so it accepts null, and that case produces a zero pointer paired with no wrapper
    /// object.
    /// </summary>
    internal static System.Runtime.InteropServices.HandleRef GetNativeHandle(NativeIntLongHandle instance)
    {
        if (instance != null)
        {
            return instance.handle;
        }
        return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
    /// <summary>
    /// Runs only when Dispose was not called, since Dispose suppresses finalization, and takes the
    /// same release path with disposing false.
    /// </summary>
    ~NativeIntLongHandle()
    {
        FinalizerDebugHelper.DebugFinalizer(this);
        this.Dispose(false);
    }
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    protected virtual void Dispose(bool disposing)
    {
        // Locks on the wrapper itself, so the delete and the reset of handle happen as one step
        // against other threads or the finalizer.
        NativeIntLongHandle lockTarget = this;
        System.Threading.Monitor.Enter(lockTarget);
        try
        {
            if (this.handle.Handle != System.IntPtr.Zero)
            {
                if (this.ownsHandle)
                {
                    this.ownsHandle = false;
                    NativeBindings.DeleteIntLongHandle(this.handle);
                }
                // Done for owned and borrowed pointers alike, so later property calls pass a zero
                // pointer to NativeBindings.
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
            int result = NativeBindings.GetIntLongFirstInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntLongFirstInt(this.handle, value);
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
            int result = NativeBindings.GetIntLongSecondInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntLongSecondInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public long FirstLongValue
    {
        get
        {
            // The native getter's result is held until ExceptionState is checked, so a failed read
            // throws instead of returning it.
            long result = NativeBindings.GetIntLongFirstLong(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntLongFirstLong(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public long SecondLongValue
    {
        get
        {
            long result = NativeBindings.GetIntLongSecondLong(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntLongSecondLong(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    /// <summary>
    /// The native object is created first by NativeBindings.NewIntLongHandle in the chained call,
    /// then this body throws if that creation left an exception pending.
    /// </summary>
    public NativeIntLongHandle() : this(NativeBindings.NewIntLongHandle(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
}
