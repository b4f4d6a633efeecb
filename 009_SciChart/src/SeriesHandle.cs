/*
 * Binds a managed wrapper to a native object and reads or writes two int and two ushort values on
 * it through NativeBindings. Every accessor forwards the stored HandleRef and rethrows any
 * exception left pending in NativeBindings.ExceptionState by that call. Ownership decides
 * disposal: an owned pointer is passed once to NativeBindings.nsz, a borrowed one is only dropped,
 * and in both cases the handle ends as zero.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

internal class SeriesHandle : IDisposable
{
	private HandleRef handle;

	protected bool ownsHandle;

	internal SeriesHandle(IntPtr pointer, bool ownsMemory)
	{
		this.ownsHandle = ownsMemory;
		this.handle = new HandleRef(this, pointer);
	}

	/// <summary>
	/// Static so that a null wrapper can be handled: it maps to a zero HandleRef rather than a
	/// NullReferenceException.
	/// </summary>
	internal static HandleRef GetHandle(SeriesHandle instance)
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

	~SeriesHandle()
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
		// Locks on the instance so two Dispose calls cannot both reach the release call.
		lock (this)
		{
			if (this.handle.Handle != IntPtr.Zero)
			{
				if (this.ownsHandle)
				{
					this.ownsHandle = false;
					NativeBindings.nsz(this.handle);
				}
				this.handle = new HandleRef(null, IntPtr.Zero);
			}
		}
	}

	public int FirstValue
	{
		get
		{
			int result = NativeBindings.nsr(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nsq(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public int SecondValue
	{
		get
		{
			int result = NativeBindings.nst(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nss(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public ushort FirstUnsignedShort
	{
		get
		{
			// The value read comes back as a ushort, so it lies in 0 to 65535.
			ushort result = NativeBindings.nsv(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nsu(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public ushort SecondUnsignedShort
	{
		get
		{
			ushort result = NativeBindings.nsx(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nsw(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	/// <summary>
	/// Ownership is set true here, so this wrapper must be disposed or finalized for the pointer to
	/// reach NativeBindings.nsz.
	/// </summary>
	public SeriesHandle()
		: this(NativeBindings.nsy(), true)
	{
		if (NativeBindings.ExceptionState.HasPendingException)
		{
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}
}
