/*
 * Exposes two int and two sbyte values of a native object through paired NativeBindings getter and
 * setter calls made on a stored HandleRef. Each accessor makes its native call first and checks
 * NativeBindings.ExceptionState afterwards, taking and throwing any pending exception, so a failed
 * setter also surfaces as an exception. The parameterless constructor takes ownership of the
 * pointer returned by NativeBindings.nts, and disposal passes it to NativeBindings.ntt.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

internal class PenHandle : IDisposable
{
	private HandleRef handle;

	/// <summary>
	/// True only while this wrapper is responsible for releasing the pointer; disposal sets it
	/// false before the release call.
	/// </summary>
	protected bool ownsHandle;

	internal PenHandle(IntPtr pointer, bool ownsMemory)
	{
		this.ownsHandle = ownsMemory;
		this.handle = new HandleRef(this, pointer);
	}

	internal static HandleRef GetHandle(PenHandle instance)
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

	~PenHandle()
	{
		// Runs when Dispose was never called; the same cleanup path handles an owned pointer.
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
			if (this.handle.Handle != IntPtr.Zero)
			{
				if (this.ownsHandle)
				{
					this.ownsHandle = false;
					NativeBindings.ntt(this.handle);
				}
				// Zeroed even for a borrowed pointer, so later accessors pass IntPtr.Zero to the
				// native calls rather than a stale pointer.
				this.handle = new HandleRef(null, IntPtr.Zero);
			}
		}
	}

	public int FirstValue
	{
		get
		{
			int result = NativeBindings.ntl(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.ntk(this.handle, value);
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
			int result = NativeBindings.ntn(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.ntm(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public sbyte FirstSignedByte
	{
		get
		{
			sbyte result = NativeBindings.ntp(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			// The setter has no result, so the pending-exception check is its only failure signal.
			NativeBindings.nto(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public sbyte SecondSignedByte
	{
		get
		{
			sbyte result = NativeBindings.ntr(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.ntq(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public PenHandle()
		: this(NativeBindings.nts(), true)
	{
		if (NativeBindings.ExceptionState.HasPendingException)
		{
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}
}
