/*
 * Wraps a native Int32 resampling object behind a HandleRef so managed code can create it, call
 * Resample on it and release it. The public constructor allocates the native object and owns it,
 * while the internal constructor adopts an existing pointer with whatever ownership the caller
 * passes. After each native call, an error recorded in NativeBindings.ExceptionState is rethrown
 * as a managed exception.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class IntResampler : IDisposable
{
	private HandleRef swigCPtr;
	protected bool OwnsHandle;
	
	internal IntResampler(IntPtr cPtr, bool cMemoryOwn)
	{
		OwnsHandle = cMemoryOwn;
		// HandleRef keeps this wrapper reachable until any native call that uses the handle has
		// returned.
		swigCPtr = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetHandle(IntResampler obj)
	{
		// A null wrapper maps to a zero handle, so native code receives a null pointer instead of
		// the call failing here.
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  ~IntResampler()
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
	  if (swigCPtr.Handle != IntPtr.Zero)
	  {
		if (OwnsHandle)
		{
		  // Ownership is cleared before the delete and the handle is zeroed below, so a repeated
		  // Dispose or a later finalizer run skips the delete.
		  OwnsHandle = false;
		  NativeBindings.delete_ResamplingMethodInt32(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
	  }
	}
  }

  public IntResampler() : this(NativeBindings.new_ResamplingMethodInt32__SWIG_0(), true)
  {
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs xValues, ResamplingMode mode)
  {
	if (swigCPtr.Handle == IntPtr.Zero)
	{
	  if (OwnsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(39563));
	  throw new NullReferenceException();
	}
	SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t(NativeBindings.ResamplingMethodInt32_ResampleMin(swigCPtr, ResamplingArgs.GetHandle(xValues), (int)mode), true);
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
	return ret;
  }
}
