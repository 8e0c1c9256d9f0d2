/*
 * Starts the CAD program saved in the user settings directly, or otherwise opens a chooser window
 * for picking one. Main first sets the thread culture from a per-user registry value. It then
 * either calls StartAutocad with the saved AcadPath and exits, or hands control to the WPF dialog,
 * which saves the user's choice and calls back into StartAutocad. StartAutocad needs a start-up
 * script beside the launcher's own assembly and writes one the first time.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

namespace LaunchNorrimex
{
    public class Program
    {
        // The main entry point for the application
        [STAThread]
        public static int Main(string[] arguments)
        {
            // Runs before any window is created, so the dialog and its localized texts use the
            // chosen culture.
            InizializeLanguage();

            // The chooser is skipped only when no arguments were given, the intro was turned off
            // and the saved path still names an existing file.
            if ((arguments.Length == 0) && (!Properties.Settings.Default.ViewIntro) && File.Exists(Properties.Settings.Default.AcadPath))
            {
                try
                {
                    StartAutocad(Properties.Settings.Default.AcadPath);
                    return 0;
                }
                catch
                {
                    // AutoCAD could not be started: the chooser below opens, where the start can
                    // be tried again and its error is shown.
                }
            }

            bool bIsInfo = false;

            // Any argument opens the window in info mode, where a choice is saved but nothing is
            // started.
            if (arguments.Length != 0)
                bIsInfo = true;

            Norrimex.App app = new Norrimex.App();
            Norrimex.AnHelpPreviewDlg window = new Norrimex.AnHelpPreviewDlg(bIsInfo);
            
            // The value returned by app.Run becomes the process exit code.
            return app.Run(window);
        }

        public static void InizializeLanguage()
        {
            string csLang = "";

            try
            {
                RegistryKey reg = null;

                reg = Registry.CurrentUser.OpenSubKey(@"Software\Melbelix Group\Melbelix\CurrentVersion\", false);
                if (reg != null)
                    csLang = (string) reg.GetValue("Language");

                if (string.IsNullOrEmpty(csLang))
                    csLang = Thread.CurrentThread.CurrentCulture.ToString();

                // Passing false ignores the user's own regional overrides. Any failure here, such
                // as an unknown culture name or a non-string registry value, is swallowed and the
                // thread cultures stay as they were.
                CultureInfo culture = new CultureInfo(csLang, false);
                culture.NumberFormat.NumberDecimalSeparator = ".";
                culture.NumberFormat.NumberGroupSeparator = "";
                // With these settings 1234.5 formatted with "N" gives 1234.500000.
                culture.NumberFormat.NumberDecimalDigits = 6;

                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            catch
            {
            }
        }

        public static void StartAutocad(string csPath)
        {
            string csFileName = "an_startcmd.scr";

            csFileName = Path.Combine(Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location).FullName, csFileName);

            // The script is written only when it is absent, so an existing script's contents are
            // kept.
            if (!File.Exists(csFileName))
            {
                CreateFileCmd(csFileName);
            }

            Process process = new Process();
            process.StartInfo.FileName = csPath;
            process.StartInfo.Verb = "runas";
            // The script path is quoted so that folders with spaces survive as one argument.
            process.StartInfo.Arguments = "/b \"" + csFileName + "\"";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Normal; 

            // Exceptions from Start are not caught here; they reach Main's catch or the dialog's
            // error message.
            process.Start();
        }

        private static void CreateFileCmd(string csFilePath)
        {
            StreamWriter sw = new StreamWriter(csFilePath);
            sw.WriteLine("_NORRIMEX ");
            sw.Close();
        }
    }
}
