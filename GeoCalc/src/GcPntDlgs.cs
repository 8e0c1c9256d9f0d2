/*
 * A base form lays out label and text-box rows from top to bottom, then adds Ok and Annulla below
 * the last row and sizes itself to fit. Each subclass builds its rows in its constructor and calls
 * AddButtons last. Ok runs the subclass's Save, which checks the numeric boxes with Check and only
 * then copies every box into the GcPunto passed in, so the caller's object is changed in place.
 * GcGestPuntiNotiDlg lists Program.PuntiNotiList and edits its entries through the lat/long
 * dialog. It writes the list to the file on Ok and rereads the file on Annulla.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GeoCalc
{
    /// <summary>
    /// Insert or edit one point: the fields of the point kind, Ok checks the numbers and fills
    /// Point, Annulla leaves it as it was.
    /// </summary>
    public abstract class GcPntBaseDlg : Form
    {
        /// <summary>
        /// Top of the next row in client pixels. AddField moves it down 28 per row, and AddButtons
        /// places the buttons and sets the form height from it, so AddButtons must run after the
        /// last AddField.
        /// </summary>
        private int m_nNextY = 15;
        protected Button m_btnOk;
        protected Button m_btnCancel;

        /// <summary>
        /// Holds the same object the constructor received, not a copy, because GcPunto is a class.
        /// Save writes into it, so after Ok the caller's point already holds the new values.
        /// </summary>
        public GcPunto Point { get; protected set; }

        protected GcPntBaseDlg(GcPunto cPoint, string csTitle)
        {
            Point = cPoint;
            Text = csTitle;
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// The label sits 3 pixels lower than its box so its text lines up. With five fields the
        /// rows start at 15, 43, 71, 99 and 127, and m_nNextY ends at 155.
        /// </summary>
        protected TextBox AddField(string csLabel, string csValue)
        {
            Label cLabel = new Label() { Text = csLabel, AutoSize = true, ForeColor = Color.DimGray, Location = new Point(12, m_nNextY + 3) };
            TextBox cText = new TextBox() { Text = csValue, Location = new Point(110, m_nNextY), Size = new Size(180, 20) };
            Controls.Add(cLabel);
            Controls.Add(cText);
            m_nNextY += 28;
            return cText;
        }

        /// <summary>
        /// The buttons go 8 pixels below the last row and the client height is m_nNextY + 45. With
        /// five fields that puts the buttons at y 163 and makes the height 200.
        /// </summary>
        protected void AddButtons()
        {
            m_btnOk = new Button() { Text = "Ok", Location = new Point(134, m_nNextY + 8), Size = new Size(75, 23) };
            // Ok has no DialogResult of its own, so when Save fails the dialog stays open with the
            // focus on the bad box. Only a successful Save sets OK and closes the form.
            m_btnOk.Click += delegate
            {
                if (!Save())
                    return;
                DialogResult = DialogResult.OK;
                Close();
            };
            // Annulla carries DialogResult.Cancel, so it closes the modal dialog without calling
            // Save, and Point keeps its old values.
            m_btnCancel = new Button() { Text = "Annulla", DialogResult = DialogResult.Cancel, Location = new Point(215, m_nNextY + 8), Size = new Size(75, 23) };
            Controls.Add(m_btnOk);
            Controls.Add(m_btnCancel);
            // Enter goes through Ok and therefore through validation; Esc goes through Annulla.
            AcceptButton = m_btnOk;
            CancelButton = m_btnCancel;
            ClientSize = new Size(305, m_nNextY + 45);
        }

        /// <summary>
        /// Returns true when GcCommon.IsNumeric accepts the box's text. Otherwise it shows
        /// csMessage as a warning, puts the focus on that box and returns false.
        /// </summary>
        protected static bool Check(TextBox cText, string csMessage)
        {
            if (GcCommon.IsNumeric(cText.Text))
                return true;
            MessageBox.Show(csMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            cText.Focus();
            return false;
        }

        /// <summary>
        /// Must check the boxes and copy them into Point; returning false keeps the dialog open.
        /// </summary>
        protected abstract bool Save();
    }

    /// <summary>A point in geographic coordinates (decimal degrees).</summary>
    public class GcPntLatLongModifyDlg : GcPntBaseDlg
    {
        TextBox m_txtNome, m_txtLat, m_txtLong, m_txtAlt, m_txtCodice;

        public GcPntLatLongModifyDlg(GcPunto cPoint) : base(cPoint, "GeoCalc - Punto")
        {
            // Rows appear on screen in the order of these calls, and AddButtons comes last because
            // it reads the final row position.
            m_txtNome = AddField("Nome", cPoint.Nome);
            m_txtLat = AddField("Latitudine", cPoint.Latitudine.ToString());
            m_txtLong = AddField("Longitudine", cPoint.Longitudine.ToString());
            m_txtAlt = AddField("Altitudine", cPoint.Altitudine.ToString());
            m_txtCodice = AddField("Commento", cPoint.Codice);
            AddButtons();
        }

        protected override bool Save()
        {
            // The || chain stops at the first bad box, so one warning is shown at a time. Nothing
            // is written to Point until all three numbers pass, so a rejected Ok leaves the point
            // as it was. Nome and Commento are free text and are not checked.
            if (!Check(m_txtLat, GcCustomResource.m_msgLatErr) || !Check(m_txtLong, GcCustomResource.m_msgLongErr) || !Check(m_txtAlt, GcCustomResource.m_msgAltErr))
                return false;
            Point.Nome = m_txtNome.Text;
            Point.Latitudine = GcCommon.ConvertToDouble(m_txtLat.Text);
            Point.Longitudine = GcCommon.ConvertToDouble(m_txtLong.Text);
            Point.Altitudine = GcCommon.ConvertToDouble(m_txtAlt.Text);
            Point.Codice = m_txtCodice.Text;
            return true;
        }
    }

    /// <summary>A point in plane coordinates (Est, Nord, Quota).</summary>
    public class GcPntModifyDlg : GcPntBaseDlg
    {
        TextBox m_txtNome, m_txtEst, m_txtNord, m_txtQuota, m_txtCodice;

        public GcPntModifyDlg(GcPunto cPoint) : base(cPoint, "GeoCalc - Punto")
        {
            m_txtNome = AddField("Nome", cPoint.Nome);
            m_txtEst = AddField("Est", cPoint.Est.ToString());
            m_txtNord = AddField("Nord", cPoint.Nord.ToString());
            m_txtQuota = AddField("Quota", cPoint.Quota.ToString());
            m_txtCodice = AddField("Commento", cPoint.Codice);
            AddButtons();
        }

        protected override bool Save()
        {
            // Uses the same check-then-copy order as the lat/long dialog; Quota is checked with
            // the altitude message.
            if (!Check(m_txtEst, GcCustomResource.m_msgCoordEErr) || !Check(m_txtNord, GcCustomResource.m_msgCoordNErr) || !Check(m_txtQuota, GcCustomResource.m_msgAltErr))
                return false;
            Point.Nome = m_txtNome.Text;
            Point.Est = GcCommon.ConvertToDouble(m_txtEst.Text);
            Point.Nord = GcCommon.ConvertToDouble(m_txtNord.Text);
            Point.Quota = GcCommon.ConvertToDouble(m_txtQuota.Text);
            Point.Codice = m_txtCodice.Text;
            return true;
        }
    }

    /// <summary>
    /// The known points that serve as Cassini origins: add, edit, delete. Ok keeps the list for
    /// the next start, Annulla reloads the kept one.
    /// </summary>
    public class GcGestPuntiNotiDlg : Form
    {
        private ListView m_lvPunti;
        private Button m_btnAdd, m_btnModify, m_btnDelete, m_btnOk, m_btnCancel;

        /// <summary>
        /// Add, edit and delete all change Program.PuntiNotiList and its objects directly, while
        /// the dialog is open.
        /// </summary>
        public GcGestPuntiNotiDlg()
        {
            Text = "GeoCalc - Gestione Origini";
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 300);
            m_lvPunti = new ListView() { View = View.Details, FullRowSelect = true, GridLines = true, HideSelection = false, MultiSelect = false, Location = new Point(12, 12), Size = new Size(350, 276) };
            m_lvPunti.Columns.Add("Nome", 120);
            m_lvPunti.Columns.Add("Latitudine", 110);
            m_lvPunti.Columns.Add("Longitudine", 110);
            m_btnAdd = new Button() { Text = "Aggiungi", Location = new Point(373, 12), Size = new Size(75, 23) };
            m_btnModify = new Button() { Text = "Modifica", Location = new Point(373, 41), Size = new Size(75, 23) };
            m_btnDelete = new Button() { Text = "Elimina", Location = new Point(373, 70), Size = new Size(75, 23) };
            m_btnOk = new Button() { Text = "Ok", Location = new Point(373, 236), Size = new Size(75, 23) };
            m_btnCancel = new Button() { Text = "Annulla", DialogResult = DialogResult.Cancel, Location = new Point(373, 265), Size = new Size(75, 23) };
            m_btnAdd.Click += m_btnAdd_Click;
            m_btnModify.Click += m_btnModify_Click;
            // Double-clicking a row does the same as Modifica, including doing nothing when no row
            // is selected.
            m_lvPunti.DoubleClick += m_btnModify_Click;
            m_btnDelete.Click += m_btnDelete_Click;
            m_btnOk.Click += m_btnOk_Click;
            // Rereads the file into Program.PuntiNotiList, which drops every add, edit and delete
            // made while the dialog was open. Esc reaches this handler as well, through
            // CancelButton.
            m_btnCancel.Click += delegate { GcRepositoryMng.LoadPuntiNoti(); };
            Controls.AddRange(new Control[] { m_lvPunti, m_btnAdd, m_btnModify, m_btnDelete, m_btnOk, m_btnCancel });
            CancelButton = m_btnCancel;
            FillList();
        }

        /// <summary>
        /// Rebuilds every row from the current list. Each item's Tag holds the GcPunto itself, and
        /// that is how Modifica and Elimina reach the object.
        /// </summary>
        private void FillList()
        {
            m_lvPunti.Items.Clear();
            foreach (GcPunto cPoint in Program.PuntiNotiList)
            {
                ListViewItem item = m_lvPunti.Items.Add(cPoint.Nome);
                item.Tag = cPoint;
                item.SubItems.Add(cPoint.Latitudine.ToString());
                item.SubItems.Add(cPoint.Longitudine.ToString());
            }
        }

        private void m_btnAdd_Click(object sender, EventArgs e)
        {
            // A new GcPunto is edited and joins the list only when the dialog was not cancelled.
            GcPntLatLongModifyDlg dlg = new GcPntLatLongModifyDlg(new GcPunto());
            if (dlg.ShowDialog(this) == DialogResult.Cancel)
                return;
            Program.PuntiNotiList.Add(dlg.Point);
            FillList();
        }

        private void m_btnModify_Click(object sender, EventArgs e)
        {
            if (m_lvPunti.SelectedItems.Count == 0)
                return;
            // The point is edited in place through the Tag, so the list itself does not change;
            // only the displayed values need a refresh.
            GcPntLatLongModifyDlg dlg = new GcPntLatLongModifyDlg(m_lvPunti.SelectedItems[0].Tag as GcPunto);
            if (dlg.ShowDialog(this) == DialogResult.Cancel)
                return;
            FillList();
        }

        private void m_btnDelete_Click(object sender, EventArgs e)
        {
            if (m_lvPunti.SelectedItems.Count == 0)
                return;
            if (MessageBox.Show("Sicuro di eliminare l'origine selezionata?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            // GcPunto does not override Equals, so Remove takes out the entry that is the same
            // object as the Tag.
            Program.PuntiNotiList.Remove(m_lvPunti.SelectedItems[0].Tag as GcPunto);
            FillList();
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // If writing the file fails, the dialog stays open and the list keeps its edits.
            if (!GcRepositoryMng.SavePuntiNoti())
                return;
            // A new list object, so that the combos bound to the old one pick up the changes.
            Program.PuntiNotiList = new List<GcPunto>(Program.PuntiNotiList);
            // Reached only after the file was written and the list was replaced.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
