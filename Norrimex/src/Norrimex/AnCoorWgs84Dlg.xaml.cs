/*
 * Modal dialog that checks a typed latitude and longitude in degrees, minutes and seconds and an
 * optional numeric altitude. On OK it converts them into the three properties. While any input is
 * invalid it shows a message and stays open.
 */
using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// Latitude and longitude in degrees, minutes and seconds, and the altitude; they are given
    /// back as decimal degrees and metres.
    /// </summary>
    public partial class AnCoorWgs84Dlg : Window
    {
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public double Altitude { get; set; }

        /// <summary>
        /// The texts arrive longitude first and latitude second, the reverse of the property order.
        /// </summary>
        public AnCoorWgs84Dlg(string csLongitude, string csLatitude, string csAltitude)
        {
            InitializeComponent();
            m_txtLongitude.Text = csLongitude;
            m_txtLatitude.Text = csLatitude;
            m_txtAltitude.Text = csAltitude;
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Both angles must pass the DMS check before anything is stored, so invalid input
            // leaves the properties unchanged.
            if (!AnConvertCoord.IsDeg(m_txtLatitude.Text) || !AnConvertCoord.IsDeg(m_txtLongitude.Text))
            {
                Program.MessageBox("Attenzione, latitudine e longitudine vanno scritte come gg°pp'ss.ss\".");
                return;
            }
            // An empty altitude is accepted; only non-empty text has to be numeric.
            if (!string.IsNullOrEmpty(m_txtAltitude.Text) && !AnUtility.IsNumeric(m_txtAltitude.Text))
            {
                Program.MessageBox("Attenzione, altitudine non numerica.");
                return;
            }
            // DmsToDeg turns the gg°pp'ss.ss" text into decimal degrees.
            Latitude = AnConvertCoord.DmsToDeg(m_txtLatitude.Text);
            Longitude = AnConvertCoord.DmsToDeg(m_txtLongitude.Text);
            Altitude = AnUtility.ConvertToDouble(m_txtAltitude.Text);
            DialogResult = true;
            Close();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
