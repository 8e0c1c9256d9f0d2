/*
 * Menu panel whose image clicks start program features: most send a command string through
 * Program.PromptMng, and the others call AnMenuController.RealTimeExecute, Program.ViewInfo or
 * Program.ViewProposta directly.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Norrimex
{
    /// <summary>
    /// Logica di interazione per AnMenuPluginUc.xaml
    /// </summary>
	public partial class AnMenuPluginUc : System.Windows.Controls.UserControl
    {
        #region Costruttore

        public AnMenuPluginUc()
        {
            this.InitializeComponent();
        }

        #endregion


        #region Event Handler

        /// <summary>
        /// No action is bound to this image.
        /// </summary>
        private void m_imgVideo_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }



        private void m_imgProject_MouseDown(object sender, MouseButtonEventArgs e)
        {
           // Every command string sent from this panel ends with a space after the command name.
           Program.PromptMng.SendCommand("_anppalette ");
        }

        private void m_imgReMap_MouseDown(object sender, MouseButtonEventArgs e)
        {
           Program.PromptMng.SendCommand("_remap ");
        }

        private void m_imgTracker_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.PromptMng.SendCommand("_tracker ");
        }

        private void m_imgmasterMap_MouseDown(object sender, MouseButtonEventArgs e)
        {
           Program.PromptMng.SendCommand("_mastermap ");
        }

        private void m_imgPhotoGram_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Norrimex.AnMenuController.RealTimeExecute();
        }

        private void m_imgInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewInfo();
        }

        private void m_imgProfac_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewProposta();
        }
        #endregion
    }
}
