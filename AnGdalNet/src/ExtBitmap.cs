using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace ImageUnsharpMask
{
    /// <summary>
    /// Bitmap helpers for AnGdalNet.UnsharpImage: a copy onto a square canvas and a 5x5 mean
    /// unsharp mask.
    /// </summary>
    public static class ExtBitmap
    {
        /// <summary>
        /// Draws the bitmap on a square canvas of side nCanvasWidth, at the top-left corner, scaled
        /// so that its longer side fits the canvas and its proportions are kept.
        /// </summary>
        public static Bitmap CopyToSquareCanvas(this Bitmap cSource, int nCanvasWidth)
        {
            float dRatio = (float)Math.Max(cSource.Width, cSource.Height) / nCanvasWidth;
            int nWidth = Math.Max(1, (int)Math.Round(cSource.Width / dRatio));
            int nHeight = Math.Max(1, (int)Math.Round(cSource.Height / dRatio));

            Bitmap cCanvas = new Bitmap(nCanvasWidth, nCanvasWidth, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(cCanvas))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(cSource, new Rectangle(0, 0, nWidth, nHeight), new Rectangle(0, 0, cSource.Width, cSource.Height), GraphicsUnit.Pixel);
            }
            return cCanvas;
        }

        /// <summary>
        /// Unsharp mask over a 5x5 mean blur: each colour channel becomes
        /// value + fAmount * (value - mean of its 5x5 neighbourhood), clamped to 0..255 (edges
        /// repeat the border pixels). Alpha is kept.
        /// </summary>
        public static Bitmap UnsharpMean5x5(this Bitmap cSource, float fAmount)
        {
            int nW = cSource.Width, nH = cSource.Height;
            byte[] arSrc = ReadArgb(cSource);
            byte[] arDst = new byte[arSrc.Length];

            for (int y = 0; y < nH; y++)
            {
                for (int x = 0; x < nW; x++)
                {
                    int nOff = (y * nW + x) * 4;
                    for (int c = 0; c < 3; c++)
                    {
                        int nSum = 0;
                        for (int dy = -2; dy <= 2; dy++)
                        {
                            int yy = Math.Min(nH - 1, Math.Max(0, y + dy));
                            for (int dx = -2; dx <= 2; dx++)
                            {
                                int xx = Math.Min(nW - 1, Math.Max(0, x + dx));
                                nSum += arSrc[(yy * nW + xx) * 4 + c];
                            }
                        }
                        float dValue = arSrc[nOff + c] + fAmount * (arSrc[nOff + c] - nSum / 25f);
                        arDst[nOff + c] = (byte)Math.Min(255, Math.Max(0, (int)Math.Round(dValue)));
                    }
                    arDst[nOff + 3] = arSrc[nOff + 3];
                }
            }

            Bitmap cResult = new Bitmap(nW, nH, PixelFormat.Format32bppArgb);
            BitmapData cData = cResult.LockBits(new Rectangle(0, 0, nW, nH), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < nH; y++)
                Marshal.Copy(arDst, y * nW * 4, cData.Scan0 + y * cData.Stride, nW * 4);
            cResult.UnlockBits(cData);

            // Handed back decoded from PNG: libgdiplus (Mono) takes property items only on decoded
            // images, and the caller copies the source's metadata onto the result.
            MemoryStream cStream = new MemoryStream();
            cResult.Save(cStream, ImageFormat.Png);
            cResult.Dispose();
            return new Bitmap(cStream);
        }

        /// <summary>The pixels as BGRA bytes, row after row with no padding.</summary>
        private static byte[] ReadArgb(Bitmap cSource)
        {
            int nW = cSource.Width, nH = cSource.Height;
            byte[] arPixels = new byte[nW * nH * 4];
            BitmapData cData = cSource.LockBits(new Rectangle(0, 0, nW, nH), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < nH; y++)
                Marshal.Copy(cData.Scan0 + y * cData.Stride, arPixels, y * nW * 4, nW * 4);
            cSource.UnlockBits(cData);
            return arPixels;
        }
    }
}
