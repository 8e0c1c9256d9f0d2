using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;

namespace Norrimex
{
    /// <summary>
    /// The known points file (punti_noti.dat): one point a line, its fields separated by ';' in
    /// the order of the AnPuntoNoto constructor (name, east, north, height, comment, monograph,
    /// group, latitude, longitude), numbers with a '.' decimal point. Lines with no name are
    /// skipped; missing fields read as empty or 0.
    /// </summary>
    public static class AnPuntiNotiMng
    {
        const char SEPARATOR = ';';

        static string Format(AnPuntoNoto cPunto)
        {
            return string.Join(SEPARATOR.ToString(), new string[] {
                cPunto.Name, cPunto.Est.ToString(CultureInfo.InvariantCulture), cPunto.Nord.ToString(CultureInfo.InvariantCulture),
                cPunto.Quota.ToString(CultureInfo.InvariantCulture), cPunto.Commento, cPunto.Monografia, cPunto.Gruppo,
                cPunto.Latitudine.ToString(CultureInfo.InvariantCulture), cPunto.Longitudine.ToString(CultureInfo.InvariantCulture) });
        }

        static double Number(string[] cFields, int nIndex)
        {
            return nIndex < cFields.Length ? AnUtility.ConvertToDouble(cFields[nIndex]) : 0.0;
        }

        static string Text(string[] cFields, int nIndex)
        {
            return nIndex < cFields.Length ? cFields[nIndex].Trim() : "";
        }

        /// <summary>Every point of the file; false when the file does not exist.</summary>
        public static bool LoadPuntiNoti(string csFilePath, out ObservableCollection<AnPuntoNoto> cPuntiNoti)
        {
            cPuntiNoti = new ObservableCollection<AnPuntoNoto>();
            if (!File.Exists(csFilePath))
                return false;
            foreach (string csLine in File.ReadAllLines(csFilePath, Encoding.UTF8))
            {
                string[] cFields = csLine.Split(SEPARATOR);
                if (Text(cFields, 0) == "")
                    continue;
                cPuntiNoti.Add(new AnPuntoNoto(Text(cFields, 0), Number(cFields, 1), Number(cFields, 2), Number(cFields, 3),
                    Text(cFields, 4), Text(cFields, 5), Text(cFields, 6), Number(cFields, 7), Number(cFields, 8)));
            }
            return true;
        }

        /// <summary>The points of one group.</summary>
        public static bool LoadPuntiNoti(string csFilePath, string csGruppo, out ObservableCollection<AnPuntoNoto> cPuntiNoti)
        {
            ObservableCollection<AnPuntoNoto> cAll;
            bool bRet = LoadPuntiNoti(csFilePath, out cAll);
            cPuntiNoti = new ObservableCollection<AnPuntoNoto>();
            foreach (AnPuntoNoto cPunto in cAll)
            {
                if (cPunto.Gruppo == csGruppo)
                    cPuntiNoti.Add(cPunto);
            }
            return bRet;
        }

        /// <summary>Writes the list as the whole file.</summary>
        public static void SavePuntiNoti(string csFilePath, IEnumerable<AnPuntoNoto> cPuntiNoti)
        {
            List<string> cLines = new List<string>();
            foreach (AnPuntoNoto cPunto in cPuntiNoti)
                cLines.Add(Format(cPunto));
            File.WriteAllLines(csFilePath, cLines, Encoding.UTF8);
        }

        /// <summary>Appends the points to the file (created when missing).</summary>
        public static void AddPuntiNoti(string csFilePath, IEnumerable<AnPuntoNoto> cPuntiNoti)
        {
            List<string> cLines = new List<string>();
            foreach (AnPuntoNoto cPunto in cPuntiNoti)
                cLines.Add(Format(cPunto));
            File.AppendAllLines(csFilePath, cLines, Encoding.UTF8);
        }

        /// <summary>The point of the name (case-insensitive) in the list.</summary>
        public static bool FindPuntoNoto(string csName, IEnumerable<AnPuntoNoto> cPuntiNoti, out AnPuntoNoto cPuntoNoto)
        {
            cPuntoNoto = null;
            foreach (AnPuntoNoto cPunto in cPuntiNoti)
            {
                if (string.Equals(cPunto.Name, csName, StringComparison.OrdinalIgnoreCase))
                {
                    cPuntoNoto = cPunto;
                    return true;
                }
            }
            return false;
        }

        /// <summary>The groups of the file, each once, in the order they first appear.</summary>
        public static void GetGruppi(string csFilePath, out List<string> cGruppi)
        {
            cGruppi = new List<string>();
            ObservableCollection<AnPuntoNoto> cAll;
            LoadPuntiNoti(csFilePath, out cAll);
            foreach (AnPuntoNoto cPunto in cAll)
            {
                if (!string.IsNullOrEmpty(cPunto.Gruppo) && !cGruppi.Contains(cPunto.Gruppo))
                    cGruppi.Add(cPunto.Gruppo);
            }
        }

        /// <summary>
        /// Copies the monograph (PDF) into the Monografie folder of the application data (beside
        /// the known points file) and gives back the copy's path.
        /// </summary>
        public static void SaveFileMonografia(string csFilePath, ref string csDocumentPath)
        {
            string csFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Analist Group", "Monografie");
            Directory.CreateDirectory(csFolder);
            csDocumentPath = Path.Combine(csFolder, Path.GetFileName(csFilePath));
            File.Copy(csFilePath, csDocumentPath, true);
        }

        /// <summary>Opens the point's monograph with its viewer.</summary>
        public static void ViewMonografia(AnPuntoNoto cPuntoNoto)
        {
            if (cPuntoNoto == null || !File.Exists(cPuntoNoto.Monografia))
                return;
            AnUtility.ProcessStart(cPuntoNoto.Monografia, "", true);
        }
    }
}
