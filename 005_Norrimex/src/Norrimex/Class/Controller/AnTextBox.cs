using System.Windows.Controls;

namespace Norrimex.Class.Controller
{
    /// <summary>
    /// The text box of the plug-in's dialogs (the e-mail field of the login dialog).
    /// </summary>
    public class AnTextBox : TextBox
    {
    }
}
