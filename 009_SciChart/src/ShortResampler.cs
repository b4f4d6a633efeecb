/*
 * Manages the lifetime of a native Int16 resampling object through a HandleRef and forwards
 * Resample calls to it. The wrapper either creates and owns the native object or adopts a pointer
 * it may not own. Release happens once, under a lock, from Dispose or the finalizer. Native errors
 * are picked up from NativeBindings.ExceptionState after each call and thrown.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class ShortResampler : IDisposable
{
	private HandleRef swigCPtr;
	protected bool OwnsHandle;

	internal ShortResampler(IntPtr cPtr, bool cMemoryOwn)
	{
		OwnsHandle = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetHandle(ShortResampler obj)
	{
		// Null gives a zero handle rather than an exception, so callers can pass an absent
		// resampler straight to native code.
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  ~ShortResampler()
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
	// The lock serializes concurrent Dispose calls on the same wrapper, so the pointer is deleted
	// at most once.
	lock(this)
	{
	  if (swigCPtr.Handle != IntPtr.Zero)
	  {
		if (OwnsHandle)
		{
		  OwnsHandle = false;
		  NativeBindings.delete_ResamplingMethodInt16(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
	  }
	}
  }

  public ShortResampler() : this(NativeBindings.new_ResamplingMethodInt16__SWIG_0(), true)
  {
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs xValues, ResamplingMode mode)
  {
	if (swigCPtr.Handle == IntPtr.Zero)
	{
	  if (OwnsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(39507));
	  throw new NullReferenceException();
	}
	// The mode enum is passed as its int value, and the returned native pointer is wrapped with
	// its ownership flag set to true.
	SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t(NativeBindings.ResamplingMethodInt16_ResampleMin(swigCPtr, ResamplingArgs.GetHandle(xValues), (int)mode), true);
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
	return ret;
  }
}
