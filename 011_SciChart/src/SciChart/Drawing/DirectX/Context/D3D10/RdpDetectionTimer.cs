using System;
using System.Runtime.InteropServices;

namespace SciChart.Drawing.DirectX.Context.D3D10
{
	/// <summary>
	/// A timer for detecting if RDP is ready for use
	/// </summary>
	public class RdpDetectionTimer
	{
		[DllImport("user32")]
		static extern Int32 GetSystemMetrics(Int32 index);
		const Int32 SM_REMOTESESSION = 0x1000;

		/// <summary>
		/// Construct a RdpDetectionTimer
		/// </summary>
		public RdpDetectionTimer()
		{
		}

		/// <summary>
		/// Get the current state of RDP
		/// </summary>
		public static bool IsRemoteDesktop
		{
			// GetSystemMetrics returns nonzero inside a remote session, so any nonzero result
			// counts as remote; the value is queried on every read, never cached.
			get { return !((GetSystemMetrics(SM_REMOTESESSION)) == 0); }
		}
	}
}
