/*
 * Supplies a 16×16 magnifier icon drawn at run time: a blue circle with a handle line toward the
 * lower right.
 */
using System.Drawing;

namespace TalteVia
{
    /// <summary>
    /// Immagini della libreria (colonna "Dettagli" della griglia PF): segnaposto disegnato.
    /// </summary>
    internal class ItfResource
    {
        /// <summary>
        /// Each get draws a new Bitmap, and the caller owns and disposes it.
        /// </summary>
        internal static Bitmap find
        {
            get
            {
                Bitmap cBmp = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(cBmp))
                using (Pen cPen = new Pen(Color.FromArgb(0, 118, 177), 2))
                {
                    g.DrawEllipse(cPen, 2, 2, 8, 8);
                    g.DrawLine(cPen, 9, 9, 14, 14);
                }
                return cBmp;
            }
        }
    }
}
