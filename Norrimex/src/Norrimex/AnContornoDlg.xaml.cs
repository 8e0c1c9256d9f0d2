/*
 * A WPF dialog that edits the vertex list of a contour and, on OK, hands it to the engine's
 * DrawContorno. The constructor stops the program listener. Closing by any route other than OK
 * restarts it in OnClosed, while the OK path restarts it itself after drawing. The points
 * collection comes from the caller, so every add or insert here changes the caller's list too.
 * Points come from interactive sampling, from typed names, or from Insert rows placed above the
 * selected row.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using DalneRex;
using Norrimex.LanguageRes;

namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnContornoDlg.xaml
    /// </summary>
    public partial class AnContornoDlg : Window
    {
        /// <summary>
        /// Filled from the text boxes only when OK passes validation stage; callers read it after
        /// the dialog closes.
        /// </summary>
        public string Particella
        {
            get { return m_csPart; }
            set { m_csPart = value; }
        }
        public string PartMadre
        {
            get { return m_csPartMadre; }
            set { m_csPartMadre = value; }
        }
        public string Commento
        {
            get { return m_csCommento; }
            set { m_csCommento = value; }
        }

        /// <summary>
        /// Seeded from the polygon's Name when a polygon is given, shown in m_txtName on load, then
        /// replaced by the text box value on OK.
        /// </summary>
        string m_csCommento = "";
        string m_csPart = "";
        string m_csPartMadre = "";

        /// <summary>
        /// Style and colour codes stamped on points added by sampling or by the append button; the
        /// combo boxes overwrite them with the selected item's text.
        /// </summary>
        string m_csStyleDefault = "C";
        string m_csColorDefault = "N";

        ObservableCollection<AnGlobalPoint> m_cPointsList;

        bool m_bIsNew;
        /// <summary>
        /// May be null; it is passed unchanged to DrawContorno together with m_bIsNew.
        /// </summary>
        AnPolygon m_cPoly;

        public AnContornoDlg(AnPolygon cPoly, ref ObservableCollection<AnGlobalPoint> cPointsList, string csPart, string csPartMadre, double dArea,double dPerimetro,bool bIsNew)
        {
            InitializeComponent();

            Program.StopListner();
            m_cPoly = cPoly;
            if (cPoly != null)
            {
                m_csCommento = cPoly.Name;
            }
            m_bIsNew = bIsNew;

            m_cPointsList = cPointsList;
            m_dgPoints.ItemsSource = m_cPointsList;

            // A zero value leaves the text box as defined in XAML; otherwise three decimals are
            // shown, e.g. 12.3456 becomes "12.346" with the current culture's separator.
            if (dArea != 0)
            {
                m_txtArea.Text = dArea.ToString("f3");
            }
            if (dPerimetro != 0)
            {
                m_txtPerimetro.Text = dPerimetro.ToString("f3");
            }

            m_txtPart.Text = csPart;
            m_txtPartMadre.Text = csPartMadre;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            m_txtName.Text = m_csCommento;
        }

        /// <summary>
        /// Set only by OK, so that OnClosed does not restart the listener before DrawContorno has
        /// run.
        /// </summary>
        bool m_bClosedByOk = false;

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (!m_bClosedByOk)
                Program.StartListner();
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // OnClosed restarts the listener.
            this.Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            Program.StopListner();
            m_csCommento = m_txtName.Text;
            this.Particella = m_txtPart.Text;
            this.PartMadre = m_txtPartMadre.Text;

            // A contour needs at least two points; with zero or one the message is shown and the
            // dialog stays open.
            if (this.m_cPointsList.Count <= 1)
            {
                //scelta un solo vertice.
                Program.MessageBox(LanguageRes.Language.msgSelTwoPoints);
                return;
            }

            //controlli vari sui nomi dei punti
            for (int i = 0; i < this.m_cPointsList.Count; i++)
            {
                AnGlobalPoint point = this.m_cPointsList[i];
                if (string.IsNullOrEmpty(point.Nome))
                {
                    Program.MessageBox(LanguageRes.Language.msgNamePointRow + " " + (i + 1).ToString() + " " + LanguageRes.Language.msgNotInsert);
                    return;
                }
                if (Program.EngineMng.ExistPoint(point.Nome) == false)
                {
                    Program.MessageBox(LanguageRes.Language.msgAttPoint + " " + point.Nome + " " + LanguageRes.Language.msgNotFound);
                    return;
                }
            }

            // The flag must be set before Close, because Close runs OnClosed synchronously;
            // drawing uses values already copied into fields.
            m_bClosedByOk = true;
            this.Close();

            //richiamo la routine di creazione del contorno.
            Program.EngineMng.DrawContorno(m_bIsNew, m_cPoly, this.Commento, this.Particella, this.PartMadre, m_cPointsList);

            Program.StartListner();
        }

        bool m_bIsActive = false;
        private void m_btnCampiona_Click(object sender, RoutedEventArgs e)
        {
            // Blocks a second sampling session while one is running.
            if (m_bIsActive) return;

            try
            {
                this.Hide();

                e.Handled = true;
                this.IsEnabled = false;
                m_bIsActive = true;

                string csName;
                // Each call returns a name to add until SelectPointName returns a positive value,
                // which ends the session.
                while(true)
                {
                    if (AnMenuController.SelectPointName(out csName) > 0)
                        break;

                    AnGlobalPoint point = new AnGlobalPoint(csName,"");
                    point.Colore = m_csColorDefault;
                    point.Stile = m_csStyleDefault;

                    m_cPointsList.Add(point);
                }
                // On an exception, points added before the failure stay in the list.
                this.IsEnabled = true;
                m_bIsActive = false;

                m_dgPoints.ItemsSource = m_cPointsList;
                m_dgPoints.Items.Refresh();
            }
            catch (Exception ex)
            {
                Program.MessageBox(ex.Message);
                this.IsEnabled = true;
                m_bIsActive = false;
            }
            finally
            {
                // The window is shown again whether sampling ended normally or failed.
                Show();
            }
        }

        /// <summary>
        /// Reaches the grid's ScrollViewer through its first visual child; any failure is ignored
        /// and the grid stays where it is.
        /// </summary>
        private void DataGridSrollToEnd()
        {
            try
            {
                if (m_dgPoints.Items.Count > 0)
                {
                    var border = VisualTreeHelper.GetChild(m_dgPoints, 0) as Decorator;
                    if (border != null)
                    {
                        var scroll = border.Child as ScrollViewer;
                        if (scroll != null) scroll.ScrollToEnd();
                    }
                }
            }
            catch
            {
            }
        }

        private void m_cmbRowColor_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBoxItem item = m_cmbRowColor.SelectedItem as ComboBoxItem;
            // Stores the item's content text as the new default colour code.
            m_csColorDefault = item.Content.ToString();
        }

        private void m_cmbRowStyle_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBoxItem item = m_cmbRowStyle.SelectedItem as ComboBoxItem;
            m_csStyleDefault = item.Content.ToString();
        }

        /// <summary>
        /// Appends at the end of the list using the current colour and style defaults; an empty
        /// name is rejected.
        /// </summary>
        private void m_btnAccoda_Click(object sender, RoutedEventArgs e)
        {
            string csName = m_txtPointName.Text;
            if (string.IsNullOrEmpty(csName))
            {
                Program.MessageBox(LanguageRes.Language.msgvertexNameNoIns);
                return;
            }

            AnGlobalPoint point = new AnGlobalPoint(csName,"");
            point.Colore = m_csColorDefault;
            point.Stile = m_csStyleDefault;

            m_cPointsList.Add(point);

            m_dgPoints.ItemsSource = m_cPointsList;
            m_dgPoints.Items.Refresh();
        }

        private void m_dgPoints_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert acts only when a row is selected.
            if (m_dgPoints.SelectedIndex == -1)
                return;

            if (e.Key == Key.Insert)
            {
                AddNewRow("");
                return;
            }
        }

        /// <summary>
        /// Inserts at the selected index, so the new point goes before the selected one, e.g.
        /// selection at 2 puts the new point at 2 and moves the old one to 3. No colour or style is
        /// set, and an empty name fails OK validation until edited.
        /// </summary>
        private void AddNewRow(string csName)
        {
            if (m_dgPoints.SelectedItems.Count == 0)
                return;

            int iIndex = m_dgPoints.SelectedIndex;

            m_cPointsList.Insert(iIndex, new AnGlobalPoint(csName,""));
        }

        private void m_btnAdd_Click(object sender, RoutedEventArgs e)
        {
            AddNewRow("");
        }

        protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
        {
            // Returning null gives the window no automation peer, so UI automation clients do not
            // see its content.
            return null;
        }
    }
}
