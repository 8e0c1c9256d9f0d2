/*
 * P/Invoke declarations for the gdi32.dll calls of a memory-DC copy. The usual order is to create
 * a compatible DC and bitmap, select the bitmap, BitBlt the pixels, then free them with
 * DeleteObject and DeleteDC.
 */
using System;
using System.Runtime.InteropServices;

namespace Melbelix
{
    public class GDI32
    {
        /// <summary>
        /// Raster operation that copies source pixels to the destination unchanged.
        /// </summary>
        public const int SRCCOPY = 0xCC0020; // BitBlt dwRop parameter

        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteDC(IntPtr hDc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteObject(IntPtr hDc);

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSource, int xSrc, int ySrc, int RasterOp);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr bmp);
    }
}
