/*
 * Gives managed code a disposable handle on a native Uint8 resampling object. Creating it through
 * the public constructor allocates and owns the native object, and the internal constructor wraps
 * a pointer with caller-supplied ownership. Resample forwards the handle, the arguments handle and
 * the mode to native code. Each native call is followed by a check that turns a recorded native
 * error into a managed exception.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class UnsignedCharResampler : IDisposable
{
	private HandleRef swigCPtr;
	protected bool OwnsHandle;
	
	internal UnsignedCharResampler(IntPtr cPtr, bool cMemoryOwn)
	{
		OwnsHandle = cMemoryOwn;
		// HandleRef ties the pointer to this wrapper so the wrapper stays alive for the duration
		// of each native call.
		swigCPtr = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetHandle(UnsignedCharResampler obj)
	{
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  ~UnsignedCharResampler()
  {
	SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
	// The false argument marks a call from the finalizer rather than from Dispose; the release
	// path handles both cases the same way.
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
		  NativeBindings.delete_ResamplingMethodUint8(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
	  }
	}
  }

  public UnsignedCharResampler() : this(NativeBindings.new_ResamplingMethodUint8__SWIG_0(), true)
  {
	// Any error recorded while allocating the native object is thrown here, after the wrapper has
	// already taken ownership of the returned pointer.
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs xValues, ResamplingMode mode)
  {
	if (swigCPtr.Handle == IntPtr.Zero)
	{
	  // A zero handle with OwnsHandle still set raises ObjectDisposedException; a zero handle
	  // without ownership raises NullReferenceException.
	  if (OwnsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(39483));
	  throw new NullReferenceException();
	}
	SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArrayYResampleOutput_t_t(NativeBindings.ResamplingMethodUint8_ResampleMin(swigCPtr, ResamplingArgs.GetHandle(xValues), (int)mode), true);
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
	return ret;
  }

}
