/*
 * Lets the user edit, load or save a text, which starts as the string passed to the constructor.
 * Relazione stays null, unless set through the property, until Ok or Save succeeds. Ok rejects
 * empty text and turns each CRLF into a space, so the caller gets one line. Save writes the text
 * with its line breaks kept.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

namespace Norrimex
{
	/// <summary>
	/// Interaction logic for AnRelazioneDlg.xaml
	/// </summary>
	public partial class AnRelazioneDlg : Window
	{
        private string m_csRelazione;

        public string Relazione
        {
            get { return m_csRelazione; }
            set { m_csRelazione = value; }
        }

		public AnRelazioneDlg(string csRelazione)
		{
			this.InitializeComponent();
			m_txtRelazione.Text = csRelazione;
		}

		private void m_btnCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		private void m_btnOk_Click(object sender, RoutedEventArgs e)
		{
			m_csRelazione = m_txtRelazione.Text;
            if (string.IsNullOrEmpty(m_csRelazione))
            {
                Program.MessageBox(LanguageRes.Language.msgNoTextInsert);
                return;
            }
            // Only the "\r\n" pair is replaced, so "a\r\nb" becomes "a b", while a lone "\n"
            // stays.
            m_csRelazione = m_csRelazione.Replace("\r\n", " ");
            DialogResult = true;
            Close();
        }

		private void m_btnSaveRel_Click(object sender, RoutedEventArgs e)
		{
			// This also updates Relazione even if the dialog is later cancelled, so callers should
			// check DialogResult before reading it.
			m_csRelazione = m_txtRelazione.Text;
            if (string.IsNullOrEmpty(m_csRelazione))
            {
                Program.MessageBox(LanguageRes.Language.msgNoTextInsert);
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Txt files|*.txt|All files|*.*";
			if (dlg.ShowDialog().Value == false)
				return;

			// The StreamWriter overwrites an existing file and writes the raw textbox content, so
			// line breaks are not flattened here as they are on Ok.
			System.IO.StreamWriter write = new System.IO.StreamWriter(dlg.FileName);
			write.Write(m_csRelazione);
			write.Close();
		}

		private void m_btnOpenRel_Click(object sender, RoutedEventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Txt files|*.txt|Dat files|*.dat|Csv files|*.csv|All files|*.*";
			if (dlg.ShowDialog().Value == false)
				return;
			
			System.IO.StreamReader read = new System.IO.StreamReader(dlg.FileName);
			// Loaded text is flattened the same way as on Ok before it replaces the textbox
			// content.
			m_txtRelazione.Text = read.ReadToEnd().Replace("\r\n", " ");
			read.Close();
		}

		private void m_txtRelazione_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{}
	}
}
