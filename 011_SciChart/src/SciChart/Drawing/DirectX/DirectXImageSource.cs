/*
 * Owns a dynamic Direct3D11 2D texture that the CPU fills in full on each write, either as 32-bit
 * BGRA colours or as 32-bit floats. Callers create it at a fixed size and format, push pixels
 * through SetData or SetFloatData, and request a shader resource view for binding. Each write maps
 * the texture with discard, copies the rows, and unmaps it. Disposal does not free the GPU objects
 * directly: the texture and view are handed to the render context to be released after drawing.
 */
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;

using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

using PixelFormat = SharpDX.DXGI.Format;
using Usage = SharpDX.Direct3D11.ResourceUsage;
using Device = SharpDX.Direct3D11.Device;

namespace SciChart.Drawing.DirectX
{
    /// <summary>
    /// Defines a <see cref="DisposableBase"/> implementation that wraps a Direct3D11 Texture
    /// </summary>
    internal class DirectXImageSource : DisposableBase, ITexture2D
    {
        private readonly Direct3D11RenderContext _renderContext2D;
        private readonly Device _device;
        private Texture2D _d3DTexture2D;
        private ShaderResourceView _shaderResourceView;
        private Texture2D _innerTexture;

        private int _width;

        private int _height;

        private TextureFormats _textureFormat;

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectXImageSource"/> class.
        /// </summary>
        public DirectXImageSource(Direct3D11RenderContext renderContext2D, Device device, int width, int height, TextureFormats textureFormat)
        {
            _renderContext2D = renderContext2D;
            _device = device;

            // Both formats are 4 bytes per texel, which is why the copy code uses Width * 4 for
            // either one.
            var format = PixelFormat.B8G8R8A8_UNorm;
            if (textureFormat == TextureFormats.Float)
            {
                format = PixelFormat.R32_Float;
            }

            // Create texture desc
            _d3DTexture2D = new Texture2D(device, new Texture2DDescription
                                                  {
                                                      ArraySize = 1,
                                                      MipLevels = 1,
                                                      CpuAccessFlags = CpuAccessFlags.Write,
                                                      BindFlags = BindFlags.ShaderResource,
                                                      Format = format, 
                                                      Height = height, 
                                                      Width = width, 
                                                      Usage = Usage.Dynamic, 
                                                      SampleDescription = new SampleDescription(1, 0), 
                                                      OptionFlags = ResourceOptionFlags.None
                                                  });
            InnerTexture = _d3DTexture2D;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// The view is created on first request only, from DeviceManager's device, and reused
        /// afterwards.
        /// </summary>
        public ShaderResourceView GetShaderResourceView()
        {
            if (_shaderResourceView == null)
                _shaderResourceView = new ShaderResourceView(DeviceManager.Instance.Device, InnerTexture);
            return _shaderResourceView;
        }

        /// <summary>
        /// Gets the inner unmanaged SharpDX texture <see cref="Texture2D"/>
        /// </summary>
        public Texture2D InnerTexture
        {
            get { return _innerTexture; }
            private set
            {
                _innerTexture = value;
            }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        public int Width
        {
            get
            {
                return _width;
            }
            private set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        public int Height
        {
            get
            {
                return _height;
            }
            private set
            {
                _height = value;
            }
        }

        public TextureFormats TextureFormat
        {
            get { return _textureFormat; }
            private set
            {
                _textureFormat = value;
            }
        }

        /// <summary>
        /// colorData must hold at least Width*Height entries in row-major order. An empty array
        /// throws when its first element is pinned.
        /// </summary>
        public unsafe void SetData(int[] colorData)
        {
            if (_d3DTexture2D != null)
            {
                DataStream dataStream = null;
                try
                {
                    // WriteDiscard throws away the previous contents, so the whole image has to be
                    // written each time.
                    DataBox dataBox = _device.ImmediateContext.MapSubresource(InnerTexture,
                        0,
                        SharpDX.Direct3D11.MapMode.WriteDiscard,
                        SharpDX.Direct3D11.MapFlags.None,
                        out dataStream);

                    int* pixels = (int*)dataStream.DataPointer.ToPointer();

                    fixed (int* srcPixels = &colorData[0])
                    {
                        // When the driver does not pad rows, the whole image is one contiguous
                        // block and a single copy is enough.
                        if (dataBox.RowPitch == Width * 4)
                        {
                            MemoryUtil.CopyMemory((byte*)srcPixels, 0, (byte*)pixels, 0, Height * Width * 4);
                        }
                        else
                        {
                            // Padded rows need one copy per row; col counts rows here. For
                            // example, Width 100 with RowPitch 512 copies 400 bytes from source
                            // offset col*400 to destination offset col*512.
                            for (var col = 0; col < Height; col++)
                            {
                                MemoryUtil.CopyMemory((byte*)srcPixels, col * Width * 4, (byte*)pixels, col * dataBox.RowPitch, Width * 4);
                            }
                        }
                    }

                    // Unmapping happens only on success; the finally block just disposes the
                    // stream, so an exception while copying leaves the texture mapped.
                    _device.ImmediateContext.UnmapSubresource(InnerTexture, 0);
                }
                finally
                {
                    dataStream.SafeDispose();
                }
            }
        }

        /// <summary>
        /// Same layout and copy path as SetData, for R32_Float textures; the float bits are copied
        /// unchanged.
        /// </summary>
        public unsafe void SetFloatData(float[] colorData)
        {
            if (_d3DTexture2D != null)
            {
                DataStream dataStream = null;
                try
                {
                    DataBox dataBox = _device.ImmediateContext.MapSubresource(InnerTexture,
                        0,
                        SharpDX.Direct3D11.MapMode.WriteDiscard,
                        SharpDX.Direct3D11.MapFlags.None,
                        out dataStream);

                    int* pixels = (int*)dataStream.DataPointer.ToPointer();

                    fixed (float* srcPixels = &colorData[0])
                    {
                        if (dataBox.RowPitch == Width * 4)
                        {
                            MemoryUtil.CopyMemory((byte*)srcPixels, 0, (byte*)pixels, 0, Height * Width * 4);
                        }
                        else
                        {
                            for (var col = 0; col < Height; col++)
                            {
                                MemoryUtil.CopyMemory((byte*)srcPixels, col * Width * 4, (byte*)pixels, col * dataBox.RowPitch, Width * 4);
                            }
                        }
                    }

                    _device.ImmediateContext.UnmapSubresource(InnerTexture, 0);
                }
                finally
                {
                    dataStream.SafeDispose();
                }
            }
        }

        /// <summary>
        /// Both the texture and the view are handed to the render context, which releases them
        /// after the current draw.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _renderContext2D.DisposeResourceAfterDraw(_d3DTexture2D);
            _renderContext2D.DisposeResourceAfterDraw(_shaderResourceView);
        }
    }
}
