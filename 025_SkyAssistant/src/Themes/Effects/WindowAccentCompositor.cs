using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace SkyAssistant.Themes.Effects
{
    /// <summary>
    /// Has the desktop window manager draw a window's background as a blur tinted with an accent
    /// colour (user32 SetWindowCompositionAttribute, accent policy).
    /// </summary>
    public class WindowAccentCompositor
    {
        private const int WCA_ACCENT_POLICY = 19;
        private const int ACCENT_ENABLE_ACRYLICBLURBEHIND = 4;

        private readonly Window _window;

        public WindowAccentCompositor(Window window)
        {
            _window = window;
        }

        /// <summary>
        /// Creates the window handle if there is none yet, then sets the tint. The colour goes to
        /// the window manager as AABBGGRR.
        /// </summary>
        public void Composite(Color color)
        {
            IntPtr hwnd = new WindowInteropHelper(_window).EnsureHandle();

            var accent = new AccentPolicy
            {
                AccentState = ACCENT_ENABLE_ACRYLICBLURBEHIND,
                GradientColor = (color.A << 24) | (color.B << 16) | (color.G << 8) | color.R,
            };
            int size = Marshal.SizeOf(accent);
            IntPtr accentPtr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(accent, accentPtr, false);
                var data = new WindowCompositionAttributeData
                {
                    Attribute = WCA_ACCENT_POLICY,
                    Data = accentPtr,
                    SizeOfData = size,
                };
                SetWindowCompositionAttribute(hwnd, ref data);
            }
            finally
            {
                Marshal.FreeHGlobal(accentPtr);
            }
        }

        [DllImport("user32.dll")]
        private static extern int SetWindowCompositionAttribute(IntPtr hwnd, ref WindowCompositionAttributeData data);

        [StructLayout(LayoutKind.Sequential)]
        private struct AccentPolicy
        {
            public int AccentState;
            public int AccentFlags;
            public int GradientColor;
            public int AnimationId;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WindowCompositionAttributeData
        {
            public int Attribute;
            public IntPtr Data;
            public int SizeOfData;
        }
    }
}
