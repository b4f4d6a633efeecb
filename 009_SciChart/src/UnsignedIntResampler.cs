/*
 * Controls a native Uint32 resampling object through a HandleRef and calls its Resample entry
 * point. OwnsHandle records whether this wrapper must delete the native object. Disposal, whether
 * explicit or from the finalizer, runs once under a lock and then zeroes the handle.
 * NativeBindings.ExceptionState is checked after each native call, so errors on the native side
 * surface as managed exceptions.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class UnsignedIntResampler : IDisposable
{
	private HandleRef swigCPtr;
	/// <summary>
	/// When true, this wrapper owns the native object and frees it on disposal; Dispose also resets
	/// it to false.
	/// </summary>
	protected bool OwnsHandle;
	
	internal UnsignedIntResampler(IntPtr cPtr, bool cMemoryOwn)
	{
		OwnsHandle = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetHandle(UnsignedIntResampler obj)
	{
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  ~UnsignedIntResampler()
  {
	SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
	Dispose(false);
  }

  public void Dispose()
  {
	Dispose(true);
	GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing)
  {
	lock(this)
	{
	  // A zero handle means the pointer was already released or never set, so the release step
	  // becomes a no-op.
	  if (swigCPtr.Handle != IntPtr.Zero)
	  {
		if (OwnsHandle)
		{
		  OwnsHandle = false;
		  NativeBindings.delete_ResamplingMethodUint32(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
	  }
	}
  }

  public UnsignedIntResampler() : this(NativeBindings.new_ResamplingMethodUint32__SWIG_0(), true)
  {
	// Any error from native allocation is rethrown immediately, so the caller never receives this
	// wrapper.
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs xValues, ResamplingMode mode)
  {
	if (swigCPtr.Handle == IntPtr.Zero)
	{
	  if (OwnsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(39527));
	  throw new NullReferenceException();
	}
	// The arguments object is passed by its handle, which is zero when it is null, and the mode is
	// passed as its int value.
	SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t(NativeBindings.ResamplingMethodUint32_ResampleMin(swigCPtr, ResamplingArgs.GetHandle(xValues), (int)mode), true);
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
	return ret;
  }

}
