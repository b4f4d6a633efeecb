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
        canvas.PaintLineCoordinates(1, 8.5, 9, 8.5, RgbaColor.Blue);

        AssertOnlySet(surface, (x, y) =>
            x >= 2 && x < 6 && y >= 2 && y < 5 ? RgbaColor.Red :
            y == 8 && x >= 1 && x < 9 ? RgbaColor.Blue : (RgbaColor?)null);
    }

    [Fact]
    public void EdgeAcrossAPixelCoversItInPart()
    {
        PixelSurface surface = NewSurface();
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

        surface.CreateEditor().PaintDefault(new Transform(corner, 1), RgbaColor.Blue);

        // The outer corner of a mitred join fills pixel (8, 2) to its edges.
        Assert.Equal(RgbaColor.Blue, surface.GetColor(8, 2));
        Assert.Equal(RgbaColor.Blue, surface.GetColor(8, 5));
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
        canvas.ReplaceState(AffineTransform.Scale(2, 1) * AffineTransform.Translation(1, 4));

        canvas.PaintDefault(Rectangle(0, 0, 2, 1), RgbaColor.Red);

        // The square (0,0)-(2,1) lands on (1,4)-(5,5), and only x below 3 is kept.
        AssertOnlySet(surface, (x, y) => y == 4 && (x == 1 || x == 2) ? RgbaColor.Red : (RgbaColor?)null);
    }
}
