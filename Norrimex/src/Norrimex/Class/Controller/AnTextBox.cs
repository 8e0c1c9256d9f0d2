// Text box of the login dialog (AnLoginAndActiveDlg.xaml, e-mail field); the dialog uses only
// what a WPF TextBox has (Text, SelectAll, Focus).
namespace Norrimex.Class.Controller
{
    public class AnTextBox : System.Windows.Controls.TextBox
    {
    }
}
