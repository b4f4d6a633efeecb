using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Data.Utility;
using SciChart.Drawing.Common;

namespace SciChart.Drawing.RenderContext2D
{
	/// <summary>
	/// Internal class to represent a 2D texture/bitmap
	/// </summary>
	internal class XamlTexture2D : XamlTexture2DBase
	{
		public XamlTexture2D(int width, int height, TextureFormats textureFormat) : base(width, height, textureFormat)
		{
		}
	}

	/// <summary>
	/// Base class for a 2D texture backed by a writeable bitmap
	/// </summary>
	internal class XamlTexture2DBase : ITexture2D
	{
		private readonly WriteableBitmap _writeableBitmap;

		public XamlTexture2DBase(int width, int height, TextureFormats textureFormat)
		{
            // Only Bgra8 is accepted. Any other format throws before the bitmap is allocated.
            if (textureFormat != TextureFormats.Bgra8)
                throw new ArgumentException("Currently we do not support any TextureFormat other than Bgra8");

			Width = width;
			Height = height;
			TextureFormat = textureFormat;

			_writeableBitmap = BitmapFactory.New(width, height);
		}

		internal WriteableBitmap InnerBitmap
		{
			get { return _writeableBitmap; }
		}

		#region ITexture2D Implementation

		/// <summary>
		/// Get the width of the texture in pixels
		/// </summary>
		public int Width { get; private set; }

		/// <summary>
		/// Gets the height of the texture in pixels
		/// </summary>
		public int Height { get; private set; }

		/// <summary>
		/// Gets the format of the texture - see TextureFormats enum
		/// </summary>
		public TextureFormats TextureFormat { get; private set; }

		/// <summary>
		/// Set the texture data via an integer array. Size of the array should match Width * Height
		/// </summary>
		/// <param name="colorData"></param>
		public void SetData(int[] colorData)
		{
			Guard.NotNull(colorData, "colorData");
			
			using (var ctx = _writeableBitmap.GetBitmapContext())
			{
                // Copies colorData.Length * 4 bytes straight into the bitmap buffer. The array
                // length must not exceed Width * Height.
                BitmapContext.BlockCopy(colorData, 0, ctx, 0, colorData.Length * sizeof(int));
			}
		}

		/// <summary>
		/// Set the texture data via a float array. Size of the array should match Width * Height
		/// </summary>
		/// <param name="colorData"></param>
		public void SetFloatData(float[] colorData)
		{
			Guard.NotNull(colorData, "colorData");
			// The length is checked, but the float data is not stored anywhere.
			Guard.Expect(colorData.Length).IsEqualTo(Width * Height, "colorData.Length does not match expected value");
		}

		public void Dispose()
		{
		}

		#endregion
	}
}
