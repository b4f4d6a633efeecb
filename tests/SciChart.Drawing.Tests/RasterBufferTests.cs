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
}
