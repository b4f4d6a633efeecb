/*
 * Shows a rendered frame in WPF by passing the render target's Direct3D 9 surface to a D3DImage.
 */
using System.Windows;
using System.Windows.Interop;

using SciChart.Charting2D.Interop;

internal class SurfaceRenderer : WpfRenderTarget
{
    protected override void CopyPixelsToBitmap()
    {
        if (this.source is D3DImage d3b)
        {
            this.target.ResolveFinalImage();

            SCRTWPFInterop.BeginScene();
            // SetBackBuffer and AddDirtyRect need this lock; the dirty rect covers every pixel, so
            // the whole frame redraws.
            d3b.Lock();
            d3b.SetBackBuffer(D3DResourceType.IDirect3DSurface9, this.target.GetSurface(), true);
            d3b.AddDirtyRect(new Int32Rect(0, 0, d3b.PixelWidth, d3b.PixelHeight));
            d3b.Unlock();
            SCRTWPFInterop.EndScene();

            this.targetImage.Source = this.source;
        }
    }

    public SurfaceRenderer()
    {
    }
}
