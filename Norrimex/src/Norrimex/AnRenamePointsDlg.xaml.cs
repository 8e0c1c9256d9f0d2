/*
 * Prompts for a single value in one of three modes set by the constructor flags: libretto name
 * when bIsPrint is true, point name when bIsName is true, and a numeric point number otherwise.
 * bIsPrint wins when both flags are true. Text modes return the text in LibrettoName, and numeric
 * mode returns it in PointName.
 */
using Windows = System.Windows;

namespace Norrimex
{
	public partial class AnRenamePointsDlg : Windows.Window
	{
		bool m_bIsPrint;
		bool m_bIsPntName;
		public int PointName;
		public string LibrettoName;

		public AnRenamePointsDlg(string csPointName, bool bIsPrint, bool bIsName = false)
		{
			InitializeComponent();
			m_txtPointName.Text = csPointName;
			if (bIsPrint)
			{
				m_bIsPrint = true;
				this.Title = "Nome Libretto";
				m_lblName.Content = "Libretto";
				m_btnOk.Content = "Ok";
			}
			else if(bIsName)
			{
				m_bIsPntName = true;
				this.Title = "Nome Punto";
				m_lblName.Content = "Nome";
			}
		}

		private void m_btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		private void m_btnOk_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (m_bIsPrint)
			{
				LibrettoName = m_txtPointName.Text;
				if (string.IsNullOrEmpty(LibrettoName))
				{
					Program.MessageBox(Norrimex.LanguageRes.Language.msgBlocketReq);
					return;
				}
			}
			else if (m_bIsPntName)
			{
				// Point-name mode also writes LibrettoName, so callers read that same field for
				// both text modes.
				LibrettoName = m_txtPointName.Text;
				if (string.IsNullOrEmpty(LibrettoName))
				{
					Program.MessageBox(Norrimex.LanguageRes.Language.msgNameReq);
					return;
				}
			}
			else
			{
				// The text is converted to a double and truncated, so "12.9" gives 12; a result of
				// 0 is rejected and the dialog stays open.
				PointName = (int)AnUtility.ConvertToDouble(m_txtPointName.Text);
				if (PointName == 0)
				{
					Program.MessageBox(Norrimex.LanguageRes.Language.msgFromNumberError);
					return;
				}
			}
			this.DialogResult = true;
			this.Close();
		}

		private void Window_Loaded(object sender, Windows.RoutedEventArgs e)
		{
			// Focusing and selecting the text lets the user replace the suggested value simply by
			// typing.
			m_txtPointName.Focus();
			m_txtPointName.SelectAll();
		}
	}
}
