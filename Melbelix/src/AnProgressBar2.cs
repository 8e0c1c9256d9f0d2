using System.Drawing;
using System.Windows.Forms;

namespace Melbelix
{
    /// <summary>
    /// Small modeless wait window: a title, a message and a running bar while a long task blocks.
    /// </summary>
    class AnProgressBar2 : Form
    {
        public AnProgressBar2(string csTitle, string csText)
        {
            Text = csTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 70);
            Controls.Add(new Label { Text = csText, Location = new Point(10, 10), Size = new Size(340, 20) });
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(10, 36), Size = new Size(340, 20) });
        }
    }
}
