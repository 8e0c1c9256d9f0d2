/*
 * Edits the application's persisted options. Window_Loaded copies each value from
 * Properties.Settings.Default into its control. The OK handler validates, writes everything back,
 * saves, reinitialises program state and reloads the Pregeo type defaults for the chosen Pregeo
 * mode. The plus and minus buttons shift most drawing sizes together by 0.1. The layer colour
 * button writes colour indices straight into the settings object, so they reach disk only through
 * the Save in the OK handler. Cancel closes with a false DialogResult and calls no Save.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LanguageRes = Norrimex.LanguageRes;
using System.Windows.Forms;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPropertyDlg.xaml
    /// </summary>
    public partial class AnPropertyDlg : Window
    {
        /// <summary>
        /// Wraps Program.Province so the province combo can be filled and then selected by value.
        /// </summary>
        private CollectionView m_cProvince;

        public AnPropertyDlg()
        {
            InitializeComponent();
            
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Every control gets its value here when the window loads. QuotaCaposaldo is shown with
        /// three decimals and the drawing sizes with two.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // IsDislivello picks one of two radio buttons, and false selects m_rbInclinata.
            if (Properties.Settings.Default.IsDislivello)
            {
                m_rbDislivello.IsChecked = true;
            }
            else
            {
                m_rbInclinata.IsChecked = true;
            }

            bool bElabPianoQ = Properties.Settings.Default.IsElabPianoQ;
            m_ckElabPianoQ.IsChecked = bElabPianoQ;

            m_txtCaposaldo.Text = Properties.Settings.Default.Caposaldo;
            m_txtQuota.Text = Properties.Settings.Default.QuotaCaposaldo.ToString("f3");
            // The Caposaldo and quota boxes start enabled only when IsElabPianoQ is set, the same
            // rule m_ckElabPianoQ_Checked applies on later toggles.
            m_txtCaposaldo.IsEnabled = bElabPianoQ;
            m_txtQuota.IsEnabled = bElabPianoQ;
            m_txtNumCifreDec.Text = Properties.Settings.Default.NumeroCifreDec.ToString();

            m_ckRotoFid.IsChecked = Properties.Settings.Default.RototraslaFiduciali;
            m_ckMatCovZero.IsChecked = Properties.Settings.Default.IsMatrCovZero;
            m_ckViewCoordSess.IsChecked = Properties.Settings.Default.IsViewWgs84Sess;
            m_ckExpPregeoDistRidotta.IsChecked = Properties.Settings.Default.IsExportPregeoDistRid;

            m_ckElabGauss.IsChecked = Properties.Settings.Default.IsElabGaussBoaga;

            m_ckPntLayerComm.IsChecked = Properties.Settings.Default.DrawPointsonCommentLayer;
            m_ckPntLikeBlock.IsChecked = Properties.Settings.Default.PointsAsBlock;
            m_txtCerchioStazioni.Text = Properties.Settings.Default.RadiusCerchiStazioni.ToString("f2");
            m_txtTestoStazioni.Text = Properties.Settings.Default.HeightTestiStazioni.ToString("f2");
            m_txtCerchioPunti.Text = Properties.Settings.Default.RadiusCerchiPunti.ToString("f2");
            m_txtTestoPunti.Text = Properties.Settings.Default.HeightTestiPunti.ToString("f2");
            m_txtCerchioPF.Text = Properties.Settings.Default.RadiusCerchiPF.ToString("f2");
            m_txtTestoPF.Text = Properties.Settings.Default.HeightTestiPF.ToString("f2");
            m_txtTestoQuote.Text = Properties.Settings.Default.HeightTestiQuote.ToString("f2");

            m_txtEstratto.Text = Properties.Settings.Default.HeightTestiEstratto.ToString("f2");
            m_txtEstrVertex.Text = Properties.Settings.Default.HeightVerticiEstratto.ToString("f2");

            m_txtCommenti.Text = Properties.Settings.Default.HeightTestiCommenti.ToString("f2");
            string csTag = Properties.Settings.Default.LineStyleCollegamenti;
            // Selects the item whose Tag text equals the saved LineStyleCollegamenti. If none
            // matches, the combo selection is left as it was.
            foreach (ComboBoxItem cbItem in m_cmbCollStyle.Items)
            {
                if (cbItem.Tag.ToString() == csTag)
                {
                    m_cmbCollStyle.SelectedItem = cbItem;
                    break;
                }
            }

            m_ckPartPropColor.IsChecked = Properties.Settings.Default.DrawPropostaColor;
            m_txtPathPregeo.Text = Properties.Settings.Default.PathPregeo;

            //load dati per da pregeo con carimento automatico
            m_cProvince = new CollectionView(Program.Province);
            m_cmbProv.ItemsSource = m_cProvince;
            // PregeoSelect maps 3, 2 and 1 to their radio buttons. Any other value, including 0,
            // selects m_rbPregeo105, which the OK handler stores back as 0.
            if (Properties.Settings.Default.PregeoSelect == 3)
                m_rbPregeo160APag.IsChecked = true;
            else if (Properties.Settings.Default.PregeoSelect == 2)
                m_rbAutomatic.IsChecked = true;
            else if (Properties.Settings.Default.PregeoSelect == 1)
                m_rbPregeo160.IsChecked = true;
            else
                m_rbPregeo105.IsChecked = true;

            // An empty saved province leaves the combo selection untouched.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.PregeoProvincia))
            {
                m_cmbProv.SelectedValue = Properties.Settings.Default.PregeoProvincia;
            }
        }

        /// <summary>
        /// Nothing is written until the Caposaldo check passes, so a rejected click leaves every
        /// setting unchanged and the dialog open.
        /// </summary>
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The point name is looked up in Program.EngineMng only when m_ckElabPianoQ is
            // checked. Unchecked, any Caposaldo text is accepted and stored.
            if ((bool)m_ckElabPianoQ.IsChecked && 
                !Program.EngineMng.ExistPoint(m_txtCaposaldo.Text))
            {
                Program.MessageBox(LanguageRes.Language.msgAttPoint + " " +m_txtCaposaldo.Text+" "+ LanguageRes.Language.msgNotFound);
                return;
            }
            Properties.Settings.Default.IsDislivello = (bool)m_rbDislivello.IsChecked;
            Properties.Settings.Default.IsElabPianoQ = (bool)m_ckElabPianoQ.IsChecked;

            Properties.Settings.Default.Caposaldo = m_txtCaposaldo.Text;
            Properties.Settings.Default.QuotaCaposaldo = AnUtility.ConvertToDouble(m_txtQuota.Text);
            // The digit count goes through ConvertToDouble and an int cast, which truncates: a
            // parsed 2.7 is stored as 2.
            Properties.Settings.Default.NumeroCifreDec = (int)AnUtility.ConvertToDouble(m_txtNumCifreDec.Text);

            Properties.Settings.Default.RototraslaFiduciali = (bool)m_ckRotoFid.IsChecked;
            Properties.Settings.Default.IsMatrCovZero = (bool)m_ckMatCovZero.IsChecked;
            Properties.Settings.Default.IsViewWgs84Sess = (bool)m_ckViewCoordSess.IsChecked;

            Properties.Settings.Default.IsExportPregeoDistRid = (bool)m_ckExpPregeoDistRidotta.IsChecked;

            Properties.Settings.Default.IsElabGaussBoaga = (bool)m_ckElabGauss.IsChecked;

            Properties.Settings.Default.DrawPointsonCommentLayer = (bool)m_ckPntLayerComm.IsChecked;
            Properties.Settings.Default.PointsAsBlock = (bool)m_ckPntLikeBlock.IsChecked;
            Properties.Settings.Default.RadiusCerchiStazioni = AnUtility.ConvertToDouble(m_txtCerchioStazioni.Text);
            Properties.Settings.Default.HeightTestiStazioni = AnUtility.ConvertToDouble(m_txtTestoStazioni.Text);
            Properties.Settings.Default.RadiusCerchiPunti = AnUtility.ConvertToDouble(m_txtCerchioPunti.Text);
            Properties.Settings.Default.HeightTestiPunti = AnUtility.ConvertToDouble(m_txtTestoPunti.Text);
            Properties.Settings.Default.RadiusCerchiPF = AnUtility.ConvertToDouble(m_txtCerchioPF.Text);
            Properties.Settings.Default.HeightTestiPF = AnUtility.ConvertToDouble(m_txtTestoPF.Text);
            Properties.Settings.Default.HeightTestiQuote = AnUtility.ConvertToDouble(m_txtTestoQuote.Text);
            Properties.Settings.Default.HeightTestiEstratto = AnUtility.ConvertToDouble(m_txtEstratto.Text);
            Properties.Settings.Default.HeightVerticiEstratto = AnUtility.ConvertToDouble(m_txtEstrVertex.Text);

            Properties.Settings.Default.DrawPropostaColor = (bool)m_ckPartPropColor.IsChecked;

            Properties.Settings.Default.HeightTestiCommenti = AnUtility.ConvertToDouble(m_txtCommenti.Text);
            // With no line style selected an empty tag is stored, which on the next load matches
            // no item unless one has an empty Tag.
            string csTag = "";
            if (m_cmbCollStyle.SelectedIndex != -1)
                csTag = (m_cmbCollStyle.SelectedItem as ComboBoxItem).Tag.ToString();
            Properties.Settings.Default.LineStyleCollegamenti = csTag;
            Properties.Settings.Default.PathPregeo = m_txtPathPregeo.Text;
            // A null province selection keeps the previously saved PregeoProvincia rather than
            // clearing it.
            if(m_cmbProv.SelectedValue != null)
            {
                string csValue = m_cmbProv.SelectedValue.ToString();
                Properties.Settings.Default.PregeoProvincia = csValue;
            }
            // This is the load mapping in reverse. The 105 button, or no checked button, stores 0.
            if (m_rbPregeo160APag.IsChecked == true)
                Properties.Settings.Default.PregeoSelect = 3;
            else if (m_rbAutomatic.IsChecked == true)
                Properties.Settings.Default.PregeoSelect = 2;
            else if (m_rbPregeo160.IsChecked == true)
                Properties.Settings.Default.PregeoSelect = 1;
            else
                Properties.Settings.Default.PregeoSelect = 0;

            // Save runs before the reinitialisation calls below, so they are reached only after
            // the new values are written to the user settings store.
            Properties.Settings.Default.Save();

            // After InitProperty and InitProcLib, the type-default loader is chosen from
            // PregeoSelect. A value of 3 calls LoadTipoAgg106APag208 and 1 calls LoadTipoAgg106,
            // while 0 and 2 both fall to LoadTipoAgg.
            Program.InitProperty();
            Program.EngineMng.InitProcLib();

            //Carico valori default sigle e tipi pregeo
            if (Properties.Settings.Default.PregeoSelect == 3)
                Program.LoadTipoAgg106APag208();
            else if (Properties.Settings.Default.PregeoSelect == 1)
                Program.LoadTipoAgg106();
            else
                Program.LoadTipoAgg();

            DialogResult = true;
            Close();
        }

        private void m_btnSelectFolder_Click(object sender, RoutedEventArgs e)
        {
            // Uses the Windows Forms folder picker, with its owner obtained by passing this
            // window's owner handle to Control.FromHandle. Cancel leaves m_txtPathPregeo as it
            // was.
            FolderBrowserDialog fbDlg = new FolderBrowserDialog();
            System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(this);
            IWin32Window hwnd = System.Windows.Forms.Control.FromHandle(wih.Owner);
            if (fbDlg.ShowDialog(hwnd) == System.Windows.Forms.DialogResult.Cancel)
                return;
            string csPath = fbDlg.SelectedPath;
            m_txtPathPregeo.Text = csPath;
        }

        private void m_btnAdd_Click(object sender, RoutedEventArgs e)
        {
            ChangeValues(0.1);
        }

        private void m_btnSub_Click(object sender, RoutedEventArgs e)
        {
            ChangeValues(-0.1);
        }

        /// <summary>
        /// Adds dIncr to nine boxes: the station circle and text, the point circle and text, the PF
        /// circle and text, m_txtTestoQuote, m_txtCommenti and m_txtEstratto; m_txtEstrVertex is
        /// not touched. Any result under 0.01 is reset to 0.1 rather than clamped. For example,
        /// 0.10 minus 0.1 gives 0, which becomes 0.10 again, and 0.05 minus 0.1 gives -0.05, which
        /// also becomes 0.10.
        /// </summary>
        private void ChangeValues(double dIncr)
        {
            //Increment delle dimensioni
            double dVal = AnUtility.ConvertToDouble(this.m_txtCerchioStazioni.Text) + dIncr;
            if (dVal < 0.01)
                dVal = 0.1;
            // Each result is written back with two decimals, so the next click parses the rounded
            // text rather than the raw sum.
            this.m_txtCerchioStazioni.Text = dVal.ToString("f2");
            dVal = AnUtility.ConvertToDouble(this.m_txtTestoStazioni.Text) + dIncr;
            if (dVal < 0.01)
                dVal = 0.1;
            this.m_txtTestoStazioni.Text = dVal.ToString("f2");

            dVal = AnUtility.ConvertToDouble(this.m_txtCerchioPunti.Text) + dIncr;
            if (dVal < 0.01)
                dVal = 0.1;
            this.m_txtCerchioPunti.Text = dVal.ToString("f2");
            dVal = AnUtility.ConvertToDouble(this.m_txtTestoPunti.Text) + dIncr;
            if (dVal < 0.01)
                dVal = 0.1;
            this.m_txtTestoPunti.Text = dVal.ToString("f2");

            dVal = AnUtility.ConvertToDouble(this.m_txtCerchioPF.Text) + dIncr;
            if (dVal < 0.01)
                dVal = 0.1;
            this.m_txtCerchioPF.Text = dVal.ToString("f2");
            dVal = AnUtility.ConvertToDouble(this.m_txtTestoPF.Text) + dIncr;
            if (dVal < 0.01)
                dVal = 0.1;
            this.m_txtTestoPF.Text = dVal.ToString("f2");

            dVal = AnUtility.ConvertToDouble(this.m_txtTestoQuote.Text) + dIncr;
            if (dVal < 0.01)
                dVal = 0.1;
            this.m_txtTestoQuote.Text = dVal.ToString("f2");

            dVal = AnUtility.ConvertToDouble(this.m_txtCommenti.Text) + dIncr;
            if (dVal < 0.01)
                dVal = 0.1;
            this.m_txtCommenti.Text = dVal.ToString("f2");

            dVal = AnUtility.ConvertToDouble(this.m_txtEstratto.Text) + dIncr;
            if (dVal < 0.01)
                dVal = 0.1;
            this.m_txtEstratto.Text = dVal.ToString("f2");
        }

        /// <summary>
        /// Comparing IsChecked with true makes a null state count as unchecked, which disables both
        /// boxes.
        /// </summary>
        private void m_ckElabPianoQ_Checked(object sender, RoutedEventArgs e)
        {
            bool bIsEnable = (m_ckElabPianoQ.IsChecked == true);
            m_txtCaposaldo.IsEnabled = bIsEnable;
            m_txtQuota.IsEnabled = bIsEnable;
        }

        /// <summary>
        /// Only a confirmed colour dialog changes anything. The nine indices are copied into
        /// Properties.Settings.Default in memory, and this handler calls no Save, so they reach
        /// disk only if OK is pressed afterwards.
        /// </summary>
        private void m_btnColorLayers_Click(object sender, RoutedEventArgs e)
        {
            AnLayersColorMngDlg colorDlg = new AnLayersColorMngDlg();
            if (!Program.ShowDialog(colorDlg))
                return;
            Properties.Settings.Default.LayerCerchiStazioniColorIndex = colorDlg.m_nCerchiStazioni;
            Properties.Settings.Default.LayerTestiStazioniColorIndex = colorDlg.m_nNomiStazioni;

            Properties.Settings.Default.LayerCerchiPuntiColorIndex = colorDlg.m_nCerchiPunti;
            Properties.Settings.Default.LayerTestiPuntiColorIndex = colorDlg.m_nNomiPunti;

            Properties.Settings.Default.LayerPianoQuotatoColorIndex = colorDlg.m_nQuote;
            Properties.Settings.Default.LayerCommentiColorIndex = colorDlg.m_nCommenti;

            Properties.Settings.Default.LayerRILFiducialiColorIndex = colorDlg.m_nFiduciali;
            Properties.Settings.Default.LayerCollFiducialiColorIndex = colorDlg.m_nCollFid;
            Properties.Settings.Default.LayerReteRilievoColorIndex = colorDlg.m_nCollStazioni;

        }

        /// <summary>
        /// Hands off to Program.PromptMng.SetPoinStyle and reads or changes no control or setting
        /// of this dialog.
        /// </summary>
        private void m_btnSelPointStyle_Click(object sender, RoutedEventArgs e)
        {
            Program.PromptMng.SetPoinStyle();
        }
    }
}
