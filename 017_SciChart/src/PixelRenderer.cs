/*
 * Draws into either a byte Surface or a float Mask, choosing the Surface when CurrentSurface is
 * set. Paint with a Canvas2 fills it with a solid color through the shared Painter. Paint with a
 * Surface turns the source rectangle into the shared path and samples the source through an
 * inverted AffineTransform. SetClip writes one color into every pixel inside the clip bounds kept
 * on Output. The transform from PeekState either wraps the canvas or moves the destination point,
 * and each drawing branch bumps the target's revision after writing.
 */
using SciChart.Data.Model;
using System;
using System.Windows;

internal class PixelRenderer : CanvasBase
{
	private const int MaxCoverage = 255;

	protected Brush2 brush;

	/// <summary>
	/// BuildTransform rewrites this with the source rectangle and FillWithShader rasterizes it, so
	/// the two must run in that order.
	/// </summary>
	private PathEditor path = new PathEditor();

	private Gradient gradient = new Gradient();

	private RasterTable rasterTable = new RasterTable();

	private Painter painter = new Painter();

	public PixelRenderer()
	{
	}

	public PixelRenderer(Surface surface, History history, Brush2 brush)
		: base(surface, history)
	{
		this.brush = brush;
	}

	public override Brush2 Font
	{
		get
		{
			return brush;
		}
		set
		{
			brush = value;
		}
	}

	public override void SetBounds(Bounds bounds)
	{
		Output.SetClipBounds(bounds);
	}

	public override Bounds GetBounds()
	{
		return Output.GetClipBounds();
	}

	public override void Paint(Canvas2 canvas, int flags, RgbaColor color)
	{
		// The output is detached first and rebound below to the canvas, which is wrapped in a
		// ClipWrapper when the state transform is not identity.
		CurrentOutput.Detach();
		AffineTransform transform = PeekState();
		if (!transform.IsIdentity())
		{
			canvas = new ClipWrapper(canvas, transform);
		}
		CurrentOutput.BindWithIndex(canvas, flags);
		// With no current surface, the fill goes to the mask, so the color is converted to
		// FloatColor and the mask's revision is bumped instead.
		if (CurrentSurface != null)
		{
			painter.FillSolid(CurrentSurface, CurrentOutput, brush, color);
			Surface.BumpRevision();
			return;
		}
		painter.FillSolidMask(CurrentMask, CurrentOutput, brush, color.ToFloatColor());
		CurrentMask.BumpRevision();
	}

	/// <summary>
	/// Composes a translation by minus the origin, then scale, rotation and a translation to x,y,
	/// skipping each step that would be an identity. It then resets path to the closed rectangle
	/// from 0,0 to the source's width and height.
	/// </summary>
	private void BuildTransform(Surface source, double x, double y, double originX, double originY, double scaleX, double scaleY, double angle, out AffineTransform transform)
	{
		transform = AffineTransform.Identity();
		if (originX != 0.0 || originY != 0.0)
		{
			transform = transform * AffineTransform.Translation(-originX, -originY);
		}
		if (scaleX != 1.0 || scaleY != 1.0)
		{
			transform = transform * AffineTransform.Scale(scaleX, scaleY);
		}
		if (angle != 0.0)
		{
			transform = transform * AffineTransform.Rotation(angle);
		}
		if (x != 0.0 || y != 0.0)
		{
			transform = transform * AffineTransform.Translation(x, y);
		}
		int width = source.Width;
		int height = source.Height;
		path.Reset();
		path.AddMoveTo(0.0, 0.0);
		path.AddLineTo(width, 0.0);
		path.AddLineTo(width, height);
		path.AddLineTo(0.0, height);
		path.EndFigure();
	}

	private void FillWithShader(Surface source, Shader shader, AffineTransform transform)
	{
		// Subtracts the destination surface's offset from the mapping; with an offset of 5,0,
		// every mapped point moves by -5 in x.
		if (CurrentSurface.Offset.X != 0.0 || CurrentSurface.Offset.Y != 0.0)
		{
			transform = transform * AffineTransform.Translation(-CurrentSurface.Offset.X, -CurrentSurface.Offset.Y);
		}
		ClipWrapper wrapper = new ClipWrapper(path, transform);
		Output.Bind(wrapper);
		ClippedCanvas clipped = new ClippedCanvas(CurrentSurface);
		painter.FillShaded(Output, rasterTable, clipped, gradient, shader);
	}

	public override void Paint(Surface source, double x, double y, double angle, double scaleX, double scaleY)
	{
		BoundingRect sourceRect = source.GetBounds();
		BoundingRect targetRect = CurrentSurface.GetBounds();
		sourceRect.Offset((int)x, (int)y);
		// The quick reject uses the source bounds moved by the truncated x,y. A miss returns for
		// plain copies but throws NotSupportedException when scale or rotation was requested.
		if (!BoundingRect.Intersects(sourceRect, targetRect))
		{
			if (scaleX != 1.0 || scaleY != 1.0 || angle != 0.0)
			{
				throw new NotSupportedException();
			}
			return;
		}
		AffineTransform state = PeekState();
		// A non-identity state is accepted only for unscaled, unrotated draws, and then only the
		// destination point is mapped through it.
		if (!state.IsIdentity())
		{
			if (scaleX != 1.0 || scaleY != 1.0 || angle != 0.0)
			{
				throw new NotSupportedException();
			}
			state.TransformPoint(ref x, ref y);
		}
		bool scaled = scaleX != 1.0 || scaleY != 1.0;
		bool rotated = true;
		// Angles whose magnitude is below this threshold are snapped to zero, so near-zero
		// rotations can take the unrotated path.
		if (Math.Abs(angle) < 0.0017453293005625407)
		{
			rotated = false;
			angle = 0.0;
		}
		double originX = source.Offset.X;
		double originY = source.Offset.Y;
		AffineTransform transform;
		// Any scale, rotation or fractional position samples through TileSampler with transparent
		// black outside the source. For example, x = 10.5 differs from (int)x = 10 and lands here,
		// while x = 10 goes on to the depth-based shaders.
		if (scaled || rotated || x != (int)x || y != (int)y)
		{
			BuildTransform(source, x, y, originX, originY, scaleX, scaleY, angle, out transform);
			AffineTransform inverse = new AffineTransform(transform);
			inverse.Invert();
			ChainedSource chain = new ChainedSource(inverse);
			FloatColor transparent = FloatColor.FromRgba(0f, 0f, 0f, 0f);
			IEffect effect = new TileSampler(new ChannelBlockReader(source, transparent.ToRgba()), FloatColor.FromRgba(0f, 0f, 0f, 0f), chain);
			FillWithShader(source, effect, transform);
			Surface.BumpRevision();
			return;
		}
		BuildTransform(source, x, y, originX, originY, scaleX, scaleY, angle, out transform);
		AffineTransform inverseTransform = new AffineTransform(transform);
		inverseTransform.Invert();
		ChainedSource sourceChain = new ChainedSource(inverseTransform);
		FloatColor empty = FloatColor.FromRgba(0f, 0f, 0f, 0f);
		ChannelBlockReader reader = new ChannelBlockReader(source, empty.ToRgba());
		IEffect shader;
		int format = source.Depth;
		// Integer placements pick the shader by source.Depth: 8 uses RadialShader, 24 LinearShader
		// and 32 NullSourceSampler; any other depth throws.
		switch (format)
		{
		case 8:
			shader = new RadialShader(reader, sourceChain);
			break;
		case 24:
			shader = new LinearShader(reader, sourceChain);
			break;
		case 32:
			shader = new NullSourceSampler(reader, sourceChain);
			break;
		default:
			throw new NotSupportedException();
		}
		FillWithShader(source, shader, transform);
		Surface.BumpRevision();
	}

	/// <summary>
	/// Drawing a float figure as an image is not supported by this renderer.
	/// </summary>
	public override void Paint(Figure figure, double x, double y, double rotation, double scaleX, double scaleY)
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Fills the rectangle from the truncated clip bounds with one color, in the Surface when one
	/// exists and otherwise in the 128-depth Mask. Rows run from rect.Top up to but excluding
	/// rect.Bottom, rect.Width pixels each.
	/// </summary>
	public override void SetClip(IColorValue color)
	{
		Bounds bounds = GetBounds();
		BoundingRect rect = new BoundingRect((int)bounds.MinX, (int)bounds.MinY, (int)bounds.MaxX, (int)bounds.MaxY);
		if (Surface != null)
		{
			RgbaColor pixel = color.ToRgba();
			byte[] buffer = Surface.GetPixels();
			switch (Surface.Depth)
			{
			case 8:
				for (int row = rect.Top; row < rect.Bottom; row++)
				{
					// Each row starts at bounds.MinX and advances by GetBitsPerPixel per pixel; at
					// depth 8 only the blue byte is written.
					int index = Surface.GetPixelOffset((int)bounds.MinX, row);
					int step = Surface.GetBitsPerPixel();
					for (int i = 0; i < rect.Width; i++)
					{
						buffer[index] = pixel.ByteBlue;
						index += step;
					}
				}
				return;
			case 24:
				for (int row = rect.Top; row < rect.Bottom; row++)
				{
					int index = Surface.GetPixelOffset((int)bounds.MinX, row);
					int step = Surface.GetBitsPerPixel();
					for (int i = 0; i < rect.Width; i++)
					{
						// Bytes are stored blue, green, red, with depth 32 adding alpha as a
						// fourth byte.
						buffer[index] = pixel.ByteBlue;
						buffer[index + 1] = pixel.ByteGreen;
						buffer[index + 2] = pixel.ByteRed;
						index += step;
					}
				}
				return;
			case 32:
				for (int row = rect.Top; row < rect.Bottom; row++)
				{
					int index = Surface.GetPixelOffset((int)bounds.MinX, row);
					int step = Surface.GetBitsPerPixel();
					for (int i = 0; i < rect.Width; i++)
					{
						buffer[index] = pixel.ByteBlue;
						buffer[index + 1] = pixel.ByteGreen;
						buffer[index + 2] = pixel.ByteRed;
						buffer[index + 3] = pixel.ByteAlpha;
						index += step;
					}
				}
				return;
			default:
				throw new NotSupportedException();
			}
		}
		// With neither a surface nor a mask there is nothing to fill, so the call fails with a
		// ResourceStore message.
		if (Mask == null)
		{
			throw new Exception(ResourceStore.GetString(20747));
		}
		FloatColor value = color.ToFloatColor();
		float[] data = Mask.GetPixels();
		if (Mask.Depth != 128)
		{
			throw new NotSupportedException();
		}
		for (int row = rect.Top; row < rect.Bottom; row++)
		{
			int index = Mask.GetPixelOffset(rect.Left, row);
			int step = Mask.PixelStride();
			for (int i = 0; i < rect.Width; i++)
			{
				// Mask pixels take four floats in the same blue, green, red, alpha order as the
				// 32-bit surface.
				data[index] = value.BlueChannel;
				data[index + 1] = value.GreenChannel;
				data[index + 2] = value.RedChannel;
				data[index + 3] = value.AlphaChannel;
				index += step;
			}
		}
	}
}
