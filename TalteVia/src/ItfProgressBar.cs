/*
 * Two fixed-size dialogs, centered on screen and kept out of the taskbar. The first shows a title,
 * a subtitle the caller can change, a progress bar and an optional cancel button. The second shows
 * one fixed message and no progress. The cancel button only raises a flag, so the caller must poll
 * CancelExecute between its steps and stop its own work; nothing in the form interrupts it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// Finestra di avanzamento dei download, con annullamento
    /// </summary>
    public class ItfProgressBar : Form
    {
        private Label m_lblTitle;
        private Label m_lblSubTitle;
        private ProgressBar m_cProgress;
        private Button m_btnCancel;
        private bool m_bCancelExecute;

        public bool CancelExecute
        {
            get { return m_bCancelExecute; }
        }

        public ItfProgressBar(string csCaption, string csTitle, bool bCancel, int nMax)
        {
            Text = csCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 110);
            ShowInTaskbar = false;
            m_lblTitle = new Label { Text = csTitle, Location = new Point(10, 10), Size = new Size(340, 16) };
            m_lblSubTitle = new Label { Location = new Point(10, 30), Size = new Size(340, 16) };
            // Only Maximum comes from nMax; Minimum keeps the ProgressBar default of 0.
            m_cProgress = new ProgressBar { Location = new Point(10, 50), Size = new Size(340, 18), Maximum = nMax };
            m_btnCancel = new Button { Text = "Annulla", Location = new Point(275, 76), Visible = bCancel };
            // Clicking only records the request; the form stays open and any running work carries
            // on until the caller checks CancelExecute.
            m_btnCancel.Click += delegate { m_bCancelExecute = true; };
            Controls.AddRange(new Control[] { m_lblTitle, m_lblSubTitle, m_cProgress, m_btnCancel });
        }

        public void SetSubTitle(string csText)
        {
            m_lblSubTitle.Text = csText;
        }

        public void SetProgressBarValue(int nValue)
        {
            // The value is clamped because ProgressBar.Value throws outside Minimum..Maximum; for
            // example, with nMax 50, a value of 70 shows as 50 and -3 shows as 0.
            m_cProgress.Value = Math.Max(m_cProgress.Minimum, Math.Min(m_cProgress.Maximum, nValue));
        }
    }

    /// <summary>
    /// Finestra di attesa senza avanzamento
    /// </summary>
    public class ItfProgressBar2 : Form
    {
        public ItfProgressBar2(string csCaption, string csText)
        {
            Text = csCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 60);
            ShowInTaskbar = false;
            Controls.Add(new Label { Text = csText, Location = new Point(10, 20), Size = new Size(300, 16) });
        }
    }
}
