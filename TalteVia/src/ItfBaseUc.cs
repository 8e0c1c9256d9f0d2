using System.Drawing;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// Base comune dei pannelli mostrati nella ItfMainFrm
    /// </summary>
    public class ItfBaseUc : UserControl
    {
        public ItfBaseUc()
        {
            // dimensione comune dei pannelli, pari all'area m_cPnlMain della ItfMainFrm
            Size = new System.Drawing.Size(800, 600);
            // testo scuro come le etichette degli altri pannelli (m_cPnlMain ha ForeColor bianco)
            ForeColor = Color.DimGray;
        }

        /// <summary>
        /// Aggiunge un campo con la sua etichetta alla riga y e passa alla riga successiva
        /// </summary>
        protected void AddField(string csLabel, Control cCtrl, ref int y)
        {
            Controls.Add(new Label { Text = csLabel, Location = new Point(13, y + 3), AutoSize = true });
            cCtrl.Location = new Point(150, y);
            Controls.Add(cCtrl);
            y += 28;
        }

        protected TextBox AddText(string csLabel, string csName, int nWidth, ref int y)
        {
            TextBox cTxt = new TextBox { Name = csName, Width = nWidth };
            AddField(csLabel, cTxt, ref y);
            return cTxt;
        }
    }
}
