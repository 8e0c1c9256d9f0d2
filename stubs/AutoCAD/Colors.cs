// Stand-in for AutoCAD's Autodesk.AutoCAD.Colors (acdbmgd): a colour by ACI index or RGB.
namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByLayer = 192, ByBlock = 193, ByColor = 194, ByAci = 195, Foreground = 197, None = 200 }

    public sealed class Color
    {
        Color(ColorMethod m, short index, byte r, byte g, byte b) { ColorMethod = m; ColorIndex = index; Red = r; Green = g; Blue = b; }
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;
        public static Color FromColorIndex(ColorMethod method, short index)
        {
            if (method == ColorMethod.ByLayer) index = 256;
            else if (method == ColorMethod.ByBlock) index = 0;
            return new Color(method, index, 0, 0, 0);
        }
        public static Color FromRgb(byte r, byte g, byte b) => new Color(ColorMethod.ByColor, -1, r, g, b);
        public override string ToString() => ColorMethod == ColorMethod.ByColor ? Red + "," + Green + "," + Blue : ColorIndex.ToString();
    }
}
