/*
 * Draws a panel background as a linear gradient from ColorA to ColorB in the chosen direction,
 * then an optional rectangular border. Every property setter invalidates the control and a resize
 * repaints it, so OnPaintBackground always redraws from the current values.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// Pannello con sfondo sfumato (ColorA -> ColorB) e bordo
    /// </summary>
    public class GradientPanel : Panel
    {
        private Color m_cBorderColor = Color.Gray;
        private int m_nBorderWidth = 1;
        private Color m_cColorA = Color.White;
        private Color m_cColorB = Color.White;
        private LinearGradientMode m_eGradientFillStyle = LinearGradientMode.Vertical;

        public Color BorderColor { get { return m_cBorderColor; } set { m_cBorderColor = value; Invalidate(); } }
        public int BorderWidth { get { return m_nBorderWidth; } set { m_nBorderWidth = value; Invalidate(); } }
        public Color ColorA { get { return m_cColorA; } set { m_cColorA = value; Invalidate(); } }
        public Color ColorB { get { return m_cColorB; } set { m_cColorB = value; Invalidate(); } }
        public LinearGradientMode GradientFillStyle { get { return m_eGradientFillStyle; } set { m_eGradientFillStyle = value; Invalidate(); } }

        public GradientPanel()
        {
            // ResizeRedraw repaints the whole control on a resize, because the gradient depends on
            // the full size. Double buffering avoids flicker from the fill.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle cRect = ClientRectangle;
            // LinearGradientBrush rejects an empty rectangle, so a collapsed panel paints nothing.
            if (cRect.Width <= 0 || cRect.Height <= 0)
                return;
            using (LinearGradientBrush cBrush = new LinearGradientBrush(cRect, m_cColorA, m_cColorB, m_eGradientFillStyle))
                e.Graphics.FillRectangle(cBrush, cRect);
            // A zero or negative width skips the border. Width - 1 and Height - 1 keep the right
            // and bottom edges inside the client area: on a 100x50 panel the outline ends at x 99,
            // y 49.
            if (m_nBorderWidth > 0)
                using (Pen cPen = new Pen(m_cBorderColor, m_nBorderWidth))
                    e.Graphics.DrawRectangle(cPen, 0, 0, cRect.Width - 1, cRect.Height - 1);
        }
    }
}
