/*
 * Copies a bitmap and turns each pixel into a fixed-width integer for memory initialization,
 * following a style string: RGB with a bit count for each channel, one-bit black and white, or
 * 8-bit gray. The constructor clones the image and runs Convert once, so every property is filled
 * as soon as the object is built. Convert walks the pixels row by row, left to right, stores the
 * packed values in PixelColor and writes the reduced color back into BitMap as a preview. BitWidth
 * gives bits per pixel and BitSpace gives total bits.
 */
using System;
using System.Drawing;
using System.Linq;

namespace WavePic2MifCoe
{
    class BmpOutputs
    {
        public BmpOutputs(Bitmap bitMap, string RGBStyle)
        {

            // The clone means the SetPixel calls in Convert change only this copy, not the
            // caller's bitmap.
            BitMap = new Bitmap(bitMap);
            Convert(RGBStyle);

        }

        /// <summary>
        /// 目标位图
        /// </summary>
        public Bitmap BitMap
        {
            get;
            set;
        }

        /// <summary>
        /// 从左到右从上到下每个像素点的颜色值
        /// </summary> 
        public int[] PixelColor
        {
            get;
            set;
        }
        /// <summary>
        /// Total bits needed for the image: pixel count times BitWidth, e.g. a 100×50 image at 16
        /// bits gives 80000.
        /// </summary>
        public int BitSpace
        {
            get;
            set;
        }

        public int BitWidth
        {
            get;
            set;
        }

        /// <summary>
        /// If RGBStyle matches none of the three styles, PixelColor stays all zeros and BitWidth
        /// and BitSpace stay 0.
        /// </summary>
        private void Convert(string RGBStyle)
        {
            int width = BitMap.Width;//获取位图像素宽度
            int height = BitMap.Height;//获取位图像素高度
            PixelColor = new int[width * height];
            byte[] RByte = new byte[width * height];
            byte[] GByte = new byte[width * height];
            byte[] BByte = new byte[width * height];
            int R = 0;
            int G = 0;
            int B = 0;

            if (RGBStyle.Contains("RGB"))
            {
                // Channel bit counts are the single characters at indexes 3, 4 and 5, so "RGB565"
                // gives 5, 6 and 5; a non-digit parses as 0, and a string shorter than six
                // characters makes Substring throw.
                int.TryParse(RGBStyle.Substring(3, 1), out R);
                int.TryParse(RGBStyle.Substring(4, 1), out G);
                int.TryParse(RGBStyle.Substring(5, 1), out B);
                BitWidth = R + G + B;

                int tempCount = 0;//记录当前是真个数组块的几号数
                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        RByte[tempCount] = BitMap.GetPixel(j, i).R;
                        GByte[tempCount] = BitMap.GetPixel(j, i).G;
                        BByte[tempCount] = BitMap.GetPixel(j, i).B;


                        if (!((R == 8) && (G == 8) && (B == 8)))//是888输出的话就不需要转换了
                        {
                            // Keeps only the top bits of each channel: with 565, (200,100,50)
                            // becomes 25, 25, 6.
                            RByte[tempCount] = (byte)(RByte[tempCount] >> (8 - R));
                            GByte[tempCount] = (byte)(GByte[tempCount] >> (8 - G));
                            BByte[tempCount] = (byte)(BByte[tempCount] >> (8 - B));
                        }

                        // Packs R above G above B: 25<<11 + 25<<5 + 6 = 52006 for the 565 example;
                        // with 888 this is R<<16 + G<<8 + B.
                        PixelColor[tempCount] = (RByte[tempCount] << (G + B)) + (GByte[tempCount] << (B)) + BByte[tempCount];
                        // Shifting left again restores the 8-bit scale for the preview with the
                        // dropped low bits set to zero, so the example shows as (200,100,48).
                        BitMap.SetPixel(j, i, Color.FromArgb(RByte[tempCount] << (8 - R), GByte[tempCount] << (8 - G), BByte[tempCount] << (8 - B)));

                        tempCount++;
                        BitWidth = R + G + B;
                        BitSpace = PixelColor.Length * BitWidth;
                    }
                }
            }
            else if (RGBStyle.Contains("黑白(单色)"))//需要二值化的是
            {
                int tempCount = 0;
                for (int i = 0; i < height; i++)
                {

                    for (int j = 0; j < width; j++)
                    {
                        RByte[tempCount] = BitMap.GetPixel(j, i).R;
                        GByte[tempCount] = BitMap.GetPixel(j, i).G;
                        BByte[tempCount] = BitMap.GetPixel(j, i).B;
                        // A pixel becomes 1 if any channel is at least 128, so pure red or pure
                        // blue counts as white.
                        if ((RByte[tempCount] >= 128) || (GByte[tempCount] >= 128) || (BByte[tempCount] >= 128))
                        {
                            RByte[tempCount] = 1;
                        }
                        else
                        {
                            RByte[tempCount] = 0;
                        }

                        PixelColor[tempCount] = RByte[tempCount];

                        int tempColor = RByte[tempCount] == 1 ? 255 : 0;
                        BitMap.SetPixel(j, i, Color.FromArgb(tempColor, tempColor, tempColor));
                        tempCount++;
                        BitWidth = 1;
                        BitSpace = PixelColor.Length * BitWidth;
                    }
                }

            }
            else if (RGBStyle.Contains("Gray8"))
            {
                int tempCount = 0;
                for (int i = 0; i < height; i++)
                {

                    for (int j = 0; j < width; j++)
                    {
                        int GrayCount = GetGrayNumColor(BitMap.GetPixel(j, i));
                        PixelColor[tempCount] = GrayCount;
                        BitMap.SetPixel(j, i, Color.FromArgb(GrayCount, GrayCount, GrayCount));
                        tempCount++;
                        BitWidth = 8;
                        BitSpace = PixelColor.Length * BitWidth;
                    }
                }


            }


        }


        /// <summary>
        /// 把一个颜色的8Bit灰度取其中n个Bit
        /// </summary>
        private byte GetByteFbits(byte Byte, int n)
        {
            // Keeps the top n bits of the byte, e.g. 200 with n = 5 gives 25.
            return (byte)(Byte >> (8 - n));

        }


        /// <summary>
        /// 获取灰度值
        /// 灰度值的计算公式：GRAY = (R*299 + G*587 + B*114 + 500) / 1000或者GRAY = (R*38 + G*75 + B*15) >> 7
        /// </summary>
        private int GetGrayNumColor(Color color)
        {
            // The weights sum to 65536, so white maps to exactly 255; (200,100,50) gives 8139500
            // >> 16 = 124.
            return (color.R * 19595 + color.G * 38469 + color.B * 7472) >> 16;
        }
    }
}
