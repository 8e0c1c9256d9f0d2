/*
 * Code-behind for an information palette that shows the product title and version and offers links
 * to help, updates, support, web pages and the other palettes. Palette-switch links call into
 * Program, while most external links build a ProcessStartInfo with the Open verb for a web or mail
 * address and start it. The owner must call InitializeControls after construction to set the
 * culture-dependent panel and the version label, and GetAssemblyAttribute supplies the title from
 * the metadata of the executing assembly.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using Norrimex.Properties;
using System.Reflection;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnPaletteInfo.xaml
    /// </summary>
    /// 
    public partial class AnPaletteInfo : System.Windows.Controls.UserControl
    {

        public AnPaletteInfo()
        {
            // This only builds the visual tree; the version label and the culture-dependent panel
            // keep their XAML defaults until InitializeControls runs.
            InitializeComponent();
        }

        /// <summary>
        /// Get Assembly Attribute
        /// </summary>
        /// <typeparam name="T">Attribute </typeparam>
        /// <param name="assembly">Assembly </param>
        /// <returns>Attribute</returns>
        public static T GetAssemblyAttribute<T>(Assembly assembly) where T : System.Attribute
        {
            // GetCustomAttributes returns the matching attributes as an object array; the first is
            // cast to T, and an empty result yields null, so callers must check for null as
            // InitializeControls does.
            object[] attributes = assembly.GetCustomAttributes(typeof(T), true);
            if (null == attributes || attributes.Length == 0) return null;

            return (T)attributes[0];
        }


        internal void InitializeControls()
        {
            // This is an exact, case-sensitive string match: only the setting value en-US hides
            // m_pnlPregeo, and any other value, such as en-us or it-IT, leaves it visible.
            if (Settings.Default.g_csCurrentCulture == "en-US")
            {
                m_pnlPregeo.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_pnlPregeo.Visibility = Visibility.Visible;
            }

            //Versione Applicazione
            string appProdName = "Analist 2022";
            Assembly applicationAssembly = Assembly.GetExecutingAssembly();
            AssemblyTitleAttribute title = GetAssemblyAttribute<AssemblyTitleAttribute>(applicationAssembly);
            // The literal assigned above stays as the product name only when the assembly carries
            // no AssemblyTitleAttribute.
            if (title != null) appProdName = title.Title;
            Version applicationVersion = applicationAssembly.GetName().Version;
            LblVer.Text = string.Format("{0} Ver {1}.{2}.{3}.{4} (64 Bit)", appProdName, applicationVersion.Major, applicationVersion.Minor, applicationVersion.Build, applicationVersion.Revision);
        
        }

        /// <summary>
        /// link Palette Libretto MouseDown
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">MouseButtonEventArgs </param>
        private void m_linkPaletteLibretto_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewLibretto();
        }
        /// <summary>
        /// link palette proposal MouseDown
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">MouseButtonEventArgs </param>
        private void m_linkPaletteProposta_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewProposta();
        }
        /// <summary>
        ///  link paletteInDocfa MouseDown
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">MouseButtonEventArgs </param>
       private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Program.ViewInDocfa();
        }

        private void m_linkHelp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // FileName here is a web address, not an executable, and the Open verb asks for the
            // handler registered for its scheme; the handlers below repeat this pattern for other
            // web and mail targets.
            ProcessStartInfo pr = new ProcessStartInfo
            {
                FileName = @"http://help.vendor.example/guide",
                Verb = "Open",
                WindowStyle = ProcessWindowStyle.Normal
            };
            Process.Start(pr);
        }

        private void m_linkupdate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ProcessStartInfo processStartInfo1 = new ProcessStartInfo
            {
                FileName = @"http://www.vendor.example/update",
                Verb = "Open",
                WindowStyle = ProcessWindowStyle.Normal
            };
            Process.Start(processStartInfo1);
        }

        private void m_linkAssistenza_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A mailto target opens a new message in the default mail client, addressed to the
            // support mailbox.
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                FileName = "mailto:support@vendor.example",
                Verb = "Open",
                WindowStyle = ProcessWindowStyle.Normal
            };
            Process.Start(processStartInfo);
        }

        private void m_linkInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ProcessStartInfo processStartInfo6 = new ProcessStartInfo
            {
                FileName = "mailto:info@vendor.example",
                Verb = "Open",
                WindowStyle = ProcessWindowStyle.Normal,
            };
            Process.Start(processStartInfo6);
        }

        private void m_linkWebSite_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ProcessStartInfo processStartInfo7 = new ProcessStartInfo
            {
                FileName = @"http://www.vendor.example",
                Verb = "Open",
                WindowStyle = ProcessWindowStyle.Normal,
            };
            Process.Start(processStartInfo7);
        }

        private void m_linkGroupProFac_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens a group page on a social network in the browser through the same scheme
            // handler.
            ProcessStartInfo processStartInfo3 = new ProcessStartInfo
            {
                FileName = @"https://www.facebook.com/#!/groups/000000000000000/",
                Verb = "Open",
                WindowStyle = ProcessWindowStyle.Normal
            };
            Process.Start(processStartInfo3);
        }

        private void m_linkStartView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Starts the launcher executable beside the executing assembly and passes INFO as its
            // argument; the path is made by plain concatenation of the folder path, a backslash
            // and the file name.
            AnUtility.ProcessStart(String.Concat(AnCommon.ExecutingAssemblyFolderPath, "\\LaunchNorrimex.exe"), "INFO", true);
        }

        private void m_linkVideo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnMenuController.ShowVideo();
        }

        private void TextBlock_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // Switches to the utility palette; with the libretto, proposal and InDocfa handlers
            // above it gives this palette its navigation to the others.
            Program.ViewUtility();
        }

        private void m_linkSuppRemoto_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The target is the download address of a remote-support executable, so whether it is
            // saved or run is up to the handler registered for http.
            ProcessStartInfo processStartInfo4 = new ProcessStartInfo
            {
                FileName = @"http://www.vendor.example/Download/supporto/QuickSupport.exe",
                Verb = "Open",
                WindowStyle = ProcessWindowStyle.Normal
            };
            Process.Start(processStartInfo4);
        }

        private void m_linkManuale_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // This link and TextBlock_MouseDown_2 both open the same learning material through
            // AnCommon.DoLearnMelbelix.
            AnCommon.DoLearnMelbelix();
        }

        private void m_linkToolsForLand_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ProcessStartInfo processStartInfo2 = new ProcessStartInfo
            {
                FileName = @"http://www.terrain-suite.example/",
                Verb = "Open",
                WindowStyle = ProcessWindowStyle.Normal,
            };
            Process.Start(processStartInfo2);
        }

        private void TextBlock_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            AnCommon.DoLearnMelbelix();
        }
    }
}
