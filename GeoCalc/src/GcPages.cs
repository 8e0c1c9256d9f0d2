/*
 * Builds the single-point conversion pages that GcMainFrm shows. GcPointPageUc places controls
 * from top to bottom on a shared running y position, so the order of AddField, AddFuso, AddOrigini
 * and AddConvert calls in each constructor sets the page layout. The Converti button calls the
 * page's Convert. Convert reads the inputs through ReadNumber or IsDms, stops at the first bad
 * field, calls the matching GcConvertCoord method and writes the results into read-only fields.
 * Results are formatted with the "n" formats, which follow the current culture, unlike the
 * invariant numbers the file export writes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GeoCalc
{
    /// <summary>
    /// Single-point page: input fields, an optional zone or origin choice, a Converti button and
    /// the read-only results. Each page below only says which fields it has and how it converts.
    /// </summary>
    public abstract class GcPointPageUc : GcBaseUc
    {
        /// <summary>
        /// Starts below the title and description labels. Each field, zone or origin row adds 30
        /// and the button adds 40, so GcGeoToUtmUc puts Latitudine at 55, Longitudine at 85, Fuso
        /// at 115, Converti at 145, Est at 185 and Nord at 215.
        /// </summary>
        private int m_nNextY = 55;
        /// <summary>
        /// Each combo and the button stay null unless the constructor calls their Add method;
        /// FusoUtm and FusoGauss are read only by pages that called AddFuso, and m_cmbOrigini only
        /// by the Cassini pages.
        /// </summary>
        protected ComboBox m_cmbFuso;
        protected ComboBox m_cmbOrigini;
        protected Button m_btnConvert;

        /// <summary>
        /// The label sits at x 19 and the box at x 160. The box name is "m_txt" plus the label
        /// without spaces, so "Latitudine (gradi)" gives "m_txtLatitudine(gradi)". Result fields
        /// pass bReadOnly true.
        /// </summary>
        protected TextBox AddField(string csLabel, bool bReadOnly = false)
        {
            Label cLabel = new Label();
            cLabel.Text = csLabel;
            cLabel.AutoSize = true;
            cLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            cLabel.ForeColor = Color.DimGray;
            cLabel.Location = new Point(19, m_nNextY + 3);
            TextBox cText = new TextBox();
            cText.Name = "m_txt" + csLabel.Replace(" ", "");
            cText.Location = new Point(160, m_nNextY);
            cText.Size = new Size(200, 20);
            cText.ReadOnly = bReadOnly;
            Controls.Add(cLabel);
            Controls.Add(cText);
            m_nNextY += 30;
            return cText;
        }

        /// <summary>UTM zones 32, 33, 34 (as on the file page) or Gauss-Boaga EST, OVEST.</summary>
        protected void AddFuso(params string[] csItems)
        {
            m_cmbFuso = new ComboBox();
            m_cmbFuso.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbFuso.Items.AddRange(csItems);
            // The first item is preselected, so a page converts with UTM 32 or EST until the user
            // picks another zone.
            m_cmbFuso.SelectedIndex = 0;
            m_cmbFuso.Location = new Point(160, m_nNextY);
            m_cmbFuso.Size = new Size(104, 21);
            Label cLabel = new Label() { Text = "Fuso", AutoSize = true, ForeColor = Color.DimGray, Location = new Point(19, m_nNextY + 3) };
            cLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            Controls.Add(cLabel);
            Controls.Add(m_cmbFuso);
            m_nNextY += 30;
        }

        /// <summary>The known points as Cassini origins, refreshed whenever the page is shown.</summary>
        protected void AddOrigini()
        {
            m_cmbOrigini = new ComboBox();
            m_cmbOrigini.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbOrigini.DisplayMember = "Nome";
            m_cmbOrigini.Location = new Point(160, m_nNextY);
            m_cmbOrigini.Size = new Size(130, 21);
            LinkLabel cLink = new LinkLabel() { Text = "Gestione Origini", AutoSize = true, LinkColor = Color.CornflowerBlue, Location = new Point(300, m_nNextY + 3) };
            // After the known-points dialog closes with anything but Cancel, the combo is bound
            // again so added or removed origins appear.
            cLink.LinkClicked += delegate
            {
                GcGestPuntiNotiDlg dlg = new GcGestPuntiNotiDlg();
                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                    return;
                // The binding is cleared before the list is assigned again, so the combo rebuilds
                // its items even when Program.PuntiNotiList is the same object; DisplayMember is
                // then set once more so items show their Nome.
                m_cmbOrigini.DataSource = null;
                m_cmbOrigini.DataSource = Program.PuntiNotiList;
                m_cmbOrigini.DisplayMember = "Nome";
            };
            Label cLabel = new Label() { Text = "Origine", AutoSize = true, ForeColor = Color.DimGray, Location = new Point(19, m_nNextY + 3) };
            cLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            Controls.Add(cLabel);
            Controls.Add(m_cmbOrigini);
            Controls.Add(cLink);
            // VisibleChanged fires both when the page is shown and when it is hidden, so the combo
            // is bound again each time.
            VisibleChanged += delegate
            {
                m_cmbOrigini.DataSource = null;
                m_cmbOrigini.DataSource = Program.PuntiNotiList;
                m_cmbOrigini.DisplayMember = "Nome";
            };
            m_nNextY += 30;
        }

        protected void AddConvert()
        {
            m_btnConvert = new Button();
            m_btnConvert.Text = "Converti";
            m_btnConvert.FlatStyle = FlatStyle.Flat;
            m_btnConvert.Location = new Point(285, m_nNextY);
            m_btnConvert.Size = new Size(75, 23);
            // The handler calls the page's own override of Convert, so one button serves every
            // page.
            m_btnConvert.Click += delegate { Convert(); };
            Controls.Add(m_btnConvert);
            m_nNextY += 40;
        }

        /// <summary>Reads a number; on a non-numeric field shows the page's message and returns false.</summary>
        protected static bool ReadNumber(TextBox cText, string csMessage, out double dValue)
        {
            // The out value must be set even on failure; 0 is never used, because callers return
            // as soon as this gives false.
            dValue = 0;
            if (!GcCommon.IsNumeric(cText.Text))
            {
                MessageBox.Show(csMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Focus moves to the rejected field so the user can correct it straight away.
                cText.Focus();
                return false;
            }
            dValue = GcCommon.ConvertToDouble(cText.Text);
            return true;
        }

        /// <summary>UTM combo index 0, 1, 2 is zone 32, 33, 34; Gauss-Boaga EST (index 0) is 2, OVEST 1.</summary>
        protected int FusoUtm { get { return 32 + m_cmbFuso.SelectedIndex; } }
        protected int FusoGauss { get { return m_cmbFuso.SelectedIndex == 0 ? 2 : 1; } }

        /// <summary>
        /// Each page reads its inputs, converts and fills its result fields; when an input is bad
        /// it shows a message and leaves the results as they were.
        /// </summary>
        public abstract void Convert();
    }

    public class GcGeoToUtmUc : GcPointPageUc
    {
        TextBox m_txtLat, m_txtLong, m_txtEst, m_txtNord;
        public GcGeoToUtmUc()
        {
            Title = GcCustomResource.m_lblGeoUTM;
            Description = GcCustomResource.m_lblGeoUTMDescr;
            m_txtLat = AddField("Latitudine");
            m_txtLong = AddField("Longitudine");
            AddFuso("UTM 32", "UTM 33", "UTM 34");
            AddConvert();
            m_txtEst = AddField("Est", true);
            m_txtNord = AddField("Nord", true);
        }
        public override void Convert()
        {
            double dLat, dLong, dEst, dNord;
            // The checks use ||, so a bad latitude shows only its own message and the longitude is
            // not read.
            if (!ReadNumber(m_txtLat, GcCustomResource.m_msgLatErr, out dLat) || !ReadNumber(m_txtLong, GcCustomResource.m_msgLongErr, out dLong))
                return;
            // The converter takes longitude before latitude, the reverse of the field order, and
            // returns Est then Nord.
            GcConvertCoord.ConvertWGS84ToUTM(dLong, dLat, FusoUtm, out dEst, out dNord);
            // "n3" uses the current culture's separators, so 500000.1234 shows as 500,000.123 in
            // English and 500.000,123 in Italian.
            m_txtEst.Text = dEst.ToString("n3");
            m_txtNord.Text = dNord.ToString("n3");
        }
    }

    public class GcUtmToGeoUc : GcPointPageUc
    {
        TextBox m_txtEst, m_txtNord, m_txtLat, m_txtLong;
        public GcUtmToGeoUc()
        {
            Title = GcCustomResource.m_lblUTMGeo;
            Description = GcCustomResource.m_lblUTMGeoDescr;
            m_txtEst = AddField("Est");
            m_txtNord = AddField("Nord");
            AddFuso("UTM 32", "UTM 33", "UTM 34");
            AddConvert();
            m_txtLat = AddField("Latitudine", true);
            m_txtLong = AddField("Longitudine", true);
        }
        public override void Convert()
        {
            double dEst, dNord, dLat, dLong;
            if (!ReadNumber(m_txtEst, GcCustomResource.m_msgCoordEErr, out dEst) || !ReadNumber(m_txtNord, GcCustomResource.m_msgCoordNErr, out dNord))
                return;
            // Results come back as longitude then latitude and are shown with 8 decimals.
            GcConvertCoord.ConvertUTMToWGS84(dEst, dNord, FusoUtm, out dLong, out dLat);
            m_txtLat.Text = dLat.ToString("n8");
            m_txtLong.Text = dLong.ToString("n8");
        }
    }

    public class GcGeoToGaussUc : GcPointPageUc
    {
        TextBox m_txtLat, m_txtLong, m_txtEst, m_txtNord;
        public GcGeoToGaussUc()
        {
            Title = GcCustomResource.m_lblGeoGauss;
            Description = GcCustomResource.m_lblGeoGaussDesr;
            m_txtLat = AddField("Latitudine");
            m_txtLong = AddField("Longitudine");
            AddFuso("EST", "OVEST");
            AddConvert();
            m_txtEst = AddField("Est", true);
            m_txtNord = AddField("Nord", true);
        }
        public override void Convert()
        {
            double dLat, dLong, dEst, dNord;
            if (!ReadNumber(m_txtLat, GcCustomResource.m_msgLatErr, out dLat) || !ReadNumber(m_txtLong, GcCustomResource.m_msgLongErr, out dLong))
                return;
            // FusoGauss passes 2 for EST and 1 for OVEST to the converter.
            GcConvertCoord.ConvertWGS84ToGaussBoaga(dLong, dLat, FusoGauss, out dEst, out dNord);
            m_txtEst.Text = dEst.ToString("n3");
            m_txtNord.Text = dNord.ToString("n3");
        }
    }

    public class GcGaussToGeoUc : GcPointPageUc
    {
        TextBox m_txtEst, m_txtNord, m_txtLat, m_txtLong;
        public GcGaussToGeoUc()
        {
            Title = GcCustomResource.m_lblGaussGeo;
            Description = GcCustomResource.m_lblGaussGeoDesr;
            m_txtEst = AddField("Est");
            m_txtNord = AddField("Nord");
            AddFuso("EST", "OVEST");
            AddConvert();
            m_txtLat = AddField("Latitudine", true);
            m_txtLong = AddField("Longitudine", true);
        }
        public override void Convert()
        {
            double dEst, dNord, dLat, dLong;
            if (!ReadNumber(m_txtEst, GcCustomResource.m_msgCoordEErr, out dEst) || !ReadNumber(m_txtNord, GcCustomResource.m_msgCoordNErr, out dNord))
                return;
            GcConvertCoord.ConvertGaussBoagaToWGS84(dEst, dNord, FusoGauss, out dLong, out dLat);
            m_txtLat.Text = dLat.ToString("n8");
            m_txtLong.Text = dLong.ToString("n8");
        }
    }

    public class GcDmsToDegUc : GcPointPageUc
    {
        TextBox m_txtLat, m_txtLong, m_txtLatDeg, m_txtLongDeg;
        public GcDmsToDegUc()
        {
            Title = GcCustomResource.m_lblSessgSessd;
            Description = "Gradi sessagesimali (45°30'15\" o 45 30 15) in gradi sessadecimali";
            m_txtLat = AddField("Latitudine");
            m_txtLong = AddField("Longitudine");
            AddConvert();
            m_txtLatDeg = AddField("Latitudine (gradi)", true);
            m_txtLongDeg = AddField("Longitudine (gradi)", true);
        }
        public override void Convert()
        {
            // Sessagesimal input can't pass ReadNumber, so both fields are checked with IsDms
            // instead; the latitude is checked first, and on failure the longitude is not checked.
            if (!GcDataParserMng.IsDms(m_txtLat.Text))
            {
                MessageBox.Show(GcCustomResource.m_msgLatErr, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!GcDataParserMng.IsDms(m_txtLong.Text))
            {
                MessageBox.Show(GcCustomResource.m_msgLongErr, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // DmsToDeg receives the text as typed, not the marked form IsDms builds internally.
            m_txtLatDeg.Text = GcConvertCoord.DmsToDeg(m_txtLat.Text).ToString("n8");
            m_txtLongDeg.Text = GcConvertCoord.DmsToDeg(m_txtLong.Text).ToString("n8");
        }

    }

    public class GcDegToDmsUc : GcPointPageUc
    {
        TextBox m_txtLat, m_txtLong, m_txtLatDms, m_txtLongDms;
        public GcDegToDmsUc()
        {
            // Same title resource as GcDmsToDegUc; only the description tells the two pages apart.
            Title = GcCustomResource.m_lblSessgSessd;
            Description = "Gradi sessadecimali in gradi sessagesimali";
            m_txtLat = AddField("Latitudine");
            m_txtLong = AddField("Longitudine");
            AddConvert();
            m_txtLatDms = AddField("Latitudine (dms)", true);
            m_txtLongDms = AddField("Longitudine (dms)", true);
        }
        public override void Convert()
        {
            double dLat, dLong;
            if (!ReadNumber(m_txtLat, GcCustomResource.m_msgLatErr, out dLat) || !ReadNumber(m_txtLong, GcCustomResource.m_msgLongErr, out dLong))
                return;
            // The inputs are decimal degrees, and DegToDms returns the text shown in the result
            // fields.
            m_txtLatDms.Text = GcConvertCoord.DegToDms(dLat);
            m_txtLongDms.Text = GcConvertCoord.DegToDms(dLong);
        }
    }

    public class GcGeoToCartUc : GcPointPageUc
    {
        TextBox m_txtLat, m_txtLong, m_txtAlt, m_txtX, m_txtY, m_txtZ;
        public GcGeoToCartUc()
        {
            Title = GcCustomResource.m_lblGeoCart;
            Description = "Da WGS84 a Cartesiane Geocentriche";
            m_txtLat = AddField("Latitudine");
            m_txtLong = AddField("Longitudine");
            m_txtAlt = AddField("Altitudine");
            AddConvert();
            m_txtX = AddField("X", true);
            m_txtY = AddField("Y", true);
            m_txtZ = AddField("Z", true);
        }
        public override void Convert()
        {
            double dLat, dLong, dAlt, dX, dY, dZ;
            if (!ReadNumber(m_txtLat, GcCustomResource.m_msgLatErr, out dLat) || !ReadNumber(m_txtLong, GcCustomResource.m_msgLongErr, out dLong)
                || !ReadNumber(m_txtAlt, GcCustomResource.m_msgAltErr, out dAlt))
                return;
            // Latitude and longitude are turned into radians here, longitude first; altitude is
            // passed in the unit the user typed.
            GcConvertCoord.ConvertWGS84ToCartesiane(GcConvertCoord.GetRadianti(dLong), GcConvertCoord.GetRadianti(dLat), dAlt, out dX, out dY, out dZ);
            m_txtX.Text = dX.ToString("n3");
            m_txtY.Text = dY.ToString("n3");
            m_txtZ.Text = dZ.ToString("n3");
        }
    }

    public class GcCartToGeoUc : GcPointPageUc
    {
        TextBox m_txtX, m_txtY, m_txtZ, m_txtLat, m_txtLong, m_txtAlt;
        public GcCartToGeoUc()
        {
            // Shares its title with GcGeoToCartUc; the description gives the direction.
            Title = GcCustomResource.m_lblGeoCart;
            Description = "Da Cartesiane Geocentriche a WGS84";
            m_txtX = AddField("X");
            m_txtY = AddField("Y");
            m_txtZ = AddField("Z");
            AddConvert();
            m_txtLat = AddField("Latitudine", true);
            m_txtLong = AddField("Longitudine", true);
            m_txtAlt = AddField("Altitudine", true);
        }
        public override void Convert()
        {
            double dX, dY, dZ, dLat, dLong, dAlt;
            if (!ReadNumber(m_txtX, GcCustomResource.m_msgCoordXErr, out dX) || !ReadNumber(m_txtY, GcCustomResource.m_msgCoordYErr, out dY)
                || !ReadNumber(m_txtZ, GcCustomResource.m_msgCoordZErr, out dZ))
                return;
            GcConvertCoord.ConvertCartesianeToWGS84(dX, dY, dZ, out dLong, out dLat, out dAlt);
            // The converter returns angles in radians; GetGradi turns them into degrees before
            // they are shown with 8 decimals.
            m_txtLat.Text = GcConvertCoord.GetGradi(dLat).ToString("n8");
            m_txtLong.Text = GcConvertCoord.GetGradi(dLong).ToString("n8");
            m_txtAlt.Text = dAlt.ToString("n3");
        }
    }

    public class GcWgs84ToCassiniUc : GcPointPageUc
    {
        TextBox m_txtLat, m_txtLong, m_txtEst, m_txtNord;
        public GcWgs84ToCassiniUc()
        {
            Title = "WGS84-CASSINI";
            Description = "Da WGS84 a Cassini-Soldner con l'origine scelta fra i punti noti";
            m_txtLat = AddField("Latitudine");
            m_txtLong = AddField("Longitudine");
            AddOrigini();
            AddConvert();
            m_txtEst = AddField("Est", true);
            m_txtNord = AddField("Nord", true);
        }
        public override void Convert()
        {
            double dLat, dLong, dEst, dNord;
            if (!ReadNumber(m_txtLat, GcCustomResource.m_msgLatErr, out dLat) || !ReadNumber(m_txtLong, GcCustomResource.m_msgLongErr, out dLong))
                return;
            // SelectedItem is null when the known-points list is empty or nothing is selected, and
            // then no conversion runs.
            GcPunto cOrigine = m_cmbOrigini.SelectedItem as GcPunto;
            if (cOrigine == null)
            {
                MessageBox.Show("Attenzione nessuna origine selezionata!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Unlike the UTM and Gauss-Boaga converters, this one takes latitude before longitude;
            // it returns Est then Nord relative to the chosen origin.
            GcConvertCoord.ConvertWGS84ToCassini(dLat, dLong, cOrigine, out dEst, out dNord);
            m_txtEst.Text = dEst.ToString("n3");
            m_txtNord.Text = dNord.ToString("n3");
        }
    }

    public class GcCassiniToWgs84Uc : GcPointPageUc
    {
        TextBox m_txtEst, m_txtNord, m_txtLat, m_txtLong;
        public GcCassiniToWgs84Uc()
        {
            Title = "CASSINI-WGS84";
            Description = "Da Cassini-Soldner a WGS84 con l'origine scelta fra i punti noti";
            m_txtEst = AddField("Est");
            m_txtNord = AddField("Nord");
            AddOrigini();
            AddConvert();
            m_txtLat = AddField("Latitudine", true);
            m_txtLong = AddField("Longitudine", true);
        }
        public override void Convert()
        {
            double dEst, dNord, dLat, dLong;
            if (!ReadNumber(m_txtEst, GcCustomResource.m_msgCoordEErr, out dEst) || !ReadNumber(m_txtNord, GcCustomResource.m_msgCoordNErr, out dNord))
                return;
            GcPunto cOrigine = m_cmbOrigini.SelectedItem as GcPunto;
            if (cOrigine == null)
            {
                MessageBox.Show("Attenzione nessuna origine selezionata!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The third argument is always 0 on this page; the result is latitude then longitude
            // relative to the chosen origin.
            GcConvertCoord.ConvertCassiniToWGS84(dEst, dNord, 0d, cOrigine, out dLat, out dLong);
            m_txtLat.Text = dLat.ToString("n8");
            m_txtLong.Text = dLong.ToString("n8");
        }
    }
}
