/*
 * Holds a fixed user-facing message saying the SharpDX-based DirectX renderer is obsolete and how
 * to enable the replacement engine.
 */
using System.Linq;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    public class Direct3D11ObsoleteWarning
    {
        /// <summary>
        /// As a const, this text is copied into calling assemblies at compile time, so edits reach
        /// them only after they are recompiled.
        /// </summary>
        public const string Text = "The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\n" +
            "This has been replaced with our new in-house DirectX rendering engine.\n" +
            "To enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.";
    }
}
