namespace Norrimex
{
    /// <summary>
    /// A plane affine transform: X' = AXx X + AXy Y + BX, Y' = AYx X + AYy Y + BY (the
    /// coefficients AnGeoAffine computes).
    /// </summary>
    public class AnAttTransform
    {
        public double fAXx = 1;
        public double fAXy = 0;
        public double fAYx = 0;
        public double fAYy = 1;
        public double fBX = 0;
        public double fBY = 0;

        public void ApplyTo(ref double dX, ref double dY)
        {
            double dXOut = fAXx * dX + fAXy * dY + fBX;
            double dYOut = fAYx * dX + fAYy * dY + fBY;
            dX = dXOut;
            dY = dYOut;
        }
    }
}
