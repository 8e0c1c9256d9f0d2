/*
 * Help preview dialog whose checkbox mirrors the stored ViewIntro setting. Loading copies the
 * setting into the box. Cancelling writes the box's state back and closes with a false result. The
 * view button starts a process that opens a video link.
 */
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;

namespace Norrimex
{
  /// <summary>
  /// Interaction logic for AnHelpPreviewDlg.xaml
  /// </summary>
  public partial class AnHelpPreviewDlg : Window
  {
    public AnHelpPreviewDlg()
    {
      InitializeComponent();
    }

    private void m_btnCancel_Click( object sender, RoutedEventArgs e )
    {
      bool bCheck = ( bool )m_ckStartView.IsChecked;
      Properties.Settings.Default.ViewIntro = bCheck;
      // Saving persists the changed setting so the choice is still there the next time the program
      // runs.
      Properties.Settings.Default.Save();
      DialogResult = false;
      Close();
    }

    private void m_linkVideo1_MouseDown( object sender, MouseButtonEventArgs e )
    {

    }

    private void Window_Loaded( object sender, RoutedEventArgs e )
    {
      m_ckStartView.IsChecked = Properties.Settings.Default.ViewIntro;
    }

    private void m_btnView_Click( object sender, RoutedEventArgs e )
    {
      Process yt = new Process();
      yt.StartInfo.FileName = "http://youtu.be/SoeAlSQLUUg";
      yt.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
      yt.StartInfo.Verb = "Open";
      yt.Start();
    }
  }

}
