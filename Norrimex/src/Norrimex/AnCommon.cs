/*
 * Holds the add-in's fixed settings and builds the file and folder paths it uses. Paths under the
 * assembly folder point at installed files such as templates, models and helper executables. Paths
 * under the roaming ApplicationData folder point at per-user work files. Several getters create
 * missing folders each time they run, so reading a property can touch the disk.
 * TotalStationExePath and ANTextWordPath look up external programs in the App Paths registry key.
 * When a program is missing, they show a message and may open a download page.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;

namespace Norrimex
{
    class AnCommon
    {
        #region Costanti

        /// <summary>
        /// Fixed names and addresses; within this file only LEARN_LINK_EN is used, by
        /// DoLearnMelbelix.
        /// </summary>
        public const string LEARN_LINK_IT = @"https://blog.vendor.example/cloud-topografia-e-catasto/";
        public const string LEARN_LINK_EN = @"https://blog.vendor.example/en/topography-software/";
        public const string PROGRAM_NAME = "Melbelix";
        public const string FILE_NAME_VERSION = "norrimex021.txt";
        public const string URL_FILE_VERSION = "http://downloads.vendor.example/setup/version2021.txt";
        public const string FILE_NAME_LOCAL_SETUP = "Norrimex021x64Aggiornamento.exe";
        public const string URL_SETUP = "http://downloads.vendor.example/setup/Setup2021x64Update.exe";

        #endregion

        #region Function

        /// <summary>
        /// Hands the link to the Windows shell with the Open verb, which opens it with the default
        /// handler for that address.
        /// </summary>
        public static void DoLearnMelbelix()
        {
            var p = new Process();
            p.StartInfo.FileName = LEARN_LINK_EN;
            p.StartInfo.Verb = "Open";
            p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            p.Start();
        }

        #endregion

        #region Proprietà

        public static string AppXDataName
        {
            get
            {
                return "NORRIMEX";
            }
        }

        public static string AppBlockName
        {
            get
            {
                return "MELBELIX";
            }
        }

        /// <summary>
        /// Base for every installed-file path below, so they follow wherever the add-in assembly
        /// was loaded from.
        /// </summary>
        public static string ExecutingAssemblyFolderPath
        {
            get
            {
                return Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
            }
        }

        /// <summary>
        /// Creates the top folder and its subfolder under roaming ApplicationData on each read when
        /// absent, so the work-file paths built on it always name an existing folder, though not an
        /// existing file.
        /// </summary>
        public static string LocalFolderPath
        {
            get
            {
                var csPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group";
                if (!Directory.Exists(csPath))
                    Directory.CreateDirectory(csPath);
                csPath = csPath + @"\Analist";
                if (!Directory.Exists(csPath))
                    Directory.CreateDirectory(csPath);
                return csPath;
            }
        }

        public static string ModelliFolderPath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\Modelli";
            }
        }

        public static string SchedeTipologieFolderPath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\Schede_Tipologie";
            }
        }

        /// <summary>
        /// Unlike LocalFolderPath this getter creates nothing, so the folder may be missing.
        /// </summary>
        public static string TAFLocalFolderPath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group\TalteVia\FileTAF";
            }
        }

        /// <summary>
        /// This and the work-file properties after it append a fixed file name to LocalFolderPath
        /// and create no file.
        /// </summary>
        public static string AnlsTmpPath
        {
            get
            {
                var path = LocalFolderPath + @"\anlstmp.dat";
                return path;
            }
        }

        /// <summary>
        /// Same file as GETmpFilePath; both build the identical path under the "Melbelix 2009"
        /// folder.
        /// </summary>
        public static string AnlsTmpXmlPath
        {
            get
            {
                // Builds the path one level at a time, creating each folder first; this subfolder
                // differs from the one LocalFolderPath uses.
                var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\Analist 2009";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\anlstmp.xml";
                return path;
            }
        }

        public static string AnCompPregeoOcxPath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\AnCompPregeo.ocx";
            }
        }

        public static string PregeoPluginPath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\intPregeo.exe";
            }
        }

        public static string WorkFilePath
        {
            get
            {
                return LocalFolderPath + @"\workfile.dat";
            }
        }

        public static string WorkFilePathWGS84
        {
            get
            {
                return LocalFolderPath + @"\workfile_wgs84.dat";
            }
        }

        public static string WorkCoordPath
        {
            get
            {
                return LocalFolderPath + @"\workcoord.dat";
            }
        }

        public static string WorkFileParPath
        {
            get
            {
                return LocalFolderPath + @"\workfilepar.dat";
            }
        }

        public static string AggFilePath
        {
            get
            {
                return LocalFolderPath + @"\aggfile.dat";
            }
        }

        public static string WorkLibFilePath
        {
            get
            {
                return LocalFolderPath + @"\worklib.dat";
            }
        }

        public static string WorkLibSur
        {
            get
            {
                return LocalFolderPath + @"\worksur.dat";
            }
        }

        public static string CoordFilePath
        {
            get
            {
                return LocalFolderPath + @"\coordinate.dat";
            }
        }

        /// <summary>
        /// The two RTF models sit in the installed Modelli folder, while the XML path after them is
        /// in the per-user folder.
        /// </summary>
        public static string InDocfaABPath
        {
            get
            {
                return ModelliFolderPath + @"\InDocfaAB.rtf";
            }
        }

        public static string InDocfaCPath
        {
            get
            {
                return ModelliFolderPath + @"\InDocfaC.rtf";
            }
        }

        public static string InDocfaXmlDatiMetriciPath
        {
            get
            {
                return LocalFolderPath + @"\indocfatmp.xml";
            }
        }

        /// <summary>
        /// Reads LocalFolderPath three times, and each read re-checks its parent folders before the
        /// subfolder is created.
        /// </summary>
        public static string ServerFolderPath
        {
            get
            {
                if (!Directory.Exists(LocalFolderPath + @"\Selver"))
                    Directory.CreateDirectory(LocalFolderPath + @"\Selver");
                return LocalFolderPath + @"\Selver";
            }
        }

        /// <summary>
        /// Template paths are only built, under the Template subfolder of the assembly folder, and
        /// not checked for existence.
        /// </summary>
        public static string TemplateLibDistInclPath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\Template\ANLlib3inclTemplate.rtf";
            }
        }

        public static string TemplateLibDislivelloPath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\Template\PelviDorLib3disTemplate.rtf";
            }
        }

        public static string TemplateLibCoordPath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\Template\ANLibXYZTemplate.rtf";
            }
        }

        public static string TemplateLibCoordWgs84Path
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\Template\ANLibWgs84Template.rtf";
            }
        }

        public static string TemplateRelazioneCatPath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\Template\AN_RELAZ.rtf";
            }
        }

        /// <summary>
        /// The codes file that AnCodiciMng.LoadCodici reads sits beside the assembly, not in the
        /// per-user folder.
        /// </summary>
        public static string GestCodiciFilePath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\codici.dat";
            }
        }

        /// <summary>
        /// Lives in the shared "Melbelix 2009" folder rather than the per-user working folder, so
        /// it is kept apart from the other work files.
        /// </summary>
        public static string PuntiNotiFilePath
        {
            get
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\Analist 2009";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\punti_noti.dat";
                return path;
            }
        }

        /// <summary>
        /// The tables and values files share one subfolder, created on demand.
        /// </summary>
        public static string ANTextControlTablesPath
        {
            get
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\ANTextControl";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\Tables.xml";
                return path;
            }
        }

        public static string ANTextControlValuesPath
        {
            get
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\ANTextControl";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\Values.xml";
                return path;
            }
        }

        /// <summary>
        /// Reads the default value of the program's App Paths key under HKLM; a missing key leaves
        /// an empty path, which fails File.Exists and gives the not-installed message and download.
        /// Any exception, such as no right to read the key, shows the administrator-permission
        /// message. Every failure returns an empty string.
        /// </summary>
        public static string TotalStationExePath
        {
            get
            {
                try
                {
                    var csPath = "";
                    RegistryKey key = null;
                    key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\TotalStation.exe", false);
                    if (key != null)
                    {
                        csPath = (string)key.GetValue("");
                    }
                    if (File.Exists(csPath))
                    {
                        var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(csPath);
                        // Folds major and minor into one number: 2.3 gives 2 + 3/10 = 2.3, below
                        // 2.4, so the user is told to update and the installer download opens; 2.4
                        // or 3.0 pass and the path is returned.
                        if (version.FileMajorPart + version.FileMinorPart / 10.0 < 2.4)
                        {
                            Program.MessageBox(Norrimex.LanguageRes.Language.msgNewTotalStation);
                            System.Diagnostics.Process.Start("https://downloads.vendor.example/setup/TotalStation_setup.exe");
                            return "";
                        }
                        return csPath;
                    }
                    else
                    {
                        Program.MessageBox(Norrimex.LanguageRes.Language.msgTotalStationNotInstall);
                        System.Diagnostics.Process.Start("https://downloads.vendor.example/setup/TotalStation_setup.exe");
                        return "";
                    }
                }
                catch
                {
                    Program.MessageBox(Norrimex.LanguageRes.Language.msgPermessAdmin);
                    return "";
                }
            }
        }

        /// <summary>
        /// Tries the App Paths registration first, then a copy in an ANTextControl subfolder of the
        /// assembly folder. Only when both are missing does it show the message, open the download
        /// page if Program.MessageBox returns true, and return an empty string. Registry errors are
        /// not caught here.
        /// </summary>
        public static string ANTextWordPath
        {
            get
            {
                var csPath = "";
                RegistryKey key = null;
                key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\ANTextControl.exe", false);
                if (key != null)
                {
                    csPath = (string)key.GetValue("");
                }
                if (File.Exists(csPath))
                {
                    return csPath;
                }
                else
                {
                    csPath = ExecutingAssemblyFolderPath + @"\ANTextControl\ANTextControl.exe";
                    if (File.Exists(csPath))
                    {
                        return csPath;
                    }
                    else
                    {
                        if (Program.MessageBox(Norrimex.LanguageRes.Language.msgAnWordNotInstall, true))
                        {
                            System.Diagnostics.Process.Start("https://downloads.vendor.example/setup/ANWord_setup.exe");
                        }
                        return "";
                    }
                }
            }
        }

        public static string GEPluginFilePath
        {
            get
            {
                return ExecutingAssemblyFolderPath + @"\AnalistNet.exe";
            }
        }

        public static string GETmpFilePath
        {
            get
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\Analist 2009";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\anlstmp.xml";
                return path;
            }
        }

        /// <summary>
        /// Import and export reuse the subfolder of GETmpFilePath but create no folders, so the
        /// folder exists only once a creating getter has run.
        /// </summary>
        public static string GEImportFilePath
        {
            get
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group";
                path = path + @"\Analist 2009\anlsimp.xml";
                return path;
            }
        }

        public static string GEExportFilePath
        {
            get
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group";
                path = path + @"\Analist 2009\anlsexp.xml";
                return path;
            }
        }

        /// <summary>
        /// Block DWGs of the point codes, used by AnCodiciMng, in a FileDwg folder created on
        /// demand under the per-user folder.
        /// </summary>
        public static string CodesBlockFolderPath
        {
            get
            {
                var path = LocalFolderPath + @"\FileDwg";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Creates all three levels when absent, ending in Monografie under the same subfolder as
        /// GETmpFilePath.
        /// </summary>
        public static string MonografieFolderPath
        {
            get
            {
                var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Analist Group";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\Analist 2009";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                path = path + @"\Monografie";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        #endregion
    }
}
