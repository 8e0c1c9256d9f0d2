/*
 * A WPF dialog that edits an AnRiga0 record. The constructor fills its fields from the record and
 * brings the date to the length the current PregeoSelect value and the archive file call for. Two
 * province combos drive the municipality list: changing a province can save its code to the
 * PregeoProvincia setting, and LoadComuni then reloads the municipalities from that setting.
 * Picking a municipality copies its code into the code text box, and that box is what OK reads. OK
 * checks the fields in a fixed order, pads Foglio and writes everything back with SetRiga0; Cancel
 * leaves the record untouched.
 */
using static Norrimex.Enums.TipoCategoria;
using System.Windows.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnRiga0Dlg.xaml
    /// </summary>
    public partial class AnRiga0Dlg : Window
    {

        #region Members

        /// <summary>
        /// Views over the shared Program lists, each bound to one combo; m_cmbProv and m_cmbProv2
        /// get separate views of the same province list so their selections stay independent.
        /// </summary>
        CollectionView           m_cProfessioni;
        CollectionView           m_cProvince;
        CollectionView           m_cProvince2;
        /// <summary>
        /// Municipalities of the province saved in settings; null until GetComuni first succeeds,
        /// which IsComuneLoad treats as "not loaded".
        /// </summary>
        List<AnData>             m_cComuni;
        /// <summary>
        /// The caller's record; it is written only by SetRiga0 in the OK handler.
        /// </summary>
        AnRiga0                  m_cRiga0;
        /// <summary>
        /// Lets m_cmbProv_SelectionChanged skip its first non-null selection, so the constructor's
        /// preselection does not save or reload anything.
        /// </summary>
        bool                     bIsFirst = true;

        #endregion Members

        #region Constructors

        ////////////////////////////////////////////////////////////////////////
        //                               CONSTRUCTOR
        ////////////////////////////////////////////////////////////////////////
        public AnRiga0Dlg(ref AnRiga0 cRiga0)
        {
            InitializeComponent();
            m_cRiga0 = cRiga0;

            //Data:
            string str = cRiga0.Anno;

            // The archive file's existence, together with PregeoSelect, decides the date format;
            // the OK handler and the picker handler repeat the same test, so all three must stay
            // in step.
            string dbpath = AnPregeoMng.PathPregeo + @"\ARCH\arch2.db";
            var scelta = Properties.Settings.Default.PregeoSelect;
            if ((scelta == 3 || scelta == 1 || scelta == 2) && File.Exists(dbpath))//Pregeo 12
            {
                // Example: stored "040818" becomes "0408" + "20" + "18" = "04082018".
                if (str.Length == 6)//04/08/18 -> 040818 -> 04082018
                {
                    //04/08/2018 <- 04/08/18
                    str = str.Substring(0, 4) + "20" + str.Substring(4, 2);
                }
                else if (String.IsNullOrEmpty(str))
                {
                    // An empty date defaults to today in eight digits.
                    str = DateTime.Now.ToString("ddMMyyyy");
                }
            }
            else
            {
                // Same widening as the other branch, except for selection 1, whose OK check
                // expects six digits, as the date picker writes them.
                if (str.Length == 6 && scelta != 1)//04/08/18 -> 040818 -> 04082018
                {
                    //04/08/2018 <- 04/08/18
                    str = str.Substring(0, 4) + "20" + str.Substring(4, 2);
                }
                if (String.IsNullOrEmpty(str))
                {
                    // Today's date is six digits for selection 1 and eight otherwise, matching the
                    // lengths the OK handler accepts on this path.
                    str = DateTime.Now.ToString(scelta == 1 ? "ddMMyy" : "ddMMyyyy");
                }
            }
            m_txtData.Text = str;

            //Protocollo:
            m_txtProtocollo.Text = cRiga0.Protocollo;

            //Tecnico:
            m_txtTecnico.Text = cRiga0.Tecnico;

            //Comune
            m_txtCodeCom.Text = cRiga0.CodeComune;

            // Foglio is shown as stored; zero padding happens only on OK.
            m_txtFoglio.Text = cRiga0.Foglio;
            m_txtMappali.Text = cRiga0.Mappale;

            //Categoria
            if (cRiga0.Categoria.Equals(eTipoCategoria.Speciale))
                m_rbSpeciale.IsChecked = true;

            //Professioni:
            m_cProfessioni = new CollectionView(Program.Professioni);
            m_cmbQualifica.ItemsSource = m_cProfessioni;
            // Qualifica is preselected by value only when the record has one; otherwise the combo
            // starts empty and OK will require it.
            if (!String.IsNullOrEmpty(cRiga0.Qualifica))
                m_cmbQualifica.SelectedValue = cRiga0.Qualifica;

            //Provincia
            m_cProvince = new CollectionView(Program.Province);
            m_cmbProv.ItemsSource = m_cProvince;
            if (!String.IsNullOrEmpty(cRiga0.Provincia))
            {
                string prov = cRiga0.Provincia;
                // The stored name uses a space where the list uses an apostrophe; OK converts back
                // by replacing "'" with " ", so "L'AQUILA" round-trips as "L AQUILA".
                if (prov.Equals("L AQUILA"))
                    prov = "L'AQUILA";

                m_cmbProv.SelectedValue = prov;
            }
            else
            {
                // With no stored province, the name is looked up from the province code saved in
                // settings.
                string provincia = ProvinceComuniProcedures
                    .GetProvinciaByCode(Properties.Settings.Default.PregeoProvincia);

                m_cmbProv.SelectedValue = provincia;
            }

            //Provincia -COMUNE
            m_cProvince2 = new CollectionView(Program.Province);
            // The handler is attached only after ItemsSource is set, so the assignment on the next
            // line can run it.
            m_cmbProv2.ItemsSource = m_cProvince2;
            m_cmbProv2.SelectionChanged += m_cmbProv2_SelectionChanged;

            // If this value matches an item, m_cmbProv2_SelectionChanged saves the same setting
            // again, loads municipalities without preselecting and empties the code box; the
            // LoadComuni call below and Window_Loaded put the record's code back.
            m_cmbProv2.SelectedValue = Properties.Settings.Default.PregeoProvincia;


            LoadComuni();


        }

        /// <summary>
        /// Fills the municipality combo for the saved province; if GetComuni fails, the previous
        /// list stays. With bSetValue, it selects the record's municipality when it is in the
        /// loaded list, and otherwise writes the raw code into the text box so the code is kept
        /// either way.
        /// </summary>
        private void LoadComuni(bool bSetValue = true)
        {
            List<AnData> tempList = new List<AnData>();
            if (ProvinceComuniProcedures
                .GetComuni(Properties.Settings.Default.PregeoProvincia, out tempList))
            {
                m_cComuni = tempList;
                m_cmbComuni.ItemsSource = m_cComuni;
                m_cmbComuni.Items.Refresh();
            }

            if (bSetValue && !String.IsNullOrEmpty(m_cRiga0.CodeComune))
            {
                AnData found;
                // The short-circuit means IsComuneLoad runs only when the code resolves; a
                // municipality from another province falls to the else branch.
                if (ProvinceComuniProcedures.GetComuneFromCode(m_cRiga0.CodeComune, out found) 
                    && IsComuneLoad(found.Value.ToString()) == true)
                    m_cmbComuni.SelectedValue = found.Value;
                else
                    m_txtCodeCom.Text = m_cRiga0.CodeComune;
            }
        }

        /// <summary>
        /// Linear scan comparing codes as strings. Returns false if no municipality list has been
        /// loaded yet.
        /// </summary>
        private bool IsComuneLoad(string csCodeComune)
        {
            if (m_cComuni == null)
                return false;
            foreach (AnData data in m_cComuni)
            {
                if (data.Value.ToString() == csCodeComune)
                    return true;
            }
            return false;
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Runs after the constructor: it restores the record's code and clears both combos, so the
        /// dialog opens showing the code with no municipality or second province selected. Both
        /// selection handlers return early on a null selection, so the clearing does not touch the
        /// text box or settings.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            m_txtCodeCom.Text       = m_cRiga0.CodeComune;

            m_cmbComuni.SelectedItem = null;
            m_cmbProv2.SelectedItem  = null;
        }

        /// <summary>
        /// Reads every field first, then validates; the first failing check shows one message and
        /// returns, leaving the dialog open and the record unchanged.
        /// </summary>
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            string csData        = m_txtData.Text;
            string csProtocollo  = m_txtProtocollo.Text;
            string csTecnico     = m_txtTecnico.Text.ToUpper();
            string csQualifica   = m_cmbQualifica.Text;
            // Apostrophes become spaces, the reverse of the L'AQUILA mapping in the constructor.
            string csProvincia   = m_cmbProv.Text.Replace("'", " ");
            string csCodeComune  = m_txtCodeCom.Text;
            string csFoglio      = m_txtFoglio.Text;
            string csMappali     = m_txtMappali.Text;

            var eCategoria       = eTipoCategoria.Speciale;

            // The Speciale initial value is always overwritten here.
            GetTipoCategoria(out eCategoria);

            // Controllo formato data in base a versione Pregeo
            string dbpath = AnPregeoMng.PathPregeo + @"\ARCH\arch2.db";
            var scelta = Properties.Settings.Default.PregeoSelect;
            // Expected date length: 6 for selection 1 without the archive file, 8 otherwise, as the
            // date picker writes it.
            int dataLen = 8;
            if (scelta == 1 && !File.Exists(dbpath))//Pregeo 10
            {
                dataLen = 6;
            }
            // Selections 2 and 3 keep the default of 8 whether or not the archive file exists.
            if (scelta == 3 || scelta == 2)//Pregeo 12
            {
                if (File.Exists(dbpath))
                {
                    dataLen = 8;
                }
            }

            if (String.IsNullOrEmpty(csData))
            {
                Program.MessageBox("Attenzione il campo Data è obbligatorio.");
                return;
            }
            else if (csData.Length != dataLen)
            {
                if (dataLen == 8)
                {
                    Program.MessageBox("Attenzione il campo Data deve essere di " + dataLen + " caratteri. Es: ggmmaaaa");
                    return;
                }
                else if (dataLen == 6)
                {
                    Program.MessageBox("Attenzione il campo Data deve essere di " + dataLen + " caratteri. Es: ggmmaa");
                    return;
                }
                else
                {
                    Program.MessageBox("Attenzione il campo Data deve essere di " + dataLen + " caratteri.");
                    return;
                }

            }

            else  if (String.IsNullOrEmpty(csTecnico))
            {
                Program.MessageBox("Attenzione il campo Tecnico è obbligatorio.");
                return;
            }

            else if (String.IsNullOrEmpty(csProtocollo))
            {
                Program.MessageBox("Attenzione il campo Protocollo è obbligatorio.");
                return;
            }

            else if (String.IsNullOrEmpty(csQualifica))
            {
                Program.MessageBox("Attenzione il campo Qualifica è obbligatorio.");
                return;
            }

            else if (String.IsNullOrEmpty(csProvincia))
            {
                Program.MessageBox("Attenzione il campo Provincia è obbligatorio.");
                return;
            }

            else if (String.IsNullOrEmpty(csCodeComune))
            {
                Program.MessageBox("Attenzione il campo Comune è obbligatorio.");
                return;
            }

            else if (String.IsNullOrEmpty(csFoglio))
            {
                Program.MessageBox("Attenzione il campo Foglio è obbligatorio.");
                return;
            }

            else if (String.IsNullOrEmpty(csMappali))
            {
                Program.MessageBox("Attenzione il campo Mappali è obbligatorio.");
                return;
            }

            else if (csTecnico.Split(' ').Length <= 1)
            {
                Program.MessageBox("Attenzione il campo Tecnico è errato.");
                return;
            }

            // Pads Foglio to four characters: "5" -> "0050", "12" -> "0120", "123" -> "1230"; four
            // or more characters stay as typed.
            if (csFoglio.Length < 2)
                csFoglio = "00" + csFoglio + "0";
            else if (csFoglio.Length < 3)
                csFoglio = "0" + csFoglio + "0";
            else if (csFoglio.Length < 4)
                csFoglio = csFoglio + "0";

            // The only place the record is changed; DialogResult true tells the caller to keep it.
            m_cRiga0.SetRiga0(csData, csProtocollo, csCodeComune, csFoglio, csMappali, csTecnico, csQualifica, csProvincia, eCategoria);
            this.DialogResult = true;
            this.Close();

        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// After the skipped first selection, the chosen province is saved and municipalities
        /// reloaded only while the setting is empty. Otherwise this combo affects only the
        /// Provincia text that OK reads.
        /// </summary>
        private void m_cmbProv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            if (m_cmbProv.SelectedItem == null)
                return;

            if (bIsFirst)
            {
                bIsFirst = false;
                return;
            }

            if (String.IsNullOrEmpty(Properties.Settings.Default.PregeoProvincia) == true)
            {
                // Items are AnData; their Value is the province code that is saved.
                AnData cData = m_cmbProv.SelectedItem as AnData;

                Properties.Settings.Default.PregeoProvincia = cData.Value.ToString();
                Properties.Settings.Default.Save();

                LoadComuni();
            }
        }

        /// <summary>
        /// Copies the chosen municipality's code into the box OK reads; clearing the selection
        /// leaves the box as it is.
        /// </summary>
        private void m_cmbComuni_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_cmbComuni.SelectedItem == null)
                return;

            AnData cData = m_cmbComuni.SelectedItem as AnData;
            m_txtCodeCom.Text = cData.Value.ToString();
        }

        private void m_btnSelProv_Click(object sender, RoutedEventArgs e)
        {
            AnPropertyDlg cDlg = new AnPropertyDlg();
            bool bCli = Program.ShowDialog(cDlg);
            if (bCli == false )
                return;

            // Runs only when the property dialog is confirmed; it reloads from the saved province
            // setting and reselects the record's municipality.
            LoadComuni();
        }
        /// <summary>
        /// With the archive file the date is ddMMyyyy; without it, ddMMyy for selection 1 and
        /// ddMMyyyy otherwise, the lengths OK expects.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, SelectionChangedEventArgs e)
        {
            string dbpath = AnPregeoMng.PathPregeo + @"\ARCH\arch2.db";
            var scelta = Properties.Settings.Default.PregeoSelect;

            //C'è anche il controllo su validità del dato
            DateTime? cDT = m_cDataSel.SelectedDate;
            // A cleared picker leaves the text box unchanged.
            if (!cDT.HasValue)
                return;

            if (scelta == 2 || scelta == 1 || scelta == 3)//Pregeo 12 || 10
            {
                if (File.Exists(dbpath))
                {
                    //Le versioni 12 e 10 vogliono 8 cifre, quindi la data input con 2 cifre per l'anno non è valida
                    m_txtData.Text = cDT.Value.ToString("ddMMyyyy");
                    return;
                }
            }

            //Se arrivo qui è solo l'antica 7.55
            string str = cDT.Value.ToString(scelta == 1 ? "ddMMyy" : "ddMMyyyy");
            
            m_txtData.Text = str;

        }

        /// <summary>
        /// Saves the chosen province code, loads its municipalities without preselecting, and
        /// empties and unlocks the code box so a new municipality must be picked or typed.
        /// </summary>
        private void m_cmbProv2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(m_cmbProv2.SelectedValue != null)
            {
                string csProvincia = m_cmbProv2.SelectedValue.ToString();
                Properties.Settings.Default.PregeoProvincia = csProvincia;
                Properties.Settings.Default.Save();

                LoadComuni(false);

                m_txtCodeCom.IsReadOnly = false;
                m_txtCodeCom.Text = string.Empty;
            }
        }
        #endregion Events

        #region Methods

        /// <summary>
        /// Produces only Ordinaria or Speciale, depending on the radio button.
        /// </summary>
        private void GetTipoCategoria(out eTipoCategoria eCategoria)
        {
            eCategoria = eTipoCategoria.Ordinaria;

            if (m_rbSpeciale.IsChecked == true)//Speciale
                eCategoria = eTipoCategoria.Speciale;
        }

        #endregion Methods
    }
}
