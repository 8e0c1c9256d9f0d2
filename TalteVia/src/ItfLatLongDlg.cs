/*
 * A dialog that edits a latitude and longitude pair as text. The boxes start with the values
 * passed in, and OK is refused unless both texts are numeric. The caller then reads Latitudine and
 * Longitudine, which convert the current text each time they are read.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// Modifica di latitudine e longitudine (gradi sessadecimali) di un punto
    /// </summary>
    public class ItfLatLongDlg : Form
    {
        private TextBox m_txtLat;
        private TextBox m_txtLong;

        public double Latitudine
        {
            // The text is parsed on every read, so the value reflects the text as it was when the
            // dialog closed.
            get { return ItfUtil.ConvertToDouble(m_txtLat.Text); }
        }

        public double Longitudine
        {
            get { return ItfUtil.ConvertToDouble(m_txtLong.Text); }
        }

        public ItfLatLongDlg(double dLat, double dLong)
        {
            Text = "Coordinate WGS84";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 110);
            MinimizeBox = MaximizeBox = false;
            // The starting text uses the default double formatting of the current culture.
            m_txtLat = new TextBox { Name = "m_txtLat", Text = dLat.ToString(), Location = new Point(90, 10), Width = 160 };
            m_txtLong = new TextBox { Name = "m_txtLong", Text = dLong.ToString(), Location = new Point(90, 40), Width = 160 };
            Button cOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 75) };
            Button cCancel = new Button { Text = "Annulla", DialogResult = DialogResult.Cancel, Location = new Point(175, 75) };
            cOk.Click += delegate
            {
                // If either value fails the check, a warning is shown and DialogResult is set to
                // None, so the dialog stays open. Cancel closes the dialog without any check.
                if (!ItfUtil.IsNumeric(m_txtLat.Text) || !ItfUtil.IsNumeric(m_txtLong.Text))
                {
                    MessageBox.Show("Attenzione valori non numerici!");
                    DialogResult = DialogResult.None;
                }
            };
            Controls.AddRange(new Control[] {
                new Label { Text = "Latitudine", Location = new Point(10, 13), AutoSize = true }, m_txtLat,
                new Label { Text = "Longitudine", Location = new Point(10, 43), AutoSize = true }, m_txtLong, cOk, cCancel });
            AcceptButton = cOk;
            CancelButton = cCancel;
        }
    }
}
