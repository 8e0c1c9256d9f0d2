/*
 * A white 664x515 user control with a grey title label at the top left and a smaller description
 * label under it. Title and Description read and write those labels' text, so a derived page sets
 * both in its constructor and places its own controls below them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GeoCalc
{
    /// <summary>
    /// Base of the pages GcMainFrm stacks in its main panel: a title and a description at the top.
    /// </summary>
    public class GcBaseUc : UserControl
    {
        private Label m_lblTitle;
        private Label m_lblDescription;

        public GcBaseUc()
        {
            m_lblTitle = new Label();
            m_lblTitle.AutoSize = true;
            m_lblTitle.Font = new Font("Microsoft Sans Serif", 12.75F);
            m_lblTitle.ForeColor = Color.DimGray;
            m_lblTitle.Location = new Point(14, 2);
            m_lblDescription = new Label();
            m_lblDescription.Font = new Font("Microsoft Sans Serif", 7F);
            m_lblDescription.ForeColor = Color.DimGray;
            m_lblDescription.Location = new Point(16, 22);
            // The description keeps this fixed 630x13 box, while the title label sizes itself to
            // its text.
            m_lblDescription.Size = new Size(630, 13);
            Controls.Add(m_lblTitle);
            Controls.Add(m_lblDescription);
            BackColor = Color.White;
            Size = new Size(664, 515);
        }

        public string Title
        {
            get { return m_lblTitle.Text; }
            set { m_lblTitle.Text = value; }
        }

        public string Description
        {
            get { return m_lblDescription.Text; }
            set { m_lblDescription.Text = value; }
        }
    }
}
