/// <summary>
/// Produces one output color per call, either by copying a pixel from an array of rows or by
/// blending four neighbouring surface pixels with bilinear weights. SampleBilinear takes
/// coordinates with eight fractional bits. The whole part picks the top-left source pixel and the
/// fraction sets the four weights. The blend reads surface bytes directly, while CopyPixel only
/// indexes the rows array.
/// </summary>
internal struct BilinearSampler : Source {
    public int GetChannelCount() {
        return 1;
    }
    public void CopyPixel(RgbaColor[][] rows, RgbaColor[] target, int targetIndex, int x, int y) {
        target[targetIndex] = rows[y][x];
    }
    public void SampleBilinear(PixelSurface surface, RgbaColor[] target, int targetIndex, int x, int y) {
        // Each set of four weights sums to 65536 (256 × 256), so the sums are 16.16 values.
        // Starting them at 32768, half of 65536, makes the final shift by 16 round to nearest.
        int red = 32768, green = 32768, blue = 32768, alpha = 32768;
        // For example, x = 0x180 gives cell 1 with fraction 128, so the left and right columns
        // weigh equally.
        int cellX = x >> 8;
        int cellY = y >> 8;
        x &= 255;
        y &= 255;
        int offset;
        byte[] pixels = surface.GetPixelsAt(cellX, cellY, out offset);
        int weight = (256 - x) * (256 - y);
        // Channel bytes are read in blue, green, red, alpha order from offset.
        red += weight * pixels[offset + 2];
        green += weight * pixels[offset + 1];
        blue += weight * pixels[offset];
        alpha += weight * pixels[offset + 3];
        // Steps to the right neighbour in the same row, so cellX + 1 must lie inside the surface.
        offset += surface.GetBitsPerPixel();
        weight = x * (256 - y);
        red += weight * pixels[offset + 2];
        green += weight * pixels[offset + 1];
        blue += weight * pixels[offset];
        alpha += weight * pixels[offset + 3];
        // The lower pair comes from row cellY + 1, which must also exist.
        pixels = surface.GetPixelsAt(cellX, cellY + 1, out offset);
        weight = (256 - x) * y;
        red += weight * pixels[offset + 2];
        green += weight * pixels[offset + 1];
        blue += weight * pixels[offset];
        alpha += weight * pixels[offset + 3];
        offset += surface.GetBitsPerPixel();
        weight = x * y;
        red += weight * pixels[offset + 2];
        green += weight * pixels[offset + 1];
        blue += weight * pixels[offset];
        alpha += weight * pixels[offset + 3];
        // The largest possible sum is 255 × 65536 + 32768, which still gives 255 after the shift,
        // so the byte casts never wrap.
        target[targetIndex].ByteRed = (byte)(red >> 16);
        target[targetIndex].ByteGreen = (byte)(green >> 16);
        target[targetIndex].ByteBlue = (byte)(blue >> 16);
        target[targetIndex].ByteAlpha = (byte)(alpha >> 16);
    }
}
