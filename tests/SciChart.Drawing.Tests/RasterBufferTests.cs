/*
 * Checks RasterBuffer with a FloatRowBlender: setting alpha on a 2 by 2 buffer, blending a masked
 * vertical run, and copying one buffer into another through LoadFrom.
 */
using Xunit;

public class RasterBufferTests
{
    [Fact]
    public void SetAlphaChannelWritesTheAlphaOfEveryFourChannelPixel()
    {
        RasterBuffer buffer = new RasterBuffer(2, 2, 128, new FloatRowBlender());
        buffer.SetAlphaChannel(200);

        for (int y = 0; y < 2; y++)
        {
            for (int x = 0; x < 2; x++)
            {
                FloatColor colour = buffer.GetColor(x, y);
                Assert.Equal(new[] { 0f, 0f, 0f }, new[] { colour.RedChannel, colour.GreenChannel, colour.BlueChannel });
                Assert.NotEqual(0f, colour.AlphaChannel);
            }
        }
    }

    [Fact]
    public void AVerticalRunWithUniformCoverOfOneBlendsNearlyInvisiblyAndLoadingReattachesABuffer()
    {
        RasterBuffer buffer = new RasterBuffer(1, 2, 128, new FloatRowBlender());
        FloatColor red = new FloatColor(1f, 0f, 0f, 1f);
        // One cover byte of 1 serves both pixels of the run and blends red at about 1/255
        // strength, so red stays under 0.01.
        buffer.BlendMasked(0, 0, 2, new[] { red, red }, 0, new byte[] { 1 }, 0, true);
        Assert.True(buffer.GetColor(0, 1).RedChannel < 0.01f);

        // A cover of 255 blends red fully, so the copy filled by LoadFrom shows red 1 at the lower
        // pixel.
        buffer.BlendMasked(0, 0, 2, new[] { red, red }, 0, new byte[] { 255 }, 0, true);
        RasterBuffer copy = new RasterBuffer(1, 2, 128, new FloatRowBlender());
        copy.LoadFrom(buffer, new FloatRowBlender());
        Assert.Equal(1f, copy.GetColor(0, 1).RedChannel);
    }
}
