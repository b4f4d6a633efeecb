/*
 * Provides creation, Resample and release for a native Uint64 resampling object held in a
 * HandleRef. The public constructor allocates the native object and owns it. Adopted pointers are
 * deleted only if the owning flag was given. Dispose and the finalizer meet in one locked method
 * that deletes at most once and then zeroes the handle. Native errors are rethrown after every
 * call.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class UnsignedLongLongResampler : IDisposable
{
	private HandleRef swigCPtr;
	protected bool OwnsHandle;
	
	internal UnsignedLongLongResampler(IntPtr cPtr, bool cMemoryOwn)
	{
		OwnsHandle = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetHandle(UnsignedLongLongResampler obj)
	{
		// Null becomes a zero handle, so native code receives a null pointer rather than this code
		// throwing.
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  ~UnsignedLongLongResampler()
  {
	SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
	Dispose(false);
  }

  public void Dispose()
  {
	Dispose(true);
	// After an explicit Dispose, the finalizer is suppressed so the release path does not run
	// again during collection.
	GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing)
  {
	lock(this)
	{
	  if (swigCPtr.Handle != IntPtr.Zero)
	  {
		if (OwnsHandle)
		{
		  OwnsHandle = false;
		  NativeBindings.delete_ResamplingMethodUint64(swigCPtr);
		}
		// The handle is reset even for a pointer this wrapper does not own, so the wrapper no
		// longer refers to the native object.
		swigCPtr = new HandleRef(null, IntPtr.Zero);
	  }
	}
  }

  public UnsignedLongLongResampler() : this(NativeBindings.new_ResamplingMethodUint64__SWIG_0(), true)
  {
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs xValues, ResamplingMode mode)
  {
	if (swigCPtr.Handle == IntPtr.Zero)
	{
	  if (OwnsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(39583));
	  throw new NullReferenceException();
	}
	// The mode is cast to int for the native call, and the returned pointer is wrapped with its
	// ownership flag set to true.
	SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t(NativeBindings.ResamplingMethodUint64_ResampleMin(swigCPtr, ResamplingArgs.GetHandle(xValues), (int)mode), true);
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
	return ret;
  }

}
