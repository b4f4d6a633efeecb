/*
 * Ties the lifetime of one native object to this managed wrapper: the parameterless constructor
 * takes ownership of the pointer from NativeBindings.nue, while the internal constructor adopts a
 * pointer with ownership given by the caller. Dispose or the finalizer calls NativeBindings.nuf at
 * most once, and only for an owned pointer.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

internal class ImageHandle : IDisposable
{
	private HandleRef handle;

	protected bool ownsHandle;

	internal ImageHandle(IntPtr pointer, bool ownsMemory)
	{
		this.ownsHandle = ownsMemory;
		this.handle = new HandleRef(this, pointer);
	}

	internal static HandleRef GetHandle(ImageHandle instance)
	{
		HandleRef result;
		if (instance != null)
		{
			result = instance.handle;
		}
		else
		{
			result = new HandleRef(null, IntPtr.Zero);
		}
		return result;
	}

	~ImageHandle()
	{
		FinalizerDebugHelper.DebugFinalizer(this);
		Dispose(false);
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing)
	{
		lock (this)
		{
			// A zero handle means already disposed or never set, so nothing is released.
			if (this.handle.Handle != IntPtr.Zero)
			{
				if (this.ownsHandle)
				{
					this.ownsHandle = false;
					NativeBindings.nuf(this.handle);
				}
				this.handle = new HandleRef(null, IntPtr.Zero);
			}
		}
	}

	public ImageHandle()
		: this(NativeBindings.nue(), true)
	{
		if (NativeBindings.ExceptionState.HasPendingException)
		{
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}
}
