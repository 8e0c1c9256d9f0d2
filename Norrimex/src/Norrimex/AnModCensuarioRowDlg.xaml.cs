/*
 * Edits one census-model row in a dialog. The constructor fills the operation, quality and
 * main-area combos, and InitInterface copies the row's fields into the controls. OK runs Validate
 * and, only if it passes, copies the controls back into m_cRow and closes with DialogResult true.
 * Changing the operation switches which fields are editable. Hovering or focusing a control shows
 * a help title and description taken from m_cHelpLines by the control's Tag, with two indices
 * shifted for model type 2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Norrimex
{
    public partial class AnModCensuarioRowDlg : Window
    {
        /// <summary>
        /// The row being edited; InitInterface reads from it and the OK handler writes the accepted
        /// values back into it.
        /// </summary>
        private AnModCensRow m_cRow;
        /// <summary>
        /// Help entries loaded in InitInterface; each entry's Value is shown as the help title and
        /// Value2 as the description, indexed by a control's Tag.
        /// </summary>
        private List<AnData> m_cHelpLines;
        /// <summary>
        /// Model type from the caller; only value 2 changes behaviour here, by shifting two help
        /// indices in the mouse-enter handler.
        /// </summary>
        private int m_nModelType ;

        //---------------------------------------------------------------------
        public AnModCensuarioRowDlg(int nModelType,
                                    List<AnData> cOperazList,
                                    List<AnGlobalArea> cAreeEstratto, 
                                    ref AnModCensRow cRow)
        {
            InitializeComponent();
            m_nModelType = nModelType;
            m_cRow = cRow;

            m_cmbQualita.ItemsSource = Program.QualitaList;
            m_cmbOperazione.ItemsSource = cOperazList;
            m_cmbPrinc.ItemsSource = cAreeEstratto;
            InitInterface();
        }

        //---------------------------------------------------------------------
        private void InitInterface()
        {
            // Operation items are both shown and compared by Name, so the SelectionChanged handler
            // reads the operation code, such as O, S, V or C.
            m_cmbOperazione.DisplayMemberPath = "Name";
            m_cmbOperazione.SelectedValuePath = "Name";
            m_cmbOperazione.SelectedIndex = 0;

            // Quality items display Value2 but select and store by Value, so the row's Qualita
            // holds the Value, not the shown text.
            m_cmbQualita.DisplayMemberPath = "Value2";
            m_cmbQualita.SelectedValuePath = "Value";
            m_cmbQualita.SelectedIndex = 0;

            m_cmbPrinc.DisplayMemberPath = "Name";
            m_cmbPrinc.SelectedValuePath = "Name";

            // An empty or null OrigPrinc leaves the main-area combo untouched instead of clearing
            // it.
            if (!String.IsNullOrEmpty(m_cRow.OrigPrinc))
            {
                m_cmbPrinc.Text = m_cRow.OrigPrinc;
            }

            m_txtSub.Text = m_cRow.OrigSub;
            m_txtProvvisorio.Text = m_cRow.Provv;
            m_txtDef.Text = m_cRow.Definitiva;
            m_txtHa.Text = m_cRow.Ha;
            m_txtAa.Text = m_cRow.Aa;
            m_txtCa.Text = m_cRow.Ca;

           
            // Natura maps to the radio buttons: two spaces checks NS, "SN" checks SN, and any
            // other value, including null or empty, checks SR.
            if (m_cRow.Natura == "  ")      
            {
                m_rbSN.IsChecked = false;
                m_rbSR.IsChecked = false;
                m_rbNS.IsChecked = true;
            }
            else if (m_cRow.Natura == "SN")
            {
                m_rbSN.IsChecked = true;
                m_rbSR.IsChecked = false;
                m_rbNS.IsChecked = false;
            }
            else
            {
                m_rbSN.IsChecked = false;
                m_rbSR.IsChecked = true;
                m_rbNS.IsChecked = false;
            }

            m_txtLottiProvv.Text = m_cRow.LottiProvv;
            m_txtLottiDef.Text = m_cRow.LottiDef;

            // Quality is matched by Value; an empty or null Qualita keeps the first entry selected
            // above.
            if (!String.IsNullOrEmpty(m_cRow.Qualita))
            {
                m_cmbQualita.SelectedValue = m_cRow.Qualita;
            }

            m_txtClasse.Text = m_cRow.Classe;

            // Entry 0 is the default help shown when the dialog opens, before any control is
            // hovered or focused.
            AnPregeoMng.LoadModCensHelp(out m_cHelpLines);
            AnData data = m_cHelpLines[0];
            m_lblHelpTitle.Text = data.Value.ToString();
            m_lblHelpDescr.Text = data.Value2.ToString();
        }
        
        //---------------------------------------------------------------------
        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        //---------------------------------------------------------------------
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Validation runs before any field is copied, so a rejected entry leaves the row
            // exactly as it was.
            if( Validate() == false ) return;

            m_cRow.Operazione = m_cmbOperazione.Text;
            m_cRow.OrigPrinc = m_cmbPrinc.Text; 
            m_cRow.OrigSub = m_txtSub.Text;
            m_cRow.Provv = m_txtProvvisorio.Text;
            m_cRow.Definitiva = m_txtDef.Text;
            m_cRow.Ha = m_txtHa.Text;
            m_cRow.Aa = m_txtAa.Text;
            m_cRow.Ca = m_txtCa.Text;
            

             // Reverses the mapping used when loading: NS writes two spaces, SN writes "SN", and
             // anything else writes "SR".
             if (m_rbNS.IsChecked.Value)
                m_cRow.Natura = "  ";
            else if( m_rbSN.IsChecked.Value)    
                m_cRow.Natura = "SN";
            else
                m_cRow.Natura = "SR";

            

            m_cRow.LottiProvv = m_txtLottiProvv.Text;
            m_cRow.LottiDef = m_txtLottiDef.Text;
            // Stores the selected item's Value, not the displayed Value2.
            m_cRow.Qualita = m_cmbQualita.SelectedValue.ToString();
            m_cRow.Classe = m_txtClasse.Text;

            this.DialogResult = true;
            this.Close();
        }

        //---------------------------------------------------------------------
        private bool Validate()
        {
            // Checks run in the order HA, AA, CA; the first over-long field shows a message, takes
            // focus and stops the save. Only length is checked, so empty fields pass; for example,
            // HA "123456" (6 characters) is rejected while "12345" passes.
            if ( m_txtHa.Text.Length > 5)
            {
                System.Windows.MessageBox.Show("La lunghezza di HA non può superare i 5 caratteri");
                m_txtHa.Focus();
                return false;
            }
            if (m_txtAa.Text.Length > 2)
            {
                System.Windows.MessageBox.Show("La lunghezza di AA non può superare i 2 caratteri");
                m_txtAa.Focus();
                return false;
            }
            if (m_txtCa.Text.Length > 2)
            {
                System.Windows.MessageBox.Show("La lunghezza di CA non può superare i 2 caratteri");
                m_txtCa.Focus();
                return false;
            }

            return true;
        }
       
        //---------------------------------------------------------------------
        private void m_cmbOperazione_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each code sets which fields may be edited. O allows main area, sub, surface, nature
            // SN/SR, quality and class. S locks all but the two lot fields and enables only NS. V
            // opens surface, SN/SR and lots. C opens provisional, definitive, surface, SN/SR and
            // lots. Codes other than these four change nothing.
            string op = m_cmbOperazione.SelectedValue.ToString();
            if (op == "O")
            {
                m_cmbPrinc.IsReadOnly = false;
                m_txtSub.IsReadOnly = false;

                m_txtProvvisorio.IsReadOnly = true;
                m_txtDef.IsReadOnly = true;
                m_txtHa.IsReadOnly = false;
                m_txtAa.IsReadOnly = false;
                m_txtCa.IsReadOnly = false;

                m_rbSN.IsEnabled = true;
                m_rbSR.IsEnabled = true;
                m_rbNS.IsEnabled = false;

                m_txtLottiDef.IsReadOnly = true;
                m_txtLottiProvv.IsReadOnly = true;

                m_cmbQualita.IsReadOnly = false;
                m_txtClasse.IsReadOnly = false;
            }
            else  if (op == "S")
            {
                m_cmbPrinc.IsReadOnly = true;
                m_txtSub.IsReadOnly = true;

                m_txtProvvisorio.IsReadOnly = true;
                m_txtDef.IsReadOnly = true;
                m_txtHa.IsReadOnly = true;
                m_txtAa.IsReadOnly = true;
                m_txtCa.IsReadOnly = true;

                m_rbSN.IsEnabled = false;
                m_rbSR.IsEnabled = false;
                m_rbNS.IsEnabled = true;

                m_txtLottiDef.IsReadOnly = false;
                m_txtLottiProvv.IsReadOnly = false;

                m_cmbQualita.IsReadOnly = true;
                // S, V and C reset quality to the first entry as well as locking it, so a quality
                // chosen under O is not kept.
                m_cmbQualita.SelectedIndex = 0;
                m_txtClasse.IsReadOnly = true;
            }
            else if (op == "V")
            {
                m_cmbPrinc.IsReadOnly = true;
                m_txtSub.IsReadOnly = true;

                m_txtProvvisorio.IsReadOnly = true;
                m_txtDef.IsReadOnly = true;
                m_txtHa.IsReadOnly = false;
                m_txtAa.IsReadOnly = false;
                m_txtCa.IsReadOnly = false;

                m_rbSN.IsEnabled = true;
                m_rbSR.IsEnabled = true;

                m_txtLottiDef.IsReadOnly = false;
                m_txtLottiProvv.IsReadOnly = false;

                m_cmbQualita.IsReadOnly = true;
                m_cmbQualita.SelectedIndex = 0;
                m_txtClasse.IsReadOnly = true;
            }
            else if (op == "C")
            {
                m_cmbPrinc.IsReadOnly = true;
                m_txtSub.IsReadOnly = true;

                m_txtProvvisorio.IsReadOnly = false;
                m_txtDef.IsReadOnly = false;
                m_txtHa.IsReadOnly = false;
                m_txtAa.IsReadOnly = false;
                m_txtCa.IsReadOnly = false;

                m_rbSN.IsEnabled = true;
                m_rbSR.IsEnabled = true;
                m_rbNS.IsEnabled = false;

                m_txtLottiDef.IsReadOnly = false;
                m_txtLottiProvv.IsReadOnly = false;

                m_cmbQualita.IsReadOnly = true;
                m_cmbQualita.SelectedIndex = 0;
                m_txtClasse.IsReadOnly = true;
            }
        }
        
        //---------------------------------------------------------------------
        private void m_cmbOperazione_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The sender's Tag picks the help entry; Convert.ToInt32 turns a null Tag into 0,
            // which shows the default entry.
            int nIndex = Convert.ToInt32((sender as System.Windows.Controls.Control).Tag);
            //Solo nel caso di Frazionamento viene aggiunta una riga nel csv
            //E di conseguenza sono slittati gli indici
            if (nIndex == 11 && m_nModelType == 2)
                nIndex = 9;
            else if (nIndex == 12 && m_nModelType == 2)
                nIndex = 10;
                
            // For example, with model type 2 a control tagged 12 shows m_cHelpLines[10]; with any
            // other model type it shows m_cHelpLines[12].
            AnData data = m_cHelpLines[nIndex];
            m_lblHelpTitle.Text = data.Value.ToString();
            m_lblHelpDescr.Text = data.Value2.ToString();
        }

        //---------------------------------------------------------------------
        private void m_cmbOperazione_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        //---------------------------------------------------------------------
        private void m_cmbOperazione_GotFocus(object sender, RoutedEventArgs e)
        {
            // The mouse-enter handler never reads its event argument, so passing null lets
            // keyboard focus show the same help as hovering.
            m_cmbOperazione_MouseEnter(sender, null);
        }

        //---------------------------------------------------------------------
        private void image1_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Program.ShowDialog(new AnCalcolatriceDlg());
        }
    }
}
