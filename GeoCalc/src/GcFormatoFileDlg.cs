// GcFormatoFileDlg.cs

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GeoCalc
{
    /// <summary>
    /// Summary description for GcFormatoFileDlg.
    /// </summary>
    public class GcFormatoFileDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Separate Settings instance that holds a snapshot of the twelve format values. Load
        /// refills it, and Cancel copies it back into Properties.Settings.Default, so format types
        /// edited while the dialog was open are restored in memory.
        /// </summary>
        Properties.Settings m_cSettingsTemp = new Properties.Settings();
        
        // Variabili locali
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Button m_btnRemove;
        private Button m_btnAdd;
        private Label label2;
        private ListView m_lvColumns;
        private ComboBox m_cmbColumnType;
        private ComboBox m_cmbExtension;
        private Label label1;
        private ComboBox m_cmbSeparator;
        private Label label5;
        private Button m_btnOk;
        private Button m_btnCancel;
        private GroupBox groupBox3;
        private RadioButton m_rbOutputGeo;
        private RadioButton m_rbOutput;
        private RadioButton m_rbInputGeo;
        private RadioButton m_rbInput;
        private GroupBox groupBox4;
        
        /// <summary>
        /// Selected format type, matching the radio buttons: 0 = input, 1 = input with geographic
        /// coordinates, 2 = output, 3 = output with geographic coordinates. It chooses which set of
        /// settings GetInfo's values are written to, and which column types FillComboColumns
        /// offers.
        /// </summary>
        private int m_nTipologySel;

        /// <summary>
        ///===============================================================================
        /// Summary:  Costruttore di default
        /// Name:     GcFormatoFileDlg
        /// Inputs:   void
        /// Returns:  void
        /// Effects:  Chiama l'InitializeComponent 
        ///===============================================================================
        /// </summary>
        public GcFormatoFileDlg()
        {
            // The designer leaves every radio button unchecked, so no format is shown until one is
            // checked.
            InitializeComponent();
            // Checking this raises m_rbInput_CheckedChanged with Checked true. That handler sets
            // m_nTipologySel to 0 and fills the separator, extension and columns from the stored
            // input format. Here all four buttons stay enabled, so the user can switch types.
            m_rbInput.Checked = true;
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Costruttore 
        /// Name:     GcFormatoFileDlg
        /// Inputs:   int nIndex
        /// Returns:  void
        /// Effects:  Chiama l'InitializeComponent 
        ///===============================================================================
        /// </summary>
        public GcFormatoFileDlg(int nIndex)
        {
            InitializeComponent();

            // This is set before any radio button is checked. The CheckedChanged handler raised
            // below then sees the same index and loads that type's stored format.
            m_nTipologySel = nIndex;
            // With all four buttons disabled, the type passed by the caller cannot be changed. The
            // dialog then edits only that one format.
            m_rbInput.Enabled = false;
            m_rbInputGeo.Enabled = false;
            m_rbOutput.Enabled = false;
            m_rbOutputGeo.Enabled = false;
            
            // Indexes 0 and 1 are input formats, so OK is labelled for opening a file. Indexes 2
            // and 3 relabel it for saving. Any other value checks no button and loads no format.
            if(nIndex == 0)
            {
                m_rbInput.Checked = true;
                m_btnOk.Text = "Apri File";
                return;
            }
            if (nIndex == 1)
            {
                m_rbInputGeo.Checked = true;
                m_btnOk.Text = "Apri File";
                return;
            }
            if (nIndex == 2)
            {
                m_rbOutput.Checked = true;
                m_btnOk.Text = "Salva File";
                return;
            }
            if (nIndex == 3)
            {
                m_rbOutputGeo.Checked = true;
                m_btnOk.Text = "Salva File";
                return;
            }
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Evento di scatto quando si clicca sul bottone di add colonna
        /// Name:     m_btnAdd_Click
        /// Inputs:   object sender, EventArgs e
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void m_btnAdd_Click(object sender, EventArgs e)
        {
            // DropDownList style means the text can only come from the list. A null selection
            // means no type has been picked yet, so nothing is added.
            if(m_cmbColumnType.SelectedItem == null)
                return;

            string csItem = m_cmbColumnType.Text;
            // Each click appends a header at the end of the list view. The same type can be added
            // more than once, and GetInfo later joins the header texts in this order.
            ColumnHeader oColumns = m_lvColumns.Columns.Add(csItem);
            oColumns.Tag = csItem;
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Evento di scatto quando si clicca sul bottone di remove colonna
        /// Name:     m_btnRemove_Click
        /// Inputs:   object sender, EventArgs e
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void m_btnRemove_Click(object sender, EventArgs e)
        {
            // Remove always drops the last header, whatever is selected. It does nothing when the
            // list is already empty.
            if (m_lvColumns.Columns.Count == 0)
                return;

            ColumnHeader oColumns = m_lvColumns.Columns[m_lvColumns.Columns.Count - 1];
            m_lvColumns.Columns.Remove(oColumns);
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Evento di scatto quando si apre la dialog
        /// Name:     GcFormatoFileDlg_Load
        /// Inputs:   object sender, EventArgs e
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void GcFormatoFileDlg_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, whose CheckedChanged handler only read the
            // settings. The snapshot therefore still holds the values from before any edit in this
            // dialog.
            m_cSettingsTemp = new Properties.Settings();
            m_cSettingsTemp.g_csFormatoInputColonne = Properties.Settings.Default.g_csFormatoInputColonne;
            m_cSettingsTemp.g_csFormatoInputExt = Properties.Settings.Default.g_csFormatoInputExt;
            m_cSettingsTemp.g_csFormatoInputSep = Properties.Settings.Default.g_csFormatoInputSep;
            m_cSettingsTemp.g_csFormatoInputGeoColonne = Properties.Settings.Default.g_csFormatoInputGeoColonne;
            m_cSettingsTemp.g_csFormatoInputGeoExt = Properties.Settings.Default.g_csFormatoInputGeoExt;
            m_cSettingsTemp.g_csFormatoInputGeoSep = Properties.Settings.Default.g_csFormatoInputGeoSep;

            // The four output values are copied the same way as the four input values above, so
            // all twelve fields have a backup.
            m_cSettingsTemp.g_csFormatoOutputColonne = Properties.Settings.Default.g_csFormatoOutputColonne;
            m_cSettingsTemp.g_csFormatoOutputExt = Properties.Settings.Default.g_csFormatoOutputExt;
            m_cSettingsTemp.g_csFormatoOutputSep = Properties.Settings.Default.g_csFormatoOutputSep;
            m_cSettingsTemp.g_csFormatoOutputGeoColonne = Properties.Settings.Default.g_csFormatoOutputGeoColonne;
            m_cSettingsTemp.g_csFormatoOutputGeoExt = Properties.Settings.Default.g_csFormatoOutputGeoExt;
            m_cSettingsTemp.g_csFormatoOutputGeoSep = Properties.Settings.Default.g_csFormatoOutputGeoSep;
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Riempie la combo dei tipi di colonna
        /// Name:     FillComboColumns
        /// Inputs:   void
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void FillComboColumns()
        {
            // The list is rebuilt on every format load, so it only offers the columns that suit
            // the current m_nTipologySel.
            m_cmbColumnType.Items.Clear();
            m_cmbColumnType.Items.Add("Nome");
            // Plain formats (0 and 2) use projected coordinates, so they get Est and Nord.
            // Geographic formats (1 and 3) get latitude and longitude, both decimal and
            // sexagesimal. Nome comes first and Quota, Commento and Altro come last for every
            // type.
            if (m_nTipologySel == 0 || m_nTipologySel == 2)
            {
                m_cmbColumnType.Items.Add("Est");
                m_cmbColumnType.Items.Add("Nord");
            }
            else
            {
                m_cmbColumnType.Items.Add("Latitudine");
                m_cmbColumnType.Items.Add("Longitudine");
                m_cmbColumnType.Items.Add("Latitudine (Sessadecimali)");
                m_cmbColumnType.Items.Add("Longitudine (Sessadecimali)");
            }
            m_cmbColumnType.Items.Add("Quota");
            m_cmbColumnType.Items.Add("Commento");
            m_cmbColumnType.Items.Add("Altro");
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Riempie i campi del form con il formato indicato
        /// Name:     FillData
        /// Inputs:   string csSeparator, string csExtensionFile, string[] cColumnsList
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void FillData(string csSeparator, string csExtensionFile, string[] cColumnsList)
        {
            //Pulisco la combo di colonne
            FillComboColumns();

            //Controllo che il Separatore sia composto di max 1 carattere
            if (csSeparator.Length > 1)
            {
                // A stored separator longer than one character falls back to a single space, the
                // same rule GetInfo applies. For example, ";;" becomes " ".
                csSeparator = " ";
            }
            // Separators not in the designer list are appended, so the index search below always
            // finds a match.
            if (!m_cmbSeparator.Items.Contains(csSeparator))
            {
                m_cmbSeparator.Items.Add(csSeparator);
            }
            // The loop selects the entry whose text equals the separator. For example, ";" matches
            // index 3 of the designer list, which starts " ", ",", ".", ";".
            for (int i = 0; i < m_cmbSeparator.Items.Count; i++)
            {
                if (m_cmbSeparator.Items[i].ToString() == csSeparator)
                {
                    m_cmbSeparator.SelectedIndex = i;
                    break;
                }
            }

            //Controllo l'estensione del File
            if (!m_cmbExtension.Items.Contains(csExtensionFile))
            {
                // The extension combo is editable, so an unknown stored extension is added to the
                // list and then shown as its text.
                m_cmbExtension.Items.Add(csExtensionFile);
            }
            m_cmbExtension.Text = csExtensionFile;

            //Pulisco la lista dei colonne e le riempio con quelle pervenute da registro
            m_lvColumns.Columns.Clear();
            // Headers are rebuilt from the split list in stored order, with the same text and tag
            // that m_btnAdd_Click gives them. An empty stored string splits to one empty name,
            // which gives one header with no text.
            foreach (string csColumn in cColumnsList)
            {
                ColumnHeader oColumns = m_lvColumns.Columns.Add(csColumn);
                oColumns.Tag = csColumn;
            }
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Evento di scatto al cambio del Radio Button
        /// Name:     m_rbInput_CheckedChanged
        /// Inputs:   object sender, EventArgs e
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void m_rbInput_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the first branch, this handler also runs when the button is cleared. Both
            // events can fire during a single switch.
            string csExtensionFile, csSeparator, csColumns;
            bool bOk;

            //Parto dal nuovo e controllo il vecchio
            if (m_rbInput.Checked == false && m_nTipologySel == 0)
            {
                // The first branch runs when input was the active type and its button is being
                // cleared. It checks the edited fields before the next type's values replace them.
                // This depends on the cleared button's event running while m_nTipologySel still
                // holds 0.
                bOk = GetInfo(out csExtensionFile, out csSeparator, out csColumns);
                if (!bOk)
                {
                    // When the fields are invalid, GetInfo has already shown a message.
                    // Re-checking this button returns the selection to the input type.
                    m_rbInput.Checked = true;
                    return;
                }
                // Values are written to Properties.Settings.Default in memory only. The OK
                // button's Save writes them to disk, and Cancel puts back the values snapshotted
                // at Load.
                Properties.Settings.Default.g_csFormatoInputSep = csSeparator;
                Properties.Settings.Default.g_csFormatoInputExt = csExtensionFile;
                Properties.Settings.Default.g_csFormatoInputColonne = csColumns;
            }
            else if (m_rbInput.Checked == true)
            {
                // The branch runs when the button has just been checked. It makes input the active
                // type first, so the next switch saves to the right settings, then loads that
                // type's stored format.
                m_nTipologySel = 0;
                csSeparator = Properties.Settings.Default.g_csFormatoInputSep;
                csExtensionFile = Properties.Settings.Default.g_csFormatoInputExt;
                csColumns = Properties.Settings.Default.g_csFormatoInputColonne; 
                // Columns are stored as one comma-joined string, the format GetInfo builds. For
                // example, "Nome,Est,Nord" becomes three headers.
                string[] cColumnsList = csColumns.Split(',');
                FillData(csSeparator, csExtensionFile, cColumnsList);
            }
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Evento di scatto al cambio del Radio Button
        /// Name:     m_rbInputGeo_CheckedChanged
        /// Inputs:   object sender, EventArgs e
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void m_rbInputGeo_CheckedChanged(object sender, EventArgs e)
        {
            string csExtensionFile, csSeparator, csColumns;
            bool bOk;

            //Parto dal nuovo e controllo il vecchio
            if (m_rbInputGeo.Checked == false && m_nTipologySel == 1)
            {
                // Same pattern for the geographic input type (index 1): the type's fields are
                // validated and kept while its button is cleared.
                bOk = GetInfo(out csExtensionFile, out csSeparator, out csColumns);
                if (!bOk)
                {
                    m_rbInputGeo.Checked = true;
                    return;
                }
                Properties.Settings.Default.g_csFormatoInputGeoSep = csSeparator;
                Properties.Settings.Default.g_csFormatoInputGeoExt = csExtensionFile;
                Properties.Settings.Default.g_csFormatoInputGeoColonne = csColumns;
            }
            else if(m_rbInputGeo.Checked == true)
            {
                // Index 1 makes FillComboColumns offer latitude and longitude instead of Est and
                // Nord.
                m_nTipologySel = 1;
                csSeparator = Properties.Settings.Default.g_csFormatoInputGeoSep;
                csExtensionFile = Properties.Settings.Default.g_csFormatoInputGeoExt;
                csColumns = Properties.Settings.Default.g_csFormatoInputGeoColonne;
                string[] cColumnsList = csColumns.Split(',');
                FillData(csSeparator, csExtensionFile, cColumnsList);
            }
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Evento di scatto al cambio del Radio Button
        /// Name:     m_rbOutput_CheckedChanged
        /// Inputs:   object sender, EventArgs e
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void m_rbOutput_CheckedChanged(object sender, EventArgs e)
        {
            string csExtensionFile, csSeparator, csColumns;
            bool bOk;

            //Parto dal nuovo e controllo il vecchio
            if (m_rbOutput.Checked == false && m_nTipologySel == 2)
            {
                // Output type (index 2): the fields are checked and stored in the output settings
                // when it is deselected, and restored from them when selected.
                bOk = GetInfo(out csExtensionFile, out csSeparator, out csColumns);
                if (!bOk)
                {
                    m_rbOutput.Checked = true;
                    return;
                }
                Properties.Settings.Default.g_csFormatoOutputSep = csSeparator;
                Properties.Settings.Default.g_csFormatoOutputExt = csExtensionFile;
                Properties.Settings.Default.g_csFormatoOutputColonne = csColumns;
            }
            else if (m_rbOutput.Checked == true)
            {
                m_nTipologySel = 2;
                csSeparator = Properties.Settings.Default.g_csFormatoOutputSep;
                csExtensionFile = Properties.Settings.Default.g_csFormatoOutputExt;
                csColumns = Properties.Settings.Default.g_csFormatoOutputColonne; 
                string[] cColumnsList = csColumns.Split(',');
                FillData(csSeparator, csExtensionFile, cColumnsList);
            }
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Evento di scatto al cambio del Radio Button
        /// Name:     m_rbOutputGeo_CheckedChanged
        /// Inputs:   object sender, EventArgs e
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void m_rbOutputGeo_CheckedChanged(object sender, EventArgs e)
        {
            string csExtensionFile, csSeparator, csColumns;
            bool bOk;
            //Parto dal nuovo e controllo il vecchio
            if (m_rbOutputGeo.Checked == false && m_nTipologySel == 3)
            {
                // Geographic output type (index 3): same save-on-leave and load-on-enter sequence
                // as the other three handlers.
                bOk = GetInfo(out csExtensionFile, out csSeparator, out csColumns);
                if (!bOk)
                {
                    m_rbOutputGeo.Checked = true;
                    return;
                }
                Properties.Settings.Default.g_csFormatoOutputGeoSep = csSeparator;
                Properties.Settings.Default.g_csFormatoOutputGeoExt = csExtensionFile;
                Properties.Settings.Default.g_csFormatoOutputGeoColonne = csColumns;
            }
            else if (m_rbOutputGeo.Checked == true)
            {
                m_nTipologySel = 3;
                csSeparator = Properties.Settings.Default.g_csFormatoOutputGeoSep;
                csExtensionFile = Properties.Settings.Default.g_csFormatoOutputGeoExt;
                csColumns = Properties.Settings.Default.g_csFormatoOutputGeoColonne; 
                string[] cColumnsList = csColumns.Split(',');
                FillData(csSeparator, csExtensionFile, cColumnsList);
            }
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Bottone di conferma
        /// Name:     m_btnOk_Click
        /// Inputs:   object sender, EventArgs e
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // A failed validation leaves the dialog open with the current fields unchanged, so the
            // user can correct them.
            string csExtensionFile, csSeparator, csColumns;
            //Ricavo le informazioni
            bool bOk = GetInfo(out csExtensionFile, out csSeparator, out csColumns);
            if (!bOk)
                return;

            //Aggiorno il registro con i valori residenti sul form
            if (m_nTipologySel == 0)
            {
                // Only the active type's three values come from the form here. Any other type that
                // was edited earlier in this dialog was already written to Default when its button
                // was cleared.
                Properties.Settings.Default.g_csFormatoInputSep = csSeparator;
                Properties.Settings.Default.g_csFormatoInputExt = csExtensionFile;
                Properties.Settings.Default.g_csFormatoInputColonne = csColumns;
            }
            else if(m_nTipologySel == 1)
            {
                Properties.Settings.Default.g_csFormatoInputGeoSep = csSeparator;
                Properties.Settings.Default.g_csFormatoInputGeoExt = csExtensionFile;
                Properties.Settings.Default.g_csFormatoInputGeoColonne = csColumns;
            }
            else if (m_nTipologySel == 2)
            {
                Properties.Settings.Default.g_csFormatoOutputSep = csSeparator;
                Properties.Settings.Default.g_csFormatoOutputExt = csExtensionFile;
                Properties.Settings.Default.g_csFormatoOutputColonne = csColumns;
            }
            else if (m_nTipologySel == 3)
            {
                Properties.Settings.Default.g_csFormatoOutputGeoSep = csSeparator;
                Properties.Settings.Default.g_csFormatoOutputGeoExt = csExtensionFile;
                Properties.Settings.Default.g_csFormatoOutputGeoColonne = csColumns;
            }
            
            //Salvo l'aggiornamento effettuato
            Properties.Settings.Default.Save();

            // OK has no DialogResult in the designer, so the result is set here. Close is only
            // reached after a successful Save.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Preleva i dati residenti sul form
        /// Name:     GetInfo
        /// Inputs:   out string csEstensione, out string csSeparator, out string csColumns
        /// Returns:  bool
        /// Effects:  Visualizza messaggi in caso si verifichino situazioni anomale
        ///===============================================================================
        /// </summary>
        private bool GetInfo(out string csEstensione, out string csSeparator, out string csColumns)
        {
            // Every out parameter is assigned before any return, as C# requires. On failure
            // csColumns is left as "".
            csColumns = "";
            csEstensione = m_cmbExtension.Text;
            csSeparator = m_cmbSeparator.Text;
            
            // The checks run in order: extension present, extension starts with '.', separator
            // present. The first failure shows its message and returns false, so only one message
            // appears per attempt.
            if (string.IsNullOrEmpty(csEstensione))
            {
                MessageBox.Show("Attenzione il campo Estensione File è obbligatorio.");
                return false;
            }
            // This is safe to index because the empty case returned above. For example, "txt" is
            // rejected and ".txt" passes.
            if (csEstensione[0] != '.')
            {
                MessageBox.Show("Attenzione contenuto del campo 'Estensione File' errato.");
                return false;
            }
            if (string.IsNullOrEmpty(csSeparator))
            {
                MessageBox.Show("Attenzione il campo Deliminazione è obbligatorio.");
                return false;
            }
            if (csSeparator.Length > 1)
            {
                // A typed separator longer than one character is stored as a single space. For
                // example, " ;" (two characters) is returned as " ".
                csSeparator = " ";
            }

            //Compongo in una stringa separata da virgola i nomi delle colonne
            for (int i = 0; i < m_lvColumns.Columns.Count; i++)
            {
                ColumnHeader oColumns = m_lvColumns.Columns[i];
                // The headers are joined with commas and no trailing comma. For example, Nome,
                // Est, Quota gives "Nome,Est,Quota", which the CheckedChanged handlers split back
                // on ','.
                if (i != m_lvColumns.Columns.Count - 1)
                {
                    csColumns += oColumns.Text + ",";
                }
                else
                {
                    csColumns += oColumns.Text;
                }
            }
            // The empty-list check comes after the loop. With no headers the loop adds nothing, so
            // the result is false with csColumns still "".
            if (m_lvColumns.Columns.Count == 0)
            {
                MessageBox.Show("Attenzione nessuna colonna inserita.");
                return false;
            }

            return true;
        }

        /// <summary>
        ///===============================================================================
        /// Summary:  Evento di scatto quando si clicca su annulla
        /// Name:     m_btnCancel_Click
        /// Inputs:   object sender, EventArgs e
        /// Returns:  void
        /// Effects:  
        ///===============================================================================
        /// </summary>
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            // The Cancel button is also the form's CancelButton, so Esc runs this handler too. It
            // copies the Load snapshot back for all four types but does not call Save, so only
            // in-memory values are reverted.
            Properties.Settings.Default.g_csFormatoInputColonne = m_cSettingsTemp.g_csFormatoInputColonne;
            Properties.Settings.Default.g_csFormatoInputExt = m_cSettingsTemp.g_csFormatoInputExt;
            Properties.Settings.Default.g_csFormatoInputSep = m_cSettingsTemp.g_csFormatoInputSep;
            Properties.Settings.Default.g_csFormatoInputGeoColonne = m_cSettingsTemp.g_csFormatoInputGeoColonne;
            Properties.Settings.Default.g_csFormatoInputGeoExt = m_cSettingsTemp.g_csFormatoInputGeoExt;
            Properties.Settings.Default.g_csFormatoInputGeoSep = m_cSettingsTemp.g_csFormatoInputGeoSep;

            // The output and geographic output values are restored just like the input ones, so a
            // switch between types in this dialog leaves no change behind.
            Properties.Settings.Default.g_csFormatoOutputColonne = m_cSettingsTemp.g_csFormatoOutputColonne;
            Properties.Settings.Default.g_csFormatoOutputExt = m_cSettingsTemp.g_csFormatoOutputExt;
            Properties.Settings.Default.g_csFormatoOutputSep = m_cSettingsTemp.g_csFormatoOutputSep;
            Properties.Settings.Default.g_csFormatoOutputGeoColonne = m_cSettingsTemp.g_csFormatoOutputGeoColonne;
            Properties.Settings.Default.g_csFormatoOutputGeoExt = m_cSettingsTemp.g_csFormatoOutputGeoExt;
            Properties.Settings.Default.g_csFormatoOutputGeoSep = m_cSettingsTemp.g_csFormatoOutputGeoSep;
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the contents of the form.</summary>
        /// <param name="disposing">True if the control is being disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit Dispose call, not during
            // finalization. It may be null if the designer created no components.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form releases its own controls and window handle after the components
            // container has been disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GcFormatoFileDlg));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_btnRemove = new System.Windows.Forms.Button();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_lvColumns = new System.Windows.Forms.ListView();
            this.m_cmbColumnType = new System.Windows.Forms.ComboBox();
            this.m_cmbExtension = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbSeparator = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_rbOutputGeo = new System.Windows.Forms.RadioButton();
            this.m_rbOutput = new System.Windows.Forms.RadioButton();
            this.m_rbInputGeo = new System.Windows.Forms.RadioButton();
            this.m_rbInput = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label m_lblTitolo;
            m_lblTitolo = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblTitolo
            // 
            m_lblTitolo.AutoSize = true;
            m_lblTitolo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F);
            m_lblTitolo.ForeColor = System.Drawing.Color.DimGray;
            m_lblTitolo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblTitolo.Location = new System.Drawing.Point(12, 9);
            m_lblTitolo.Name = "m_lblTitolo";
            m_lblTitolo.Size = new System.Drawing.Size(103, 20);
            m_lblTitolo.TabIndex = 263;
            m_lblTitolo.Text = "Formato File";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_btnRemove);
            this.groupBox1.Controls.Add(this.m_btnAdd);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_lvColumns);
            this.groupBox1.Controls.Add(this.m_cmbColumnType);
            this.groupBox1.Location = new System.Drawing.Point(9, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(413, 132);
            this.groupBox1.TabIndex = 270;
            this.groupBox1.TabStop = false;
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("m_btnRemove.Image")));
            this.m_btnRemove.Location = new System.Drawing.Point(290, 16);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(21, 21);
            this.m_btnRemove.TabIndex = 260;
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("m_btnAdd.Image")));
            this.m_btnAdd.Location = new System.Drawing.Point(263, 16);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(21, 21);
            this.m_btnAdd.TabIndex = 259;
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(6, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 257;
            this.label2.Text = "Nuova Colonna:";
            // 
            // m_lvColumns
            // 
            this.m_lvColumns.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.m_lvColumns.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_lvColumns.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.m_lvColumns.FullRowSelect = true;
            this.m_lvColumns.GridLines = true;
            this.m_lvColumns.HideSelection = false;
            this.m_lvColumns.Location = new System.Drawing.Point(7, 45);
            this.m_lvColumns.MultiSelect = false;
            this.m_lvColumns.Name = "m_lvColumns";
            this.m_lvColumns.Size = new System.Drawing.Size(399, 77);
            this.m_lvColumns.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvColumns.TabIndex = 249;
            this.m_lvColumns.UseCompatibleStateImageBehavior = false;
            this.m_lvColumns.View = System.Windows.Forms.View.Details;
            // 
            // m_cmbColumnType
            // 
            this.m_cmbColumnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbColumnType.FormattingEnabled = true;
            this.m_cmbColumnType.Items.AddRange(new object[] {
            "Nome",
            "Est",
            "Nord",
            "Latitudine",
            "Longitudine",
            "Latitudine (Sessadecimali)",
            "Longitudine (Sessadecimali)",
            "Quota",
            "Commento",
            "Altro"});
            this.m_cmbColumnType.Location = new System.Drawing.Point(96, 16);
            this.m_cmbColumnType.MaxLength = 1;
            this.m_cmbColumnType.Name = "m_cmbColumnType";
            this.m_cmbColumnType.Size = new System.Drawing.Size(161, 21);
            this.m_cmbColumnType.TabIndex = 256;
            // 
            // m_cmbExtension
            // 
            this.m_cmbExtension.FormattingEnabled = true;
            this.m_cmbExtension.Items.AddRange(new object[] {
            ".txt",
            ".dat",
            ".xyz"});
            this.m_cmbExtension.Location = new System.Drawing.Point(105, 18);
            this.m_cmbExtension.MaxLength = 5;
            this.m_cmbExtension.Name = "m_cmbExtension";
            this.m_cmbExtension.Size = new System.Drawing.Size(118, 21);
            this.m_cmbExtension.TabIndex = 269;
            this.m_cmbExtension.Text = ".txt";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(15, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 268;
            this.label1.Text = "Estensione File:";
            // 
            // m_cmbSeparator
            // 
            this.m_cmbSeparator.FormattingEnabled = true;
            this.m_cmbSeparator.Items.AddRange(new object[] {
            " ",
            ",",
            ".",
            ";",
            "|",
            "!",
            ":",
            "-",
            "_",
            "#",
            "@",
            "/",
            "\\",
            "&",
            "%",
            "$",
            "€",
            "£"});
            this.m_cmbSeparator.Location = new System.Drawing.Point(376, 18);
            this.m_cmbSeparator.MaxLength = 1;
            this.m_cmbSeparator.Name = "m_cmbSeparator";
            this.m_cmbSeparator.Size = new System.Drawing.Size(46, 21);
            this.m_cmbSeparator.TabIndex = 267;
            this.m_cmbSeparator.Text = " ;";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(296, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 266;
            this.label5.Text = "Delimitato da:";
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOk.Location = new System.Drawing.Point(287, 325);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 265;
            this.m_btnOk.Text = "Ok";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(368, 325);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 264;
            this.m_btnCancel.Text = "Annulla";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_rbOutputGeo);
            this.groupBox3.Controls.Add(this.m_rbOutput);
            this.groupBox3.Controls.Add(this.m_rbInputGeo);
            this.groupBox3.Controls.Add(this.m_rbInput);
            this.groupBox3.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.groupBox3.Location = new System.Drawing.Point(12, 44);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(431, 77);
            this.groupBox3.TabIndex = 272;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Seleziona Tipologia Formato";
            // 
            // m_rbOutputGeo
            // 
            this.m_rbOutputGeo.AutoSize = true;
            this.m_rbOutputGeo.ForeColor = System.Drawing.Color.DimGray;
            this.m_rbOutputGeo.Location = new System.Drawing.Point(147, 48);
            this.m_rbOutputGeo.Name = "m_rbOutputGeo";
            this.m_rbOutputGeo.Size = new System.Drawing.Size(212, 17);
            this.m_rbOutputGeo.TabIndex = 3;
            this.m_rbOutputGeo.Text = "Formato File Output Coord. Geografiche";
            this.m_rbOutputGeo.UseVisualStyleBackColor = true;
            this.m_rbOutputGeo.CheckedChanged += new System.EventHandler(this.m_rbOutputGeo_CheckedChanged);
            // 
            // m_rbOutput
            // 
            this.m_rbOutput.AutoSize = true;
            this.m_rbOutput.ForeColor = System.Drawing.Color.DimGray;
            this.m_rbOutput.Location = new System.Drawing.Point(18, 48);
            this.m_rbOutput.Name = "m_rbOutput";
            this.m_rbOutput.Size = new System.Drawing.Size(117, 17);
            this.m_rbOutput.TabIndex = 2;
            this.m_rbOutput.Text = "Formato File Output";
            this.m_rbOutput.UseVisualStyleBackColor = true;
            this.m_rbOutput.CheckedChanged += new System.EventHandler(this.m_rbOutput_CheckedChanged);
            // 
            // m_rbInputGeo
            // 
            this.m_rbInputGeo.AutoSize = true;
            this.m_rbInputGeo.ForeColor = System.Drawing.Color.DimGray;
            this.m_rbInputGeo.Location = new System.Drawing.Point(147, 25);
            this.m_rbInputGeo.Name = "m_rbInputGeo";
            this.m_rbInputGeo.Size = new System.Drawing.Size(204, 17);
            this.m_rbInputGeo.TabIndex = 1;
            this.m_rbInputGeo.Text = "Formato File Input Coord. Geografiche";
            this.m_rbInputGeo.UseVisualStyleBackColor = true;
            this.m_rbInputGeo.CheckedChanged += new System.EventHandler(this.m_rbInputGeo_CheckedChanged);
            // 
            // m_rbInput
            // 
            this.m_rbInput.AutoSize = true;
            this.m_rbInput.ForeColor = System.Drawing.Color.DimGray;
            this.m_rbInput.Location = new System.Drawing.Point(18, 25);
            this.m_rbInput.Name = "m_rbInput";
            this.m_rbInput.Size = new System.Drawing.Size(109, 17);
            this.m_rbInput.TabIndex = 0;
            this.m_rbInput.Text = "Formato File Input";
            this.m_rbInput.UseVisualStyleBackColor = true;
            this.m_rbInput.CheckedChanged += new System.EventHandler(this.m_rbInput_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.m_cmbExtension);
            this.groupBox4.Controls.Add(this.groupBox1);
            this.groupBox4.Controls.Add(this.m_cmbSeparator);
            this.groupBox4.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.groupBox4.Location = new System.Drawing.Point(12, 129);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(431, 182);
            this.groupBox4.TabIndex = 273;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Formato File";
            // 
            // GcFormatoFileDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(458, 360);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(m_lblTitolo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GcFormatoFileDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GeoCalc - Formato File";
            this.Load += new System.EventHandler(this.GcFormatoFileDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
