using Xunit;

public class SamplerTests
{
    [Fact]
    public void BilinearSamplerBlendsTheFourPixelsAroundAPosition()
    {
        var surface = new PixelSurface(3, 3, 32, new BgraPixelFormat());
        surface.SetPixel(0, 0, new RgbaColor(0, 0, 200, 255));
        surface.SetPixel(1, 0, new RgbaColor(40, 0, 160, 255));
        surface.SetPixel(0, 1, new RgbaColor(80, 0, 120, 255));
        surface.SetPixel(1, 1, new RgbaColor(120, 0, 80, 255));
        var target = new RgbaColor[2];

        // Positions are in 1/256 pixel: (256, 0) is pixel (1, 0) itself, (128, 128) the middle of
        // the four pixels.
        new BilinearSampler().SampleBilinear(surface, target, 0, 256, 0);
        new BilinearSampler().SampleBilinear(surface, target, 1, 128, 128);

        Assert.Equal(new RgbaColor(40, 0, 160, 255), target[0]);
        Assert.Equal(new RgbaColor(60, 0, 140, 255), target[1]);
    }

    [Fact]
    public void SurfaceFitterMapsTheRectangleOntoItsTargetAndRefusesASingularFit()
    {
        // The corners (0,0), (1,0), (1,1), (0,1) go to a rectangle twice as wide and four times as
        // high, moved to (10, 20).
        var fitter = new SurfaceFitter(0, 0, 1, 1, new double[] { 10, 20, 12, 20, 12, 24, 10, 24 });
        double x = 0.5, y = 0.25;
        fitter.TransformPoint(ref x, ref y);

        Assert.True(fitter.IsFitted());
        Assert.Equal(11, x, 9);
        Assert.Equal(21, y, 9);

        var collapsed = new SurfaceFitter(new double[8], new double[] { 1, 2, 3, 4, 5, 6, 7, 8 });
        Assert.False(collapsed.IsFitted());
    }

    [Fact]
    public void ProjectiveMatrixInvertsRotationsAndRefusesFlatQuads()
    {
        // A quarter turn has zeros on its diagonal, yet it is invertible.
        ProjectiveMatrix rotation = new ProjectiveMatrix(0, 1, 0, -1, 0, 0, 0, 0, 1);
        Assert.True(rotation.HasInverse());
        Assert.False(new ProjectiveMatrix(1, 2, 0, 2, 4, 0, 0, 0, 1).HasInverse());

        // A rectangle of zero width cannot be mapped onto a quad.
        Assert.False(new ProjectiveMatrix().TryMapRectangleTo(0, 0, 0, 10, new double[] { 0, 0, 1, 0, 1, 1, 0, 1 }));

        ProjectiveMatrix none = null;
        Assert.True(none == null);
        Assert.True(rotation != null);
    }
}
