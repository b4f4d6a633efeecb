/*
 * Paints small shapes into a 12×12, 32-bit BGRA PixelSurface and compares the pixels that result
 * against the expected ones. Most tests draw through the canvas from CreateEditor, either directly
 * or under bounds and an affine transform. The others fill, blit or blend without it.
 * AssertOnlySet walks every pixel, treating null as transparent black, so a test fails as soon as
 * anything lands outside the shape.
 */
using Xunit;

public class SoftwareRasterTests
{
    private static PixelSurface NewSurface()
    {
        return new PixelSurface(12, 12, 32, new BgraPixelFormat());
    }

    private static PathEditor Rectangle(double left, double top, double right, double bottom)
    {
        PathEditor path = new PathEditor();
        path.AddMoveTo(left, top);
        path.AddLineTo(right, top);
        path.AddLineTo(right, bottom);
        path.AddLineTo(left, bottom);
        path.CloseFigure();
        return path;
    }

    /// <summary>
    /// The loops cover the whole surface, so a stray pixel anywhere fails; a null from expected
    /// means the pixel must still be all zero.
    /// </summary>
    private static void AssertOnlySet(PixelSurface surface, System.Func<int, int, RgbaColor?> expected)
    {
        for (int y = 0; y < surface.Height; y++)
        {
            for (int x = 0; x < surface.Width; x++)
            {
                RgbaColor? colour = expected(x, y);
                Assert.Equal(colour ?? new RgbaColor(0, 0, 0, 0), surface.GetColor(x, y));
            }
        }
    }

    [Fact]
    public void FilledPolygonAndStrokedLineSetTheirPixelsAndNoOthers()
    {
        PixelSurface surface = NewSurface();
        CanvasBase canvas = surface.CreateEditor();

        canvas.PaintDefault(Rectangle(2, 2, 6, 5), RgbaColor.Red);
        // The line runs along y 8.5, the centre of row 8, so the expectation is that only row 8 is
        // painted, from x 1 up to but not including 9.
        canvas.PaintLineCoordinates(1, 8.5, 9, 8.5, RgbaColor.Blue);

        AssertOnlySet(surface, (x, y) =>
            x >= 2 && x < 6 && y >= 2 && y < 5 ? RgbaColor.Red :
            y == 8 && x >= 1 && x < 9 ? RgbaColor.Blue : (RgbaColor?)null);
    }

    [Fact]
    public void EdgeAcrossAPixelCoversItInPart()
    {
        PixelSurface surface = NewSurface();
        // The left edge at x 2.5 splits column 2 in half, and the rectangle spans only row 2, from
        // y 2 to 3.
        surface.CreateEditor().PaintDefault(Rectangle(2.5, 2, 6, 3), RgbaColor.Red);

        // Half of pixel (2, 2) is covered, so the colour is blended in at about half alpha.
        Assert.InRange(surface.GetColor(2, 2).Alpha, 126, 130);
        Assert.Equal(255, surface.GetColor(3, 2).Alpha);
    }

    [Fact]
    public void StrokedCornerIsMitred()
    {
        PixelSurface surface = NewSurface();
        PathEditor corner = new PathEditor();
        corner.AddMoveTo(2, 2.5);
        corner.AddLineTo(8.5, 2.5);
        corner.AddLineTo(8.5, 9);

        // Transform strokes the open path with width 1; since 2.5 and 8.5 are pixel centres, the
        // stroke fills row 2 and column 8 half a pixel to each side.
        surface.CreateEditor().PaintDefault(new Transform(corner, 1), RgbaColor.Blue);

        // The outer corner of a mitred join fills pixel (8, 2) to its edges.
        Assert.Equal(RgbaColor.Blue, surface.GetColor(8, 2));
        Assert.Equal(RgbaColor.Blue, surface.GetColor(8, 5));
        // Just beyond the outer corner, at (9, 2) and (8, 1), nothing is painted, so the mitre
        // stops at the stroke's outer edges.
        Assert.Equal(0, surface.GetColor(9, 2).Alpha);
        Assert.Equal(0, surface.GetColor(8, 1).Alpha);
    }

    [Fact]
    public void TransformedPathIsClippedToTheBounds()
    {
        PixelSurface surface = NewSurface();
        CanvasBase canvas = surface.CreateEditor();
        canvas.SetBounds(new Bounds(0, 0, 3, 12));
        canvas.PushState();
        // Scaling comes first in this product: x 0 doubles to 0 and then shifts to 1, where
        // shifting first would have put it at 2.
        canvas.ReplaceState(AffineTransform.Scale(2, 1) * AffineTransform.Translation(1, 4));

        canvas.PaintDefault(Rectangle(0, 0, 2, 1), RgbaColor.Red);

        // The square (0,0)-(2,1) lands on (1,4)-(5,5), and only x below 3 is kept.
        AssertOnlySet(surface, (x, y) => y == 4 && (x == 1 || x == 2) ? RgbaColor.Red : (RgbaColor?)null);
    }

    [Fact]
    public void FloodFillSpreadsOverPixelsOfTheSeedColour()
    {
        PixelSurface surface = NewSurface();
        RgbaColor seed = new RgbaColor(200, 0, 10);
        RgbaColor near = new RgbaColor(190, 0, 20);
        for (int y = 0; y < surface.Height; y++)
        {
            for (int x = 0; x < surface.Width; x++)
            {
                // Right of the blue column, the parity of x + y alternates the seed colour with a
                // near colour that lies within 10 of it in each channel.
                surface.SetPixel(x, y, x == 6 ? RgbaColor.Blue : x > 6 && (x + y) % 2 == 0 ? near : seed);
            }
        }

        // The blue column keeps the exact fill on the left and the tolerance fill on the right.
        new ScanlineFiller(RgbaColor.Red).FillRegion(surface, 2, 3);
        // With tolerance 20 the fill from (8, 3) also takes the near pixels, so the whole right
        // side turns lime, while the left fill changes only exact seed pixels.
        new ScanlineFiller(RgbaColor.Lime, 20).FillRegion(surface, 8, 3);

        AssertOnlySet(surface, (x, y) => x < 6 ? RgbaColor.Red : x == 6 ? RgbaColor.Blue : RgbaColor.Lime);
    }

    [Fact]
    public void BlitsCopyTheLastColumnAndRowAndFollowTheSurfaceOffsets()
    {
        PixelSurface source = new PixelSurface(3, 3, 32, new BgraPixelFormat());
        for (int y = 0; y < 3; y++)
        {
            for (int x = 0; x < 3; x++)
            {
                source.SetPixel(x, y, x == 0 && y == 0 ? RgbaColor.Blue : RgbaColor.Red);
            }
        }

        PixelSurface clipped = new PixelSurface(3, 3, 32, new BgraPixelFormat());
        // The expectation includes column 2 and row 2, the last of the 3×3 source, as well as the
        // blue corner.
        new ClippedCanvas(clipped).BlitFrom(source);
        AssertOnlySet(clipped, (x, y) => x == 0 && y == 0 ? RgbaColor.Blue : RgbaColor.Red);

        // Both surfaces are moved by the same offset, so the copy lands pixel for pixel.
        PixelSurface moved = new PixelSurface(3, 3, 32, new BgraPixelFormat());
        source.Offset = new Vector2(1, 1);
        moved.Offset = new Vector2(1, 1);
        moved.DrawSurface(source);
        AssertOnlySet(moved, (x, y) => x == 0 && y == 0 ? RgbaColor.Blue : RgbaColor.Red);
    }

    [Fact]
    public void FloatBlendingKeepsFractionalChannelsInRange()
    {
        FloatRowBlender blender = new FloatRowBlender();
        float[] pixel = new float[4];
        // An opaque colour blended over an all-zero pixel leaves exactly its own channels.
        blender.BlendFloatPixel(pixel, 0, new FloatColor(0.5f, 0.25f, 0.75f, 1f));
        // Stored blue, green, red, alpha.
        Assert.Equal(new[] { 0.75f, 0.25f, 0.5f, 1f }, pixel);

        // One uniform cover of 128 for the whole row blends white half way over black.
        float[] row = { 0, 0, 0, 1, 0, 0, 0, 1 };
        FloatColor white = new FloatColor(1f, 1f, 1f, 1f);
        // A cover of 128 out of 255 is about 0.502, inside the 0.49 to 0.51 band asserted for each
        // colour channel of both pixels.
        blender.BlendFloatRow(row, 0, new[] { white, white }, 0, new byte[] { 128 }, 0, true, 2);
        foreach (int channel in new[] { 0, 1, 2, 4, 5, 6 })
        {
            Assert.InRange(row[channel], 0.49f, 0.51f);
        }
        // The alpha values at indices 3 and 7 stay exactly 1, since an opaque source over an
        // opaque destination stays opaque.
        Assert.Equal(1f, row[3]);
        Assert.Equal(1f, row[7]);
    }
}
