/*
 * Checks BmpOutputs on tiny bitmaps built by Picture, each a single row of given colours. It
 * covers the packed values in PixelColor, BitWidth, BitSpace as pixel count times width, and the
 * preview BitMap, for RGB565, RGB888, black-and-white and Gray8, plus the row-major pixel order.
 */
using System.Drawing;
using Xunit;

namespace WavePic2MifCoe.Tests
{
    public class BmpOutputsTests
    {
        private static Bitmap Picture(params Color[] row)
        {
            Bitmap bmp = new Bitmap(row.Length, 1);
            for (int x = 0; x < row.Length; x++) { bmp.SetPixel(x, 0, row[x]); }
            return bmp;
        }

        [Fact]
        public void RgbStylesPackTheTopBitsAndPreviewTheQuantisedColour()
        {
            Bitmap bmp = Picture(Color.FromArgb(200, 200, 100), Color.FromArgb(255, 255, 255));
            BmpOutputs outputs = new BmpOutputs(bmp, "RGB565");

            // For 200,200,100, RGB565 keeps the top 5, 6 and 5 bits: 200>>3=25, 200>>2=50,
            // 100>>3=12, packed with red highest; white fills all 16 bits.
            Assert.Equal(new[] { 25 << 11 | 50 << 5 | 12, 0xFFFF }, outputs.PixelColor);
            Assert.Equal(16, outputs.BitWidth);
            Assert.Equal(2 * 16, outputs.BitSpace);
            // The preview holds the colour decoded back from the kept bits, so blue 12<<3 becomes
            // 96, while the source bitmap stays unchanged.
            Assert.Equal(Color.FromArgb(200, 200, 96).ToArgb(), outputs.BitMap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(200, 200, 100).ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            Assert.Equal(new[] { 200 << 16 | 200 << 8 | 100, 0xFFFFFF }, new BmpOutputs(bmp, "RGB888").PixelColor);
        }

        [Fact]
        public void BlackAndWhiteIsOneBitWhiteWhenAnyChannelReaches128()
        {
            // Red 255 alone is enough for white, while 127 on every channel stays just under the
            // 128 threshold and turns black.
            BmpOutputs outputs = new BmpOutputs(Picture(Color.FromArgb(255, 0, 0), Color.FromArgb(127, 127, 127)), "黑白(单色)");

            Assert.Equal(new[] { 1, 0 }, outputs.PixelColor);
            Assert.Equal(1, outputs.BitWidth);
            Assert.Equal(2, outputs.BitSpace);
            Assert.Equal(Color.White.ToArgb(), outputs.BitMap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), outputs.BitMap.GetPixel(1, 0).ToArgb());
        }

        [Fact]
        public void Gray8UsesTheLumaWeights()
        {
            BmpOutputs outputs = new BmpOutputs(Picture(Color.White, Color.Black, Color.FromArgb(100, 150, 200)), "Gray8");

            // (100*19595 + 150*38469 + 200*7472) >> 16 = 9224250 >> 16 = 140
            Assert.Equal(new[] { 255, 0, 140 }, outputs.PixelColor);
            Assert.Equal(8, outputs.BitWidth);
            Assert.Equal(Color.FromArgb(140, 140, 140).ToArgb(), outputs.BitMap.GetPixel(2, 0).ToArgb());
        }

        [Fact]
        public void PixelsAreReadRowByRowFromTheTopLeft()
        {
            Bitmap bmp = new Bitmap(2, 2);
            bmp.SetPixel(0, 0, Color.Black); bmp.SetPixel(1, 0, Color.White);
            bmp.SetPixel(0, 1, Color.White); bmp.SetPixel(1, 1, Color.Black);
            // Order runs left to right along row 0, then along row 1.
            Assert.Equal(new[] { 0, 1, 1, 0 }, new BmpOutputs(bmp, "黑白(单色)").PixelColor);
        }
    }
}
