using System.Collections.Generic;
using System.Windows;

using DalneRex;

namespace Norrimex
{
	/// <summary>
	/// Interaction logic for AnReportErrorDlg.xaml
	/// </summary>
	public partial class AnReportErrorDlg : Window
	{
		/// <summary>
		/// The list is bound as-is. List&lt;T&gt; raises no change notifications, so later edits
		/// are not shown.
		/// </summary>
		public AnReportErrorDlg(List<AnData> cErrorList)
		{
			this.InitializeComponent();

			// Insert code required on object creation below this point.
			this.m_dgErrori.ItemsSource = cErrorList;
		}

		private void m_btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}
	}
}
