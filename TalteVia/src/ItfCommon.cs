/*
 * Gathers the static file locations, embedded resource streams and configuration values that the
 * other classes read. Every property is recomputed on each access rather than cached. The program
 * file lookups check beside the executing assembly first and fall back to a net subfolder. The
 * per-user data folder getter creates its folders when they are absent, so each path built on top
 * of it also makes sure those folders exist.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// Questa classe espone i percorsi e le impostazioni comuni dell'applicazione
    /// </summary>
    internal class ItfCommon
    {
        public static string AutocadOEMName
        {
            get { return "Melbelix"; }
        }

        /// <summary>
        /// Folder of the file this assembly was loaded from; this can differ from
        /// Application.StartupPath below when the assembly is loaded as a library by another
        /// executable.
        /// </summary>
        public static string ExecutingAssemblyFolderPath
        {
            get { return Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName; }
        }

        public static string ApplicationPath
        {
            get { return Application.StartupPath; }
        }

        /// <summary>
        /// Returns the path beside the assembly when that file exists, otherwise the net subfolder
        /// path without checking it, so callers can still receive a path to a missing file; the
        /// next two properties follow the same order.
        /// </summary>
        public static string FileGEPath
        {
            get
            {
                string csPath = ExecutingAssemblyFolderPath + "\\sgeApp.htm";
                if (!File.Exists(csPath))
                {
                    csPath = ExecutingAssemblyFolderPath + "\\net\\sgeApp.htm";
                }
                return csPath;
            }
        }

        public static string FileGEPathNew
        {
            get
            {
                string csPath = ExecutingAssemblyFolderPath + "\\sgeAppNew.html";
                if (!File.Exists(csPath))
                {
                    csPath = ExecutingAssemblyFolderPath + "\\net\\sgeAppNew.html";
                }
                return csPath;
            }
        }

        public static string FilePathMelbelixNet
        {
            get
            {
                string csPath = ExecutingAssemblyFolderPath + "\\MelbelixNet.exe";
                if (!File.Exists(csPath))
                {
                    csPath = ExecutingAssemblyFolderPath + "\\net\\MelbelixNet.exe";
                }
                return csPath;
            }
        }

        /// <summary>
        /// Creates the outer folder under the roaming application data folder and then the inner
        /// application folder, one level at a time, and returns the inner path; reading this
        /// property therefore writes to disk and can throw if a folder cannot be created.
        /// </summary>
        public static string LocalFolderPath
        {
            get
            {
                string csPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Analist Group";
                if (!Directory.Exists(csPath))
                {
                    Directory.CreateDirectory(csPath);
                }
                csPath += "\\TalteVia";
                if (!Directory.Exists(csPath))
                {
                    Directory.CreateDirectory(csPath);
                }
                return csPath;
            }
        }

        public static string TempInternetFolderPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.InternetCache); }
        }

        /// <summary>
        /// This getter and the next only build the string and never create the folder, so paths
        /// derived from them, such as FileXmlTmpPath, may point into a folder that does not exist
        /// yet.
        /// </summary>
        public static string LocalFolderPathAG
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Analist Group"; }
        }

        public static string LocalFolderPathMelbelix
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Analist Group\\Analist 2009"; }
        }

        public static string ApplicationStartupPath
        {
            get { return Application.StartupPath; }
        }

        public static string FileMonografiaTmp
        {
            get { return LocalFolderPath + "\\monogr_tmp.pdf"; }
        }

        public static string FileMonografiaTmp2
        {
            get { return LocalFolderPath + "\\monogr_tmp2.pdf"; }
        }

        public static string ANTextWordPath
        {
            get { return ApplicationStartupPath + "\\ANTextControl\\ANTextControl.exe"; }
        }

        public static string FileXmlTmpPath
        {
            get { return LocalFolderPathMelbelix + "\\anlstmp.xml"; }
        }

        public static string ConnectionString
        {
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ExecutingAssemblyFolderPath + "\\prov.mdb"; }
        }

        /// <summary>
        /// LocalFolderPath creates only its own folders; this subfolder and the next one are not
        /// created here.
        /// </summary>
        public static string TAFFolder
        {
            get { return LocalFolderPath + "\\FileTAF"; }
        }

        public static string DistFolder
        {
            get { return LocalFolderPath + "\\FileDIS"; }
        }

        public static string DawnloadTAFUrl
        {
            get { return Properties.Settings.Default.DawnloadTAFUrl; }
        }

        public static string ZipTAFName
        {
            get { return "taf.zip"; }
        }

        public static string ZipDistName
        {
            get { return "dist.zip"; }
        }

        /// <summary>
        /// Each read opens a new stream over an embedded resource, named by default namespace,
        /// folder and file, which the caller must close; a name that does not match any resource
        /// yields null rather than an exception.
        /// </summary>
        public static Stream ProvinceFileName
        {
            get { return Assembly.GetExecutingAssembly().GetManifestResourceStream("TalteVia.DLL.province.txt"); }
        }

        public static Stream ComuniFileName
        {
            get { return Assembly.GetExecutingAssembly().GetManifestResourceStream("TalteVia.DLL.comuni.txt"); }
        }

        public static string SitoAgenziaTerritorio
        {
            get { return Properties.Settings.Default.SitoAgenziaTerritorio; }
        }
    }
}
