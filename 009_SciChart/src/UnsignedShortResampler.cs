/*
 * Wraps a native Uint16 resampling object so managed code can build it, run Resample and free it.
 * A HandleRef holds the pointer, and OwnsHandle decides whether disposal deletes the native
 * object. Release goes through one locked method that is shared by Dispose and the finalizer.
 * After each native call, a pending error in NativeBindings.ExceptionState is thrown.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class UnsignedShortResampler : IDisposable
{
	private HandleRef swigCPtr;
	/// <summary>
	/// OwnsHandle is set by the constructor and cleared by Dispose before the native delete.
	/// </summary>
	protected bool OwnsHandle;
	
	internal UnsignedShortResampler(IntPtr cPtr, bool cMemoryOwn)
	{
		OwnsHandle = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetHandle(UnsignedShortResampler obj)
	{
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  ~UnsignedShortResampler()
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
	// The lock keeps two concurrent Dispose calls from both seeing a live owned handle and
	// deleting it twice.
	lock(this)
	{
	  if (swigCPtr.Handle != IntPtr.Zero)
	  {
		if (OwnsHandle)
		{
		  OwnsHandle = false;
		  NativeBindings.delete_ResamplingMethodUint16(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
	  }
	}
  }

  public UnsignedShortResampler() : this(NativeBindings.new_ResamplingMethodUint16__SWIG_0(), true)
  {
	// An allocation error is raised here, before the caller ever gets the wrapper.
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs xValues, ResamplingMode mode)
  {
	// A zero handle is rejected here before any native call is made.
	if (swigCPtr.Handle == IntPtr.Zero)
	{
	  if (OwnsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(39503));
	  throw new NullReferenceException();
	}
	// The result wraps the returned pointer with its ownership flag set to true.
	SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArrayYResampleOutput_t_t(NativeBindings.ResamplingMethodUint16_ResampleMin(swigCPtr, ResamplingArgs.GetHandle(xValues), (int)mode), true);
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
	return ret;
  }

}
