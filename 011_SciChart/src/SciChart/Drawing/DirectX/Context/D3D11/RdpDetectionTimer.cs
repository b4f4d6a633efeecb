/*
 * Reports whether the process runs in a remote desktop session by asking the Win32
 * GetSystemMetrics function for SM_REMOTESESSION.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX.Context.D3D11;
using SciChart.Drawing.HighSpeedRasterizer;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    [Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\nThis has been replaced with our new in-house DirectX rendering engine.\nTo enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.")]
    public class RdpDetectionTimer
    {
        const int SM_REMOTESESSION = 0x1000;

        [DllImport("user32.dll")]
        static extern int GetSystemMetrics(int smIndex);

        public static bool IsRemoteDesktop
        {
            // A nonzero result means a remote session, and nothing is cached, so each read calls
            // into user32 again and reflects the current session.
            get { return GetSystemMetrics(SM_REMOTESESSION) != 0; }
        }
    }
}
