using System.Windows;

namespace Norrimex
{
    /// <summary>
    /// The launcher's WPF application: LaunchNorrimex.Program.Main creates it and runs the chooser
    /// window in it (Main is the program's own, so there is no App.xaml).
    /// </summary>
    public class App : Application
    {
    }
}
