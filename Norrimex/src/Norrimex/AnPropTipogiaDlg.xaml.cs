/*
 * Runs a WPF dialog for picking an update or deed type (an AnData). Each pick shows that type's
 * HTML description page in a frame and is stored in TipologiaSel. The header labels (Mappali,
 * Frazionamenti, Pregeo9, Pregeo10 and its Semplificata and Speciale variants) restyle the header
 * and toggle panels, then forward to one of the two type handlers with a default label. The
 * Pregeo10 headers also reload the type lists and write a category into the engine's Riga0.
 * SelectLink highlights the label that matches the chosen type, InitLinks rebuilds the header
 * state on load, and the close and select labels end the dialog with DialogResult false or true.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;

using Norrimex.Enums;

namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnPropTipogiaDlg.xaml
    /// </summary>
    public partial class AnPropTipogiaDlg : Window
    {
        #region VARIABILI MEMBRO

        /// <summary>
        /// Current selection, shared by all handlers: written by the constructor and by both type
        /// handlers, read by Window_Loaded and exposed through TipologiaSel.
        /// </summary>
        private AnData m_cTipologiaSel;

        #endregion

        #region PROPRIETA'

        public AnData TipologiaSel
        {
            get
            {
                return m_cTipologiaSel;
            }
            set
            {
                m_cTipologiaSel = value;
            }
        }

        #endregion


        /// <summary>
        /// Starts with the Pregeo10 header highlighted and its panel shown, matching the baseline
        /// that ResetControls restores later.
        /// </summary>
        public AnPropTipogiaDlg(bool bIsTipoAtto, AnData cTipologia)
        {
            InitializeComponent();

            m_linkPregeo10.Foreground = Brushes.White;
            m_linkPregeo10.Background = Brushes.SlateGray;
            m_pnlPregeo10.Visibility = Visibility.Visible;

            // Selects FR as the default deed type, then replaces it with the type passed in, if
            // any, so InitLinks starts from the caller's current selection.
            m_linkTipoFR_MouseDown(m_linkTipoP10FR, null);
            // A type passed in replaces the FR selection and title, but the frame keeps the FR
            // page; the header and label highlight are rebuilt from it at load time by InitLinks.
            if (cTipologia != null)
            {
                m_cTipologiaSel = cTipologia;
                m_lblTitle.Text = cTipologia.Name;
            }
        }

        #region EVENTI

        /// <summary>
        /// InitLinks dereferences m_cTipologiaSel, so it must be non-null by the time the window is
        /// loaded.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitLinks(m_cTipologiaSel);
        }

        private void m_imgVisualizzaInf_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void m_imgVisualizza_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Handles the numbered type labels and is also called directly with a null event by the
        /// Mappali and Frazionamenti headers. The clicked label's Tag gives the lookup code and the
        /// page name. The result of GetTipoAttoAggFromCode is not checked before Name is read.
        /// </summary>
        private void m_linkTipo1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string strTag = ((Control)sender).Tag.ToString();
            string strFindTag = strTag;

            // Variant tags share the lookup code of their base type but keep their own page: Tag
            // "16a" looks up "16" and opens Tipologia16a.htm.
            if (strFindTag == "13a")
                strFindTag = "13";
            else if (strFindTag == "16a")
                strFindTag = "16";

            Program.GetTipoAttoAggFromCode(strFindTag, out m_cTipologiaSel);
            m_lblTitle.Text = m_cTipologiaSel.Name;

            // When no page exists for the tag, the frame stays on whatever page it showed before.
            if (File.Exists(AnCommon.SchedeTipologieFolderPath + "\\Tipologia" + strTag + ".htm") == true)
            {
                Uri cHtmpUri = new Uri(AnCommon.SchedeTipologieFolderPath + "\\Tipologia" + strTag + ".htm");
                m_cFrameBrowser.Navigate(cHtmpUri);
            }

            SelectLink(m_cTipologiaSel);
        }

        /// <summary>
        /// Handles the lettered type labels; it is also called directly with a null event by the
        /// constructor and the Pregeo9 and Pregeo10 headers. The selection comes from
        /// GetTipoAggFromCode, while the title and the highlight come from
        /// TipoAggiornamenti[nIndex]. That split only agrees if the list order matches the tag
        /// order below.
        /// </summary>
        private void m_linkTipoFR_MouseDown(object sender, RoutedEventArgs e)
        {
            Control cControl = sender as Control;
            int nIndex = 0;
            string strTag = cControl.Tag.ToString();

            // Maps the tag to a position in TipoAggiornamenti: "TM" gives 2 and "RT" gives 8; a
            // tag not listed keeps 0, so it shows the first entry's title.
            if (strTag == "FR")
                nIndex = 0;
            else if (strTag == "MC")
                nIndex = 1;
            else if (strTag == "TM")
                nIndex = 2;
            else if (strTag == "CM")
                nIndex = 3;
            else if (strTag == "SC")
                nIndex = 4;
            else if (strTag == "FM")
                nIndex = 5;
            else if (strTag == "PA")
                nIndex = 6;
            else if (strTag == "TR")
                nIndex = 7;
            else if (strTag == "RT")
                nIndex = 8;

            // A failed lookup only shows a message; the title, page and highlight are still set
            // below.
            if (Program.GetTipoAggFromCode(strTag, out m_cTipologiaSel) == false)
            {
                MessageBox.Show(LanguageRes.Language.msgErrorPregeoVersion, "Analist");
            }

            AnData cTipologia = Program.TipoAggiornamenti[nIndex];
            m_lblTitle.Text = cTipologia.Name;

            Uri cHtmpUri = new Uri(AnCommon.SchedeTipologieFolderPath + "\\Tipologia" + strTag + ".htm");
            m_cFrameBrowser.Navigate(cHtmpUri);

            SelectLink(cTipologia);
        }

        /// <summary>
        /// Selects the Mappali header, hides the Pregeo10 panel and selects the type of the label
        /// named m_linkTipo1, found by name and passed to the numbered handler.
        /// </summary>
        private void m_linkMappali_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_linkMappali.Background = Brushes.SlateGray;
            m_linkFrazionamenti.Background = Brushes.Transparent;
            m_linkPregeo9.Background = Brushes.Transparent;

            m_linkMappali.Foreground = Brushes.White;
            m_linkFrazionamenti.Foreground = Brushes.Black;
            m_linkPregeo9.Foreground = Brushes.Black;

            m_linkPregeo10.Foreground = Brushes.Black;
            m_linkPregeo10.Background = Brushes.White;

            m_pnlPregeo10.Visibility = Visibility.Hidden;

            Label labelTipo1 = AnControlSupport.FindChild<Label>(this, "m_linkTipo1");
            m_linkTipo1_MouseDown(labelTipo1, null);
        }

        /// <summary>
        /// Same as Mappali but selects the Frazionamenti header and defaults to the label named
        /// m_linkTipo15.
        /// </summary>
        private void m_linkFrazionamenti_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_linkMappali.Background = Brushes.Transparent;
            m_linkFrazionamenti.Background = Brushes.SlateGray;
            m_linkPregeo9.Background = Brushes.Transparent;

            m_linkMappali.Foreground = Brushes.Black;
            m_linkFrazionamenti.Foreground = Brushes.White;
            m_linkPregeo9.Foreground = Brushes.Black;

            m_linkPregeo10.Foreground = Brushes.Black;
            m_linkPregeo10.Background = Brushes.White;

            m_pnlPregeo10.Visibility = Visibility.Hidden;

            Label labelTipo15 = AnControlSupport.FindChild<Label>(this, "m_linkTipo15");
            m_linkTipo1_MouseDown(labelTipo15, null);
        }

        /// <summary>
        /// Selects the Pregeo9 header and defaults to the label named m_linkTipoFR through the
        /// lettered handler, so tag "FR" is looked up.
        /// </summary>
        private void m_linkPregeo9_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_linkMappali.Background = Brushes.Transparent;
            m_linkFrazionamenti.Background = Brushes.Transparent;
            m_linkPregeo9.Background = Brushes.SlateGray;
            m_linkPregeo10.Background = Brushes.White;

            m_linkMappali.Foreground = Brushes.Black;
            m_linkFrazionamenti.Foreground = Brushes.Black;
            m_linkPregeo9.Foreground = Brushes.White;

            m_linkPregeo10.Foreground = Brushes.Black;

            m_pnlPregeo10.Visibility = Visibility.Hidden;

            Label labelTipoFR = AnControlSupport.FindChild<Label>(this, "m_linkTipoFR");
            m_linkTipoFR_MouseDown(labelTipoFR, null);
        }

        private void m_linkClose_MouseDown(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void m_linkSelect_MouseDown(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
        #endregion

        /// <summary>
        /// Sets the header from the given type. Value2 "TA" marks a deed type, whose Value is
        /// parsed as a number: 15, 16, 18 or 34 selects Frazionamenti, and any other deed or
        /// non-deed type keeps Pregeo10 with its panel shown. For example, Value "16" highlights
        /// Frazionamenti, but the Pregeo10 panel stays visible from ResetControls.
        /// </summary>
        private void InitLinks(AnData cTipologia)
        {
            ResetControls();

            if (cTipologia.Value2.ToString() == "TA")
            {
                // Esegue il controllo del tipo attoaggiornamento solo per mappali e frazionamenti (serve solo per toobar, per non far vedere il tipo dirriferiemno)
                // nel caso di edifici non importa avendo tutti gli atti lo stesso tipo
                int nTipoAtto = (int)AnUtility.ConvertToDouble(cTipologia.Value.ToString());

                if (nTipoAtto == 15 
                    || nTipoAtto == 16 
                    || nTipoAtto == 18
                    || nTipoAtto == 34)
                {
                    m_linkFrazionamenti.Foreground = Brushes.White;
                    m_linkFrazionamenti.Background = Brushes.SlateGray;
                }
                else
                {
                    m_linkPregeo10.Foreground = Brushes.White;
                    m_linkPregeo10.Background = Brushes.SlateGray;
                    m_pnlPregeo10.Visibility = Visibility.Visible;
                }
            }
            else
            {
                m_linkPregeo10.Foreground = Brushes.White;
                m_linkPregeo10.Background = Brushes.SlateGray;
                m_pnlPregeo10.Visibility = Visibility.Visible;
            }

            SelectLink(cTipologia);
        }

        /// <summary>
        /// Clears the Mappali, Frazionamenti and Pregeo9 headers and restores the baseline of
        /// Pregeo10 highlighted with its panel visible; InitLinks overrides parts of this
        /// afterwards.
        /// </summary>
        private void ResetControls()
        {
            m_linkMappali.Background = Brushes.Transparent;
            m_linkFrazionamenti.Background = Brushes.Transparent;
            m_linkPregeo9.Background = Brushes.Transparent;

            m_linkMappali.Foreground = Brushes.Black;
            m_linkFrazionamenti.Foreground = Brushes.Black;
            m_linkPregeo9.Foreground = Brushes.Black;

            m_linkPregeo10.Foreground = Brushes.White;
            m_linkPregeo10.Background = Brushes.SlateGray;
            m_pnlPregeo10.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Turns the type's Value into a label name, removing a single leading zero: "01" becomes
        /// m_linkTipo1 and "FR" becomes m_linkTipoFR. Every label whose name contains m_linkTipo is
        /// set to white, including names like m_linkTipoP10FR, and only the label whose name equals
        /// the built name turns light sky blue.
        /// </summary>
        private void SelectLink(AnData cTipologia)
        {
            string strTipologia = cTipologia.Value.ToString();
            if (strTipologia.StartsWith("0"))
                strTipologia = strTipologia.Substring(1);

            string strTag = "m_linkTipo" + strTipologia;

            foreach (Label cLabel in AnControlSupport.GetVisualChildren<Label>(this))
            {
                if (cLabel.Name.Contains("m_linkTipo"))
                {
                    if (strTag == cLabel.Name)
                        cLabel.Foreground = Brushes.LightSkyBlue;
                    else
                        cLabel.Foreground = Brushes.White;
                }
            }
        }

        /// <summary>
        /// Chooses the ordinary Pregeo10 category. It resets every header and both sub-headers,
        /// reloads the type lists, stores Ordinaria in Riga0, then shows the main Pregeo10 panel
        /// and defaults to FR. The reload comes before the forwarding call, so the FR lookup runs
        /// against the newly loaded lists.
        /// </summary>
        private void m_linkPregeo10_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_linkMappali.Background = Brushes.Transparent;
            m_linkFrazionamenti.Background = Brushes.Transparent;
            m_linkPregeo9.Background = Brushes.Transparent;
            m_linkPregeo10.Background = Brushes.SlateGray;

            m_linkMappali.Foreground = Brushes.Black;
            m_linkFrazionamenti.Foreground = Brushes.Black;
            m_linkPregeo9.Foreground = Brushes.Black;
            m_linkPregeo10.Foreground = Brushes.White;

            m_linkPregeo10Spec.Background = Brushes.Transparent;
            m_linkPregeo10Spec.Foreground = Brushes.Black;

            m_linkPregeo10Sempl.Foreground = Brushes.Black;
            m_linkPregeo10Sempl.Background = Brushes.Transparent;
            #region AnalistDevelop (Aggiungere tipi di atti al nuovo pregeo 10)
            Program.LoadTipoAggOrdinariaSemplificataSpeciale();

            AnRiga0 cRiga0;
            // Riga0 is read, changed and written back with SetRiga0, so the engine receives the
            // new category before the default type is selected.
            Program.EngineMng.GetRiga0(out cRiga0);
            cRiga0.Categoria = Enums.TipoCategoria.eTipoCategoria.Ordinaria;
            Program.EngineMng.SetRiga0(cRiga0);
            #endregion

            m_pnlPregeo10.Visibility = Visibility.Visible;
            m_pnlPregeo10Spec.Visibility = Visibility.Hidden;

            m_linkTipoFR_MouseDown(m_linkTipoP10FR, null);
        }

        /// <summary>
        /// Chooses the simplified category: both Pregeo10 panels are hidden, Semplificata is stored
        /// in Riga0, and the default type is TM through m_linkTipoP10TM.
        /// </summary>
        private void m_linkPregeo10Sempl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_linkMappali.Background = Brushes.Transparent;
            m_linkFrazionamenti.Background = Brushes.Transparent;
            m_linkPregeo9.Background = Brushes.Transparent;
            m_linkPregeo10Spec.Background = Brushes.Transparent;
            m_linkPregeo10Spec.Foreground = Brushes.Black;

            m_linkMappali.Foreground = Brushes.Black;
            m_linkFrazionamenti.Foreground = Brushes.Black;
            m_linkPregeo9.Foreground = Brushes.Black;
            m_linkPregeo10.Foreground = Brushes.Black;
            m_linkPregeo10.Background = Brushes.Transparent;

            m_linkPregeo10Sempl.Foreground = Brushes.White;
            m_linkPregeo10Sempl.Background = Brushes.SlateGray;
            #region AnalistDevelop (Aggiungere tipi di atti al nuovo pregeo 10)
            Program.LoadTipoAggOrdinariaSemplificataSpeciale();

            AnRiga0 cRiga0;
            Program.EngineMng.GetRiga0(out cRiga0);
            cRiga0.Categoria = Enums.TipoCategoria.eTipoCategoria.Semplificata;
            Program.EngineMng.SetRiga0(cRiga0);
            #endregion

            m_pnlPregeo10.Visibility = Visibility.Hidden;
            m_pnlPregeo10Spec.Visibility = Visibility.Hidden;

            m_linkTipoFR_MouseDown(m_linkTipoP10TM, null);
        }

        /// <summary>
        /// Chooses the special category: only the special panel is shown, Speciale is stored in
        /// Riga0, and the default type is PA through m_linkTipoP10PA.
        /// </summary>
        private void m_linkPregeo10Spec_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_linkMappali.Background = Brushes.Transparent;
            m_linkFrazionamenti.Background = Brushes.Transparent;
            m_linkPregeo9.Background = Brushes.Transparent;

            m_linkMappali.Foreground = Brushes.Black;
            m_linkFrazionamenti.Foreground = Brushes.Black;
            m_linkPregeo9.Foreground = Brushes.Black;

            m_linkPregeo10.Foreground = Brushes.Black;
            m_linkPregeo10.Background = Brushes.Transparent;

            m_linkPregeo10Spec.Background = Brushes.Transparent;
            m_linkPregeo10Spec.Foreground = Brushes.Black;

            m_linkPregeo10Sempl.Foreground = Brushes.Black;
            m_linkPregeo10Sempl.Background = Brushes.Transparent;

            // These assignments come after the reset just above, so the special sub-header ends up
            // highlighted.
            m_linkPregeo10Spec.Foreground = Brushes.White;
            m_linkPregeo10Spec.Background = Brushes.SlateGray;
            #region AnalistDevelop (Aggiungere tipi di atti al nuovo pregeo 10)
            Program.LoadTipoAggOrdinariaSemplificataSpeciale();

            AnRiga0 cRiga0;
            Program.EngineMng.GetRiga0(out cRiga0);
            cRiga0.Categoria = Enums.TipoCategoria.eTipoCategoria.Speciale;
            Program.EngineMng.SetRiga0(cRiga0);
            #endregion

            m_pnlPregeo10.Visibility = Visibility.Hidden;
            m_pnlPregeo10Spec.Visibility = Visibility.Visible;

            m_linkTipoFR_MouseDown(m_linkTipoP10PA, null);
        }
    }
}
