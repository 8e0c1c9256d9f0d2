using System;
using System.Runtime.InteropServices;

namespace Melbelix
{
    /// <summary>
    /// Window rectangle in screen coordinates, as GetWindowRect fills it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// P/Invoke declarations for the window DC and rectangle used by the screen captures. A DC
    /// from GetDC must be given back with ReleaseDC.
    /// </summary>
    public class USER32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);
    }
}
