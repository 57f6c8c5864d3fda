/*
 * Scales bitmaps by whole factors and packs one-bit images into bytes and back. In the packed
 * form, the first two bytes hold the width and height. After them comes one bit per pixel, lowest
 * bit first, walking each column top to bottom before moving right. GetBytes writes this form and
 * GetImage reads it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SolvoZa
{
    public class CalsaLor
    {
        public static Bitmap EnlargeBitmap(Image image, Int32 zoomFactor)
        {
            Bitmap buffer = new Bitmap(image.Width * zoomFactor, image.Height * zoomFactor);
            using (Graphics graphics = Graphics.FromImage(buffer))
            {
                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                // With a zoom above 1 the destination is one pixel wider and taller than the
                // buffer, and the excess is clipped. NearestNeighbor keeps the pixel edges hard.
                graphics.DrawImage(image, 0, 0, image.Width * zoomFactor + (zoomFactor > 1 ? 1 : 0), image.Height * zoomFactor + (zoomFactor > 1 ? 1 : 0));
            }

            return buffer;
        }

        public static Image GetImage(Byte[] data)
        {
            Bitmap image = new Bitmap(data[0], data[1]);

            Int32 index = 2;
            Int32 x = 0;
            Int32 y = 0;
            Int32 mask = 0;

            for (; index < data.Length; index++)
            {
                mask = 1;

                for (Int32 i = 0; i < 8; i++)
                {
                    if (x >= image.Width)
                    {
                        break;
                    }

                    // A set bit gives black and a clear bit gives transparent. Bits run on across
                    // byte boundaries. Once x reaches the width, the remaining bits and any
                    // padding bytes are skipped.
                    image.SetPixel(x, y, (data[index] & (mask << i)) != 0 ? Color.Black : Color.Transparent);

                    if (++y >= image.Height)
                    {
                        y = 0;
                        x++;
                    }
                }
            }

            return image;
        }

        public static Byte[] GetBytes(Bitmap image)
        {
            Byte[] data = new Byte[CalsaLor.GetByteCount(image)];

            Int32 index = 0;
            // Width and height are stored as single bytes, so only sizes below 256 come back
            // intact.
            data[index++] = (Byte)image.Width;
            data[index++] = (Byte)image.Height;

            Int32 hShift = 0;

            for (Int32 i = 0; i < image.Width; i++)
            {
                for (Int32 j = 0; j < image.Height; j++)
                {
                    Color pixel = image.GetPixel(i, j);

                    // Only pixels with nonzero alpha and a brightness below 0.5 set a bit;
                    // transparent and light pixels stay 0.
                    if (pixel.A > 0)
                    {
                        if (pixel.GetBrightness() < .5)
                        {
                            data[index] |= (Byte)(1 << hShift);
                        }
                    }

                    if (++hShift == 8)
                    {
                        hShift = 0;
                        index++;
                    }
                }
            }

            return data;
        }

        public static Int32 GetByteCount(Image image)
        {
            Int32 byteCount = image.Width * image.Height;

            if (byteCount % 8 != 0)
            {
                byteCount = byteCount / 8 + 1;
            }
            else
            {
                byteCount /= 8;
            }

            byteCount += 2;

            // Pixel bits round up to whole bytes, two header bytes are added, and the total is
            // padded to an even count. A 5 by 7 image is 35 bits, which is 5 bytes, 7 with the
            // header and 8 in all.
            return byteCount + byteCount % 2;
        }
    }
}
