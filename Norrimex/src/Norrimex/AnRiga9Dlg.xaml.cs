/*
 * A WPF dialog that edits an AnRiga9 record. The constructor splits the stored update type across
 * two combos: the codes FR, MC, MA, PA and FM preselect the first combo, and any other code goes
 * to the second. Both combos read the same shared Program.TipoAggiornamenti list, which is
 * reloaded for the category passed in. OK validates the fields, may insert a one-time "|conferma|"
 * comment into the engine, collapses the 16/13 variants and writes back through SetRiga9. A schema
 * dialog can also pick the type and set the matching combo.
 */
using static Norrimex.Enums.TipoCategoria;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnRiga9Dlg.xaml
    /// </summary>
    public partial class AnRiga9Dlg : Window
    {
        #region Members

        AnRiga9            m_cRiga9;
        /// <summary>
        /// Keeps the "|conferma|" comment from being inserted more than once, even when OK is
        /// clicked again after a failed check.
        /// </summary>
        bool               m_confCommento = true;

        CollectionView     m_cTipoAgg;
        CollectionView     m_cElTipoAttiAgg;

        #endregion Members

        #region Constructors

        ////////////////////////////////////////////////////////////////////////
        //                               CONSTRUCTOR
        ////////////////////////////////////////////////////////////////////////
        public AnRiga9Dlg(ref AnRiga9 cRiga9, eTipoCategoria eCategoria)
        {


            InitializeComponent();
            m_cRiga9 = cRiga9;

            //Quota:
            m_txtQuota.Text = cRiga9.Quota;
            m_txtEstMedia.Text = cRiga9.EstMedia;

            //Versione
            string csVersion = cRiga9.Version;
            // The literal text "(null)" is treated as missing, just like an empty value.
            if (String.IsNullOrEmpty(csVersion) || csVersion == "(null)")
                csVersion = "PREGEO 10.00-G,APAG 2.12";


            //Note
            m_txtVerPregeo.Text = csVersion;
            m_txtNota.Text = cRiga9.Note;

            m_cmbPrecAng.Text = cRiga9.PrecAng;
            m_cmbPrecLine.Text = cRiga9.PrecLin;



            //
            string tipoAgg = cRiga9.TipoAgg;//Tra cui Nuova Edificazione
            string tipoAttoAgg = cRiga9.TipoAttoAgg;

            // Smistamento da TipoAgg a TipoAttoAgg

            string tApp = "";
            // Example: stored "16" with a TipoAttoAgg containing "Conferma" gives tApp "16b" and
            // an empty first selection; stored "MC" stays in tipoAgg and tApp stays empty.
            if (!(tipoAgg == "FR" || tipoAgg == "MC" || tipoAgg == "MA" || tipoAgg == "PA" || tipoAgg == "FM"))
            {
                tApp = tipoAgg;
                tipoAgg = "";

                //scorporo piano è identico a fraz in tipo metod rilievo
                if (tApp == "16")
                {
                    if (tipoAttoAgg.Contains("Conferma"))
                    {
                        tApp = "16b";
                    }
                }

                //piano con indicazione diretta
                if (tApp == "13")
                {
                    if (tipoAttoAgg.Contains("Conferma"))
                    {
                        tApp = "13b";
                    }
                }
            }

            // The list is shared by both views and by every open of this dialog, so each open
            // replaces its contents for the given category; the default case leaves it empty.
            Program.TipoAggiornamenti.Clear(); // Evita doppi con le due combo

            // Caricamento tipi aggiornamento in base alla scelta di categoria fatta nella dialog Riga0
            switch (eCategoria)
            {
                case eTipoCategoria.Ordinaria:
                    Program.LoadTipoAggOrdinaria();
                    break;
                case eTipoCategoria.Semplificata:
                    Program.LoadTipoAggSemplificata();
                    break;
                case eTipoCategoria.Speciale:
                    Program.LoadTipoAggSpeciale();
                    break;
                default:
                    MessageBox.Show("Errore in gestione categoria");
                    break;
            }


            m_cTipoAgg = new CollectionView(Program.TipoAggiornamenti);
            m_cmbTipoAgg.ItemsSource = m_cTipoAgg;
            // When the code went to the second combo, the first is set to "".
            m_cmbTipoAgg.SelectedValue = tipoAgg;


            m_cElTipoAttiAgg = new CollectionView(Program.TipoAggiornamenti);
            m_cmbTipoAttAgg.ItemsSource = m_cElTipoAttiAgg;

            if (!String.IsNullOrEmpty(tApp))
            {
                m_cmbTipoAttAgg.SelectedValue = tApp;
            }
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// The first combo must have a selection, and its value is what gets stored; Quota and Note
        /// get defaults when empty, while Est Media is required.
        /// </summary>
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            string strQuota      = m_txtQuota.Text;
            string csPrecLine    = m_cmbPrecLine.Text;
            string csPrecAng     = m_cmbPrecAng.Text;
            string csEstMedia    = m_txtEstMedia.Text;
            

            //Tipo agg
            if (m_cmbTipoAgg.SelectedValue == null)
            {
                MessageBox.Show("Attenzione! Il campo Tipo di Aggiornamento è obbligatorio.",
                    "Errore", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                m_cmbTipoAgg.Focus();
                return;
            }
            string csTipoAggAbbr = m_cmbTipoAgg.SelectedValue.ToString();


            //Gestisco il commento speciale per la conferma di mappa
            string csNote_2bis = string.Empty;
            // Matched by the displayed text, so both labels must match the list entries exactly.
            if (m_cmbTipoAgg.Text.Equals("Mappale con conformità di mappa (MC)") ||
                m_cmbTipoAgg.Text.Equals("Tipo mappale per conferma di mappa (CM)"))
            {
                if (m_confCommento == true )
                {
                    string str = "|conferma|";
                    // Runs before the Est Media check, so a later failure still leaves the comment
                    // inserted; the flag then stops a second insertion.
                    Program.EngineMng.InsertCommento(str);

                    m_confCommento = false;

                    //Force reload on Engine managers
                    Program.InitializeControls();
                }
            }

            string csNote        = m_txtNota.Text;        

            // An empty Quota is stored as "***".
            if (String.IsNullOrEmpty(strQuota)) //quota non è obbligatoria
                strQuota = "***";

            if (String.IsNullOrEmpty(csEstMedia))
            {
                Program.MessageBox("Attenzione! Il campo Est Media è obbligatorio.");
                m_txtEstMedia.Focus();
                return;
            }

            ///////////////////////////////////////////////////////////// CONTROLLO TIPO AGGIORNAMENTO
            if (!String.IsNullOrEmpty(csTipoAggAbbr))
            {
                //Transcodifica per semplicità.
                if (csTipoAggAbbr.StartsWith("16"))
                    csTipoAggAbbr = "16";
                else if (csTipoAggAbbr.StartsWith("13"))
                    csTipoAggAbbr = "13";
            }

            ///////////////////////////////////////////////////////////// Versione
            string csVersion = m_txtVerPregeo.Text;

            ///////////////////////////////////////////////////////////// Nota
            if (String.IsNullOrEmpty(csNote))
                csNote = "Nota:";


            // csNote_2bis is always empty at this point.
            m_cRiga9.SetRiga9(strQuota, csPrecLine, csPrecAng, csEstMedia,
                csVersion, csTipoAggAbbr, csNote_2bis, csNote);

            this.DialogResult = true;
            this.Close();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }


        /// <summary>
        /// An entry with an empty value enables the second combo; any other entry clears and
        /// disables it, so only one combo carries a type at a time.
        /// </summary>
        private void m_cmbTipoAgg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_cmbTipoAgg.SelectedIndex == -1)
                return;

            AnData cTipoAgg = m_cmbTipoAgg.SelectedItem as AnData;
            if (String.IsNullOrEmpty(cTipoAgg.Value.ToString()))
            {
                m_cmbTipoAttAgg.IsEnabled = true;
            }
            else
            {
                m_cmbTipoAttAgg.SelectedIndex = -1;
                m_cmbTipoAttAgg.IsEnabled = false;
            }
        }

        private void m_cmbTipoAttAgg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// If the second combo has a value, the schema dialog opens on that item as an act;
        /// otherwise it opens on the first combo's item. On confirm, TipologiaSel's value is
        /// written back to the matching combo.
        /// </summary>
        private void m_btnSelSchema_Click(object sender, RoutedEventArgs e)
        {
            bool    bIsAtto = true;
            AnData  cTipoAgg = m_cmbTipoAgg.SelectedItem as AnData;
            if (m_cmbTipoAttAgg.SelectedValue != null)
            {
                bIsAtto = true;
                cTipoAgg = m_cmbTipoAttAgg.SelectedItem as AnData;
            }
            else
                bIsAtto = false;


            AnPropTipogiaDlg cDlg = new AnPropTipogiaDlg(bIsAtto, cTipoAgg);

            bool bCli = Program.ShowDialog(cDlg);
            if (bCli == false)
                return;


            if(bIsAtto == false)
            {
                m_cmbTipoAgg.SelectedValue = cDlg.TipologiaSel.Value.ToString();
                m_cmbTipoAttAgg.SelectedIndex = -1;
                m_cmbTipoAttAgg.IsEnabled = false;
            }
            else
            {
                // Selecting "" runs m_cmbTipoAgg_SelectionChanged, which keeps the second combo
                // enabled.
                m_cmbTipoAgg.SelectedValue = "";
                m_cmbTipoAttAgg.SelectedValue = cDlg.TipologiaSel.Value.ToString();
            }
        }

        private void m_btnCalcolaEstMedia_Click(object sender, RoutedEventArgs e)
        {
            double dbEstMedia = Program.EngineMng.GetEstMedia();

            // Math.Round rounds halves to even, so 12.5 gives "12" and 13.5 gives "14".
            m_txtEstMedia.Text = Math.Round((double)dbEstMedia, 0).ToString();
        }

        #endregion Events
    }
}
