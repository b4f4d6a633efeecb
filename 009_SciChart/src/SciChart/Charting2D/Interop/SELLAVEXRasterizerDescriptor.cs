/*
 * Wraps a natively allocated descriptor object in a managed class and exposes its fields as
 * properties, each accessor calling a matching NativeMethods getter or setter with the stored
 * handle. The native pointer and an ownership flag are set at construction: the public constructor
 * allocates a new native object and owns it, and the internal one wraps an existing pointer.
 * Dispose or the finalizer frees the native object only when it is owned, then zeroes the handle.
 * After every native call, the shared NativeMethods.ExceptionState is checked and any pending
 * exception is thrown in managed code.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

namespace SciChart.Charting2D.Interop
{
  public class SELLAVEXRasterizerDescriptor : IDisposable
  {
    /// <summary>
    /// HandleRef keeps this wrapper reachable for the duration of each native call it is passed to,
    /// so the finalizer cannot free the pointer mid-call.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// When true, disposal deletes the native object; when false, the object belongs to someone
    /// else and is only detached.
    /// </summary>
    protected bool swigCMemOwn;

    /// <summary>
    /// Used to wrap a pointer obtained elsewhere; passing false for cMemoryOwn leaves deleting it
    /// to the other owner.
    /// </summary>
    internal SELLAVEXRasterizerDescriptor(IntPtr cPtr, bool cMemoryOwn)
    {
      this.swigCMemOwn = cMemoryOwn;
      this.swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of this
    /// method throwing a NullReferenceException.
    /// </summary>
    internal static HandleRef GetCPointer(SELLAVEXRasterizerDescriptor obj) => obj != null ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);

    /// <summary>
    /// Runs only if Dispose was never called, because Dispose suppresses finalization; it releases
    /// the native object through the same path as Dispose.
    /// </summary>
    ~SELLAVEXRasterizerDescriptor()
    {
      FinalizerDebugHelper.DebugFinalizer(this);
      this.Dispose(false);
    }

    public void Dispose()
    {
      this.Dispose(true);
      // The native memory is already released at this point, so the finalizer would have nothing
      // left to do.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The lock serialises disposal between an explicit Dispose and the finalizer thread. The
    /// zero-handle check makes repeated calls no-ops.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      lock (this)
      {
        if (this.swigCPtr.Handle != IntPtr.Zero)
        {
          if (this.swigCMemOwn)
          {
            // The flag is cleared before the delete call, so a second pass through here cannot
            // issue another delete for the same pointer.
            this.swigCMemOwn = false;
            NativeMethods.delete_SELLAVEXRasterizerDescriptor(this.swigCPtr);
          }
          // The handle is zeroed whether or not the object was owned, so any later property access
          // passes a null pointer to the native side.
          this.swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Allocates a new native object and takes ownership of it. A pending native error is thrown
    /// only after the pointer has been stored as owned, so the finalizer can still release what was
    /// allocated.
    /// </summary>
    public SELLAVEXRasterizerDescriptor()
      : this(NativeMethods.new_SELLAVEXRasterizerDescriptor(), true)
    {
      if (NativeMethods.ExceptionState.HasPendingException)
        throw NativeMethods.ExceptionState.TakePendingException();
    }

    /// <summary>
    /// The enum is passed across the boundary as an int in both directions.
    /// </summary>
    public eSELLAVEXFillMode FillMode
    {
      get
      {
        int ret = NativeMethods.SELLAVEXRasterizerDescriptor_FillMode_get(this.swigCPtr);
        // The check comes straight after the native call, so an error recorded by that call is
        // thrown from this accessor and not from some later, unrelated call.
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        // Casting an int to an enum does not validate it, so a value outside eSELLAVEXFillMode is
        // returned as is.
        return (eSELLAVEXFillMode) ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_FillMode_set(this.swigCPtr, (int) value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    /// <summary>
    /// Uses the same int round-trip as FillMode, with the same unchecked cast on read.
    /// </summary>
    public eSELLAVEXCullMode CullMode
    {
      get
      {
        int ret = NativeMethods.SELLAVEXRasterizerDescriptor_CullMode_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return (eSELLAVEXCullMode) ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_CullMode_set(this.swigCPtr, (int) value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    /// <summary>
    /// This flag is carried as an sbyte, not a bool, and is passed through unchanged with no
    /// conversion or range check.
    /// </summary>
    public sbyte FrontIsCounterClockwise
    {
      get
      {
        sbyte ret = NativeMethods.SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    /// <summary>
    /// The integer is passed straight through; no validation happens on the managed side.
    /// </summary>
    public int DepthBias
    {
      get
      {
        int ret = NativeMethods.SELLAVEXRasterizerDescriptor_DepthBias_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_DepthBias_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    /// <summary>
    /// Floats are forwarded as given; any clamping or range rule is left to the native side.
    /// </summary>
    public float DepthBiasClamp
    {
      get
      {
        float ret = NativeMethods.SELLAVEXRasterizerDescriptor_DepthBiasClamp_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_DepthBiasClamp_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    public float SlopeScaledDepthBias
    {
      get
      {
        float ret = NativeMethods.SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    /// <summary>
    /// Like the other sbyte flags, the value crosses the boundary unchanged.
    /// </summary>
    public sbyte DepthClipEnable
    {
      get
      {
        sbyte ret = NativeMethods.SELLAVEXRasterizerDescriptor_DepthClipEnable_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_DepthClipEnable_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    public sbyte ScissorEnable
    {
      get
      {
        sbyte ret = NativeMethods.SELLAVEXRasterizerDescriptor_ScissorEnable_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_ScissorEnable_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    /// <summary>
    /// Same sbyte pass-through pattern as DepthClipEnable and ScissorEnable.
    /// </summary>
    public sbyte MultisampleEnable
    {
      get
      {
        sbyte ret = NativeMethods.SELLAVEXRasterizerDescriptor_MultisampleEnable_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_MultisampleEnable_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    /// <summary>
    /// Same sbyte pass-through pattern as the other flag properties.
    /// </summary>
    public sbyte AntialiasedLineEnable
    {
      get
      {
        sbyte ret = NativeMethods.SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    /// <summary>
    /// The float is forwarded as is; NaN or negative values are not rejected here.
    /// </summary>
    public float LineWidth
    {
      get
      {
        float ret = NativeMethods.SELLAVEXRasterizerDescriptor_LineWidth_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_LineWidth_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }

    /// <summary>
    /// Same pass-through as LineWidth, with no managed-side range check.
    /// </summary>
    public float PointSize
    {
      get
      {
        float ret = NativeMethods.SELLAVEXRasterizerDescriptor_PointSize_get(this.swigCPtr);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
        return ret;
      }
      set
      {
        NativeMethods.SELLAVEXRasterizerDescriptor_PointSize_set(this.swigCPtr, value);
        if (NativeMethods.ExceptionState.HasPendingException)
          throw NativeMethods.ExceptionState.TakePendingException();
      }
    }
  }
}
