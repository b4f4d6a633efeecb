/*
 * Wraps a native Int8 resampling object so it can be created, asked to Resample and freed from
 * managed code. A HandleRef holds the pointer and OwnsHandle decides whether disposal deletes the
 * native object or only forgets it. Dispose and the finalizer share one locked release routine.
 * Errors raised on the native side are checked after every native call and rethrown here.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class SignedCharResampler : IDisposable
{
	private HandleRef swigCPtr;
	protected bool OwnsHandle;
	
	internal SignedCharResampler(IntPtr cPtr, bool cMemoryOwn)
	{
		OwnsHandle = cMemoryOwn;
		// Passing this as the HandleRef wrapper stops the collector from finalizing the object
		// while a native call is still using its pointer.
		swigCPtr = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetHandle(SignedCharResampler obj)
	{
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  ~SignedCharResampler()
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
		  OwnsHandle = false;
		  NativeBindings.delete_ResamplingMethodInt8(swigCPtr);
		}
		// The handle is zeroed even when it is not owned, so Resample afterwards takes the
		// zero-handle branch.
		swigCPtr = new HandleRef(null, IntPtr.Zero);
	  }
	}
  }

  public SignedCharResampler() : this(NativeBindings.new_ResamplingMethodInt8__SWIG_0(), true)
  {
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs xValues, ResamplingMode mode)
  {
	if (swigCPtr.Handle == IntPtr.Zero)
	{
	  if (OwnsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(39447));
	  throw new NullReferenceException();
	}
	SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArrayYResampleOutput_t_t(NativeBindings.ResamplingMethodInt8_ResampleMin(swigCPtr, ResamplingArgs.GetHandle(xValues), (int)mode), true);
	// A pending native error is thrown here only after the result wrapper has already been built.
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
	return ret;
  }

}
