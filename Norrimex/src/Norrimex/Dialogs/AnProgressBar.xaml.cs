using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Threading;


namespace Norrimex.Dialogs
{
    /// <summary>
    /// Melbelix ProressBar
    /// </summary>
    public partial class AnProgressBar : Window
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AnProgressBar() 
        { 
            InitializeComponent();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nMax">Max Value</param>
        /// <param name="csMessage">Messaggio</param>
        public AnProgressBar(int nMax, string csMessage)
        {
            InitializeComponent();

            m_csProgressMessage.Content = csMessage;
            m_cProgressBar.Minimum = 0;
            m_cProgressBar.Maximum = nMax;
        }
        /// <summary>
        /// Imposta il valore della barra
        /// </summary>
        /// <param name="nValue">Valore</param>
        public void SetValue(int nValue)
        {
            // Invoke blocks the caller until the update runs, and Background priority lets the
            // window process layout and rendering while a long job runs on the same thread.
            m_cProgressBar.Dispatcher.Invoke(
                    () => m_cProgressBar.Value = nValue, DispatcherPriority.Background);
        }
        /// <summary>
        /// Imposta il messaggio di attesa
        /// </summary>
        /// <param name="csMessage"></param>
        public void SetMessage(string csMessage)
        {
            // Same dispatch as SetValue, so the message can be changed from a worker thread
            // without a cross-thread exception.
            m_cProgressBar.Dispatcher.Invoke(
                    () => m_csProgressMessage.Content = csMessage, DispatcherPriority.Background);
        }

        /// <summary>
        /// Imposta il colore di riempimento della barra di avanzamento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cProgressBar_Loaded(object sender, RoutedEventArgs e)
        {
            ProgressBar csProgressBar = (ProgressBar)sender;
            // The template must be applied before FindName can find the Animation part, and the
            // cast assumes the current theme's template has a Rectangle with that name.
            csProgressBar.ApplyTemplate();
            ((Rectangle)csProgressBar.Template.FindName("Animation", csProgressBar)).Fill = System.Windows.Media.Brushes.LightSteelBlue;
        }
    }
}
