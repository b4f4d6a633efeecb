using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Drawing;
using SciChart.Drawing.Common;
namespace SciChart.Charting.Common.Helpers.Strategies
{
	/// <summary>
	/// Draws markers into a WriteableBitmap, using the software context when anti-aliasing is off
	/// and the raster-surface context when it is on.
	/// </summary>
	public class CommonRenderContextDrawingStrategy : DrawingStrategy
	{
		private RasterSurface renderSurface;
		private MathContextBase mathContext;
		private readonly Image image;
		private uint[] lineBuffer;
		private readonly TextureCache textureCache;
		private readonly BitmapSpriteBase bitmapSprite;
		private readonly Dictionary<FontCacheKey, ISprite2D> spriteCache;
		public CommonRenderContextDrawingStrategy(BitmapSpriteBase bitmapSpriteBase)
		{
			this.bitmapSprite = bitmapSpriteBase;
			this.textureCache = new TextureCache();
			this.spriteCache = new Dictionary<FontCacheKey, ISprite2D>();
			this.image = new Image
			{
				HorizontalAlignment = HorizontalAlignment.Stretch,
				VerticalAlignment = VerticalAlignment.Stretch,
				Stretch = System.Windows.Media.Stretch.None
			};
		}
		public override ISprite2D DrawPointMarkers(IRenderContext2D context, Color strokeColor, Color strokeBrush, Size spriteSize, Action<IRenderContext2D, IPen2D, IBrush2D> renderToCacheMethod)
		{
			// A zero, negative or NaN size fails these checks and yields null, so callers must
			// handle a missing sprite.
			if (!(spriteSize.Width <= 0.0) && !(spriteSize.Height <= 0.0))
			{
				// Truncates fractional sizes toward zero. For example, 0.6 becomes 0 and is then
				// raised to 1, so a bitmap is never zero-sized.
				int width = Math.Max((int)spriteSize.Width, 1);
				int height = Math.Max((int)spriteSize.Height, 1);
				// Buffer, surface and math context are rebuilt on every call to match the current
				// width. Only the texture and sprite caches persist between calls.
				this.lineBuffer = new uint[width];
				this.renderSurface = new RasterSurface(width, height, 32, new InvertedRasterizationPerspective());
				this.mathContext = this.renderSurface.CreateMathContext();
				WriteableBitmap writeableBitmap = BitmapFactory.New(width, height);
				IRenderContext2D renderContext2D;
				if (!this.bitmapSprite.AntiAliasing)
				{
					renderContext2D = new ISoftwareRenderContext(this.image, writeableBitmap, new Size((double)width, (double)height), this.textureCache, this.spriteCache);
				}
				else
				{
					renderContext2D = new IHardwareRenderContext(this.image, writeableBitmap, this.lineBuffer, this.renderSurface, this.mathContext, this.textureCache, this.spriteCache, null);
				}
				try
				{
					float number = (float)this.bitmapSprite.StrokeThickness.RoundOff();
					IPen2D pen = renderContext2D.CreatePen(strokeColor, this.bitmapSprite.AntiAliasing, number, this.bitmapSprite.Opacity, null, PenLineCap.Flat);
					IBrush2D brush = renderContext2D.CreateBrush(strokeBrush, this.bitmapSprite.Opacity, null);
					// The context takes ownership of the pen and brush and releases them when the
					// drawing completes or the context is disposed.
					renderContext2D.DisposeResourceAfterDraw(pen);
					renderContext2D.DisposeResourceAfterDraw(brush);
					renderToCacheMethod(renderContext2D, pen, brush);
				}
				finally
				{
					// The context is disposed before the bitmap is turned into a sprite, which
					// lets its drawing reach the bitmap first.
					if (renderContext2D != null)
					{
						renderContext2D.Dispose();
					}
				}
				ISprite2D sprite2D = context.CreateSprite(writeableBitmap);
				RenderContext2DBase renderContext2DBase = sprite2D as RenderContext2DBase;
				if (renderContext2DBase != null)
				{
					// Sprites created by the native context sample without anti-aliasing or
					// blending, so marker pixels are copied as drawn rather than smoothed when
					// scaled.
					renderContext2DBase.BRATETORTextureBrush.SetSamplerMode(BRATETORTextureBrushSamplerMode.BRATETORTexture2DSamplerMode_NoAA_NoBlend);
				}
				return sprite2D;
			}
			return null;
		}
	}
}
