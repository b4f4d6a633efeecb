/*
 * Gives managed code a disposable view of a native record holding two ints and two floats, with
 * each property getter and setter forwarding to a NativeBindings function along with the stored
 * HandleRef. Objects built with the public constructor create and own their native record, and
 * objects built from a raw pointer own it only if told to. A native failure is held in
 * NativeBindings.ExceptionState and rethrown right after the call that caused it. Release goes
 * through one locked Dispose path shared by Dispose() and the finalizer.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Core.Helpers;

internal class NativeIntFloatHandle : IDisposable
{
    /// <summary>
    /// HandleRef ties the pointer to this wrapper, keeping the wrapper reachable while a native
    /// call that receives it is running.
    /// </summary>
    private HandleRef handle;
    protected bool ownsHandle;

    /// <summary>
    /// Passing owns as false makes this a borrowed view: disposal forgets the pointer but never
    /// deletes it.
    /// </summary>
    internal NativeIntFloatHandle(System.IntPtr pointer, bool owns)
    {
        this.ownsHandle = owns;
        this.handle = new System.Runtime.InteropServices.HandleRef(this, pointer);
    }
    internal static System.Runtime.InteropServices.HandleRef GetNativeHandle(NativeIntFloatHandle instance)
    {
        if (instance != null)
        {
            return instance.handle;
        }
        return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
    }
    ~NativeIntFloatHandle()
    {
        FinalizerDebugHelper.DebugFinalizer(this);
        this.Dispose(false);
    }
    /// <summary>
    /// SuppressFinalize runs after the release so the finalizer does not repeat work that
    /// Dispose(true) has already done.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    protected virtual void Dispose(bool disposing)
    {
        NativeIntFloatHandle lockTarget = this;
        System.Threading.Monitor.Enter(lockTarget);
        try
        {
            // A zero handle means already released or never set, so repeated or late Dispose calls
            // do nothing.
            if (this.handle.Handle != System.IntPtr.Zero)
            {
                if (this.ownsHandle)
                {
                    this.ownsHandle = false;
                    NativeBindings.DeleteIntFloatHandle(this.handle);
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
            int result = NativeBindings.GetIntFloatFirstInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            // Setters follow the same order as getters: the value is written, then any pending
            // native error is thrown to the caller.
            NativeBindings.SetIntFloatFirstInt(this.handle, value);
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
            int result = NativeBindings.GetIntFloatSecondInt(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntFloatSecondInt(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public float FirstFloatValue
    {
        get
        {
            // The result is read first and abandoned by the throw if the native side reported an
            // error during the read.
            float result = NativeBindings.GetIntFloatFirstFloat(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntFloatFirstFloat(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    public float SecondFloatValue
    {
        get
        {
            float result = NativeBindings.GetIntFloatSecondFloat(this.handle);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
            return result;
        }
        set
        {
            NativeBindings.SetIntFloatSecondFloat(this.handle, value);
            if (NativeBindings.ExceptionState.HasPendingException)
            {
                throw NativeBindings.ExceptionState.TakePendingException();
            }
        }
    }
    /// <summary>
    /// Passing true hands ownership to the new wrapper, so disposing it deletes the native record
    /// created here.
    /// </summary>
    public NativeIntFloatHandle() : this(NativeBindings.NewIntFloatHandle(), true)
    {
        if (NativeBindings.ExceptionState.HasPendingException)
        {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
}
