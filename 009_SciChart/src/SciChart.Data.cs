/// <summary>
/// Seven wrapper classes, one per element type (double, float, long long, unsigned long long, int,
/// unsigned int, short), each hold a pointer to a native resampler and forward calls through
/// NativeBindings. They share one lifecycle. The public constructor creates the native object and
/// takes ownership. Resample passes the native pointer, the args pointer and the mode as an int,
/// and wraps the native result. Dispose or the finalizer frees the native object at most once.
/// After every native call, the shared NativeBindings.ExceptionState is checked and any pending
/// exception is rethrown in managed code.
/// </summary>
internal class ResamplerDouble : System.IDisposable {
    /// <summary>
    /// The HandleRef ties this wrapper to the native pointer, so the wrapper stays reachable while
    /// a native call uses it and the finalizer cannot free the object mid-call. A zero pointer
    /// marks a wrapper that was disposed or never set.
    /// </summary>
    private System.Runtime.InteropServices.HandleRef handle;
    /// <summary>
    /// When true, this wrapper frees the native object on Dispose; a wrapper built over a borrowed
    /// pointer with false only drops its reference.
    /// </summary>
    protected bool OwnsHandle;
    /// <summary>
    /// Wraps an existing native pointer without creating anything; the public constructor chains
    /// here with ownsHandle true.
    /// </summary>
    internal ResamplerDouble(nint pointer, bool ownsHandle) {
        OwnsHandle = ownsHandle;
        handle = new System.Runtime.InteropServices.HandleRef((object)this, pointer);
    }
    /// <summary>
    /// A null wrapper yields a zero-pointer HandleRef instead of throwing, so a native call can
    /// receive a null object.
    /// </summary>
    internal static System.Runtime.InteropServices.HandleRef GetHandle(ResamplerDouble resampler) {
        if (resampler != null) {
            return resampler.handle;
        }
        return new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
    }
    /// <summary>
    /// Runs only when Dispose was never called, since Dispose suppresses finalization; the debug
    /// helper runs before the native free.
    /// </summary>
    ~ResamplerDouble() {
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<ResamplerDouble>(this);
        Dispose(false);
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize((object)this);
    }
    /// <summary>
    /// The body never branches on disposing, so the finalizer and an explicit Dispose free the
    /// native object the same way; the lock serializes concurrent Dispose calls on one instance.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
        lock (this) {
            if (handle.Handle != System.IntPtr.Zero) {
                if (OwnsHandle) {
                    // Cleared before the free, so if the native free throws and Dispose is called
                    // again, the object is not freed twice.
                    OwnsHandle = false;
                    NativeBindings.okv(handle);
                }
                // Zeroed whether or not the pointer was owned, so later Resample calls stop at the
                // zero check before reaching native code.
                handle = new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
        }
    }
    /// <summary>
    /// The native object is created and owned by the chained constructor before the pending check
    /// runs; if that check throws, the half-built wrapper still owns the pointer and its finalizer
    /// frees it later.
    /// </summary>
    public ResamplerDouble() : this(NativeBindings.oku(), true) {
        // Native code records failures in the shared ExceptionState instead of throwing across the
        // boundary, so every native call here is followed by this check.
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
    public SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t Resample(SciChart.Charting2D.Interop.ResamplingArgs args, SciChart.Charting2D.Interop.ResamplingMode mode) {
        // A zero pointer is rejected before any native call; the exception type depends on
        // OwnsHandle at this moment.
        if (handle.Handle == System.IntPtr.Zero) {
            if (OwnsHandle) {
                throw new System.ObjectDisposedException(ResourceStrings.GetString(39427));
            }
            throw new System.NullReferenceException();
        }
        // The mode is passed as its underlying int value, and the result wrapper is built with
        // true, so from here it owns the native result and the caller holds that ownership.
        SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t result = new SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t(NativeBindings.olb(handle, SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
        // The check comes after wrapping, so a failed call still leaves the result wrapper
        // constructed but unreturned.
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return result;
    }
}
/// <summary>
/// Same lifecycle as ResamplerDouble over float data; only the native entry points and the resource
/// string id differ.
/// </summary>
internal class ResamplerFloat : System.IDisposable {
    private System.Runtime.InteropServices.HandleRef handle;
    protected bool OwnsHandle;
    /// <summary>
    /// Stores the flag before the pointer; nothing reads either until construction ends, so the
    /// order has no effect.
    /// </summary>
    internal ResamplerFloat(nint pointer, bool ownsHandle) {
        OwnsHandle = ownsHandle;
        handle = new System.Runtime.InteropServices.HandleRef((object)this, pointer);
    }
    internal static System.Runtime.InteropServices.HandleRef GetHandle(ResamplerFloat resampler) {
        if (resampler != null) {
            return resampler.handle;
        }
        return new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
    }
    ~ResamplerFloat() {
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<ResamplerFloat>(this);
        Dispose(false);
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize((object)this);
    }
    /// <summary>
    /// Same free-once rule as ResamplerDouble: the pointer is freed only while owned and non-zero,
    /// then zeroed.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
        lock (this) {
            if (handle.Handle != System.IntPtr.Zero) {
                if (OwnsHandle) {
                    OwnsHandle = false;
                    // The free entry point must pair with the creation call in the public
                    // constructor below; each class uses its own pair, so copying one class to
                    // make another means swapping both.
                    NativeBindings.old(handle);
                }
                handle = new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
        }
    }
    /// <summary>
    /// Passes ownership true, so this instance becomes responsible for the native object that olc
    /// returns.
    /// </summary>
    public ResamplerFloat() : this(NativeBindings.olc(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
    public SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t Resample(SciChart.Charting2D.Interop.ResamplingArgs args, SciChart.Charting2D.Interop.ResamplingMode mode) {
        if (handle.Handle == System.IntPtr.Zero) {
            if (OwnsHandle) {
                throw new System.ObjectDisposedException(ResourceStrings.GetString(40447));
            }
            throw new System.NullReferenceException();
        }
        // The native call receives three values: this wrapper's pointer, the args pointer from
        // ResamplingArgs.GetHandle, and the mode cast to int.
        SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t result = new SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t(NativeBindings.olj(handle, SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return result;
    }
}
/// <summary>
/// Same lifecycle as ResamplerDouble over long long data.
/// </summary>
internal class ResamplerLongLong : System.IDisposable {
    private System.Runtime.InteropServices.HandleRef handle;
    protected bool OwnsHandle;
    internal ResamplerLongLong(nint pointer, bool ownsHandle) {
        OwnsHandle = ownsHandle;
        handle = new System.Runtime.InteropServices.HandleRef((object)this, pointer);
    }
    internal static System.Runtime.InteropServices.HandleRef GetHandle(ResamplerLongLong resampler) {
        if (resampler != null) {
            return resampler.handle;
        }
        return new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
    }
    ~ResamplerLongLong() {
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<ResamplerLongLong>(this);
        Dispose(false);
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize((object)this);
    }
    protected virtual void Dispose(bool disposing) {
        lock (this) {
            // A wrapper whose pointer is already zero skips the whole block, so repeated Dispose
            // calls do nothing.
            if (handle.Handle != System.IntPtr.Zero) {
                if (OwnsHandle) {
                    OwnsHandle = false;
                    NativeBindings.oll(handle);
                }
                handle = new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
        }
    }
    /// <summary>
    /// Creation and ownership happen in the chained constructor; this body only surfaces a native
    /// error recorded during creation.
    /// </summary>
    public ResamplerLongLong() : this(NativeBindings.olk(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
    /// <summary>
    /// Returns a new owning wrapper on each call; two calls produce two independent result
    /// wrappers.
    /// </summary>
    public SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t Resample(SciChart.Charting2D.Interop.ResamplingArgs args, SciChart.Charting2D.Interop.ResamplingMode mode) {
        if (handle.Handle == System.IntPtr.Zero) {
            if (OwnsHandle) {
                throw new System.ObjectDisposedException(ResourceStrings.GetString(40427));
            }
            throw new System.NullReferenceException();
        }
        SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t result = new SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t(NativeBindings.olr(handle, SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return result;
    }
}
/// <summary>
/// Same lifecycle as ResamplerDouble over unsigned long long data; members here use explicit this
/// access, with the same effect.
/// </summary>
internal class ResamplerULongLong : System.IDisposable {
    private System.Runtime.InteropServices.HandleRef handle;
    protected bool OwnsHandle;
    internal ResamplerULongLong(nint pointer, bool ownsHandle) {
        this.OwnsHandle = ownsHandle;
        this.handle = new System.Runtime.InteropServices.HandleRef((object)this, pointer);
    }
    /// <summary>
    /// Callers passing null get a HandleRef whose wrapper and pointer are both empty, matching the
    /// state of a disposed instance.
    /// </summary>
    internal static System.Runtime.InteropServices.HandleRef GetHandle(ResamplerULongLong resampler) {
        if (resampler != null) {
            return resampler.handle;
        }
        return new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
    }
    ~ResamplerULongLong() {
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<ResamplerULongLong>(this);
        Dispose(false);
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize((object)this);
    }
    protected virtual void Dispose(bool disposing) {
        lock (this) {
            if (this.handle.Handle != System.IntPtr.Zero) {
                if (this.OwnsHandle) {
                    this.OwnsHandle = false;
                    // The HandleRef is passed so this wrapper stays reachable until the native
                    // free returns.
                    NativeBindings.olt(this.handle);
                }
                this.handle = new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
        }
    }
    public ResamplerULongLong() : this(NativeBindings.ols(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
    public SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t Resample(SciChart.Charting2D.Interop.ResamplingArgs args, SciChart.Charting2D.Interop.ResamplingMode mode) {
        if (this.handle.Handle == System.IntPtr.Zero) {
            if (this.OwnsHandle) {
                throw new System.ObjectDisposedException(ResourceStrings.GetString(40391));
            }
            throw new System.NullReferenceException();
        }
        // The result wrapper takes ownership of the native result immediately, before the pending
        // check below.
        SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t result = new SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t(NativeBindings.olz(this.handle, SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return result;
    }
}
/// <summary>
/// Same lifecycle as ResamplerDouble over int data.
/// </summary>
internal class ResamplerInt : System.IDisposable {
    private System.Runtime.InteropServices.HandleRef handle;
    protected bool OwnsHandle;
    /// <summary>
    /// With ownsHandle false, Dispose zeroes the handle but never calls the native free, so the
    /// pointer's real owner must outlive this wrapper's use.
    /// </summary>
    internal ResamplerInt(nint pointer, bool ownsHandle) {
        this.OwnsHandle = ownsHandle;
        this.handle = new System.Runtime.InteropServices.HandleRef((object)this, pointer);
    }
    internal static System.Runtime.InteropServices.HandleRef GetHandle(ResamplerInt resampler) {
        if (resampler != null) {
            return resampler.handle;
        }
        return new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
    }
    ~ResamplerInt() {
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<ResamplerInt>(this);
        Dispose(false);
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize((object)this);
    }
    protected virtual void Dispose(bool disposing) {
        lock (this) {
            if (this.handle.Handle != System.IntPtr.Zero) {
                if (this.OwnsHandle) {
                    this.OwnsHandle = false;
                    NativeBindings.omb(this.handle);
                }
                this.handle = new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
        }
    }
    /// <summary>
    /// Native creation via oma comes first; a pending error from it is raised here rather than at
    /// the first Resample call.
    /// </summary>
    public ResamplerInt() : this(NativeBindings.oma(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
    public SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t Resample(SciChart.Charting2D.Interop.ResamplingArgs args, SciChart.Charting2D.Interop.ResamplingMode mode) {
        if (this.handle.Handle == System.IntPtr.Zero) {
            if (this.OwnsHandle) {
                throw new System.ObjectDisposedException(ResourceStrings.GetString(40371));
            }
            throw new System.NullReferenceException();
        }
        // Uses the int-specific native entry point; the args and mode values are handled exactly
        // as in the other classes.
        SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t result = new SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t(NativeBindings.omh(this.handle, SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return result;
    }
}
/// <summary>
/// Same lifecycle as ResamplerDouble over unsigned int data.
/// </summary>
internal class ResamplerUInt : System.IDisposable {
    private System.Runtime.InteropServices.HandleRef handle;
    protected bool OwnsHandle;
    internal ResamplerUInt(nint pointer, bool ownsHandle) {
        this.OwnsHandle = ownsHandle;
        this.handle = new System.Runtime.InteropServices.HandleRef((object)this, pointer);
    }
    internal static System.Runtime.InteropServices.HandleRef GetHandle(ResamplerUInt resampler) {
        if (resampler != null) {
            return resampler.handle;
        }
        return new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
    }
    ~ResamplerUInt() {
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<ResamplerUInt>(this);
        this.Dispose(false);
    }
    public void Dispose() {
        this.Dispose(true);
        // Suppressing finalization after an explicit Dispose avoids a second, no-op Dispose(false)
        // pass from the finalizer.
        System.GC.SuppressFinalize((object)this);
    }
    protected virtual void Dispose(bool disposing) {
        lock (this) {
            if (this.handle.Handle != System.IntPtr.Zero) {
                if (this.OwnsHandle) {
                    this.OwnsHandle = false;
                    // Runs at most once per instance, because OwnsHandle is cleared on the line
                    // above and the handle is zeroed below.
                    NativeBindings.omj(this.handle);
                }
                this.handle = new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
        }
    }
    public ResamplerUInt() : this(NativeBindings.omi(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
    public SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t Resample(SciChart.Charting2D.Interop.ResamplingArgs args, SciChart.Charting2D.Interop.ResamplingMode mode) {
        if (this.handle.Handle == System.IntPtr.Zero) {
            if (this.OwnsHandle) {
                throw new System.ObjectDisposedException(ResourceStrings.GetString(40367));
            }
            throw new System.NullReferenceException();
        }
        // The returned wrapper owns its native result; dropping it without disposal leaves freeing
        // to whatever cleanup that wrapper type provides.
        SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t result = new SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t(NativeBindings.omp(this.handle, SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return result;
    }
}
/// <summary>
/// Same lifecycle as ResamplerDouble over short data.
/// </summary>
internal class ResamplerShort : System.IDisposable {
    private System.Runtime.InteropServices.HandleRef handle;
    protected bool OwnsHandle;
    internal ResamplerShort(nint pointer, bool ownsHandle) {
        this.OwnsHandle = ownsHandle;
        this.handle = new System.Runtime.InteropServices.HandleRef((object)this, pointer);
    }
    internal static System.Runtime.InteropServices.HandleRef GetHandle(ResamplerShort resampler) {
        if (resampler != null) {
            return resampler.handle;
        }
        return new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
    }
    ~ResamplerShort() {
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<ResamplerShort>(this);
        this.Dispose(false);
    }
    public void Dispose() {
        this.Dispose(true);
        System.GC.SuppressFinalize((object)this);
    }
    /// <summary>
    /// virtual, so a subclass override must call this base version for the native object to be
    /// freed.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
        lock (this) {
            if (this.handle.Handle != System.IntPtr.Zero) {
                if (this.OwnsHandle) {
                    this.OwnsHandle = false;
                    NativeBindings.omr(this.handle);
                }
                this.handle = new System.Runtime.InteropServices.HandleRef((object)null, System.IntPtr.Zero);
            }
        }
    }
    /// <summary>
    /// The chained constructor runs first and takes ownership of the pointer from omq, so an error
    /// raised here still leaves cleanup to the finalizer.
    /// </summary>
    public ResamplerShort() : this(NativeBindings.omq(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }
    public SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t Resample(SciChart.Charting2D.Interop.ResamplingArgs args, SciChart.Charting2D.Interop.ResamplingMode mode) {
        // After Dispose the handle is zero, so calls on a disposed instance stop here before the
        // native call.
        if (this.handle.Handle == System.IntPtr.Zero) {
            if (this.OwnsHandle) {
                throw new System.ObjectDisposedException(ResourceStrings.GetString(40347));
            }
            throw new System.NullReferenceException();
        }
        // The mode enum is narrowed to int for the native signature, and the args wrapper
        // contributes only its native pointer.
        SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t result = new SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t(NativeBindings.omx(this.handle, SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return result;
    }
}
