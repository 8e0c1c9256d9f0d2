/*
 * Keeps point codes in a pipe-separated text file and manages the DWG blocks that go with them.
 * LoadCodici reads each name|value|path line into an AnCode, and SaveCodici writes them back in
 * the same layout, turning the Language.Select placeholder into an empty path and back.
 * SaveFileDwg copies a drawing into the codes block folder under a given or generated name.
 * GetBlockPath builds that file's path, and GetCode finds a code by name or value.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Norrimex.LanguageRes;
using System.Collections.ObjectModel;
using System.IO;

namespace Norrimex
{
    class AnCodiciMng
    {
        #region Metodi Statici

        /// <summary>
        /// Lines with fewer than two fields are skipped; a missing or empty third field becomes
        /// Language.Select, so "PT|12" gives AnCode("PT", "12", Select). Returns false when the
        /// file is missing or yields no code.
        /// </summary>
        public static bool LoadCodici(
            string csFilePath,
            out ObservableCollection<AnCode> cCodiciList)
        {
            cCodiciList = new ObservableCollection<AnCode>();
            if (!File.Exists(csFilePath))
            {
                return false;
            }
            var reader = new StreamReader(csFilePath);
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var splitted = line.Split('|');
                    if (splitted.Length >= 2)
                    {
                        var csName = Language.Select;
                        if (splitted.Length >= 3)
                        {
                            csName = splitted[2];
                            if (string.IsNullOrEmpty(csName))
                            {
                                csName = Language.Select;
                            }
                        }
                        var cCode = new AnCode(splitted[0], splitted[1], csName);
                        cCodiciList.Add(cCode);
                    }
                }
            }

            reader.Close();

            if (cCodiciList.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rewrites the whole file; a null PathDwg or one equal to Language.Select is written as an
        /// empty third field, which LoadCodici turns back into the placeholder.
        /// </summary>
        internal static void SaveCodici(string csFilePath, ObservableCollection<AnCode> cCodiciList)
        {
            if (File.Exists(csFilePath))
            {
                File.Delete(csFilePath);
            }
            var sw = new StreamWriter(csFilePath);

            foreach (AnCode code in cCodiciList)
            {
                var pathName = "";
                if (code.PathDwg != null)
                {
                    pathName = code.PathDwg.ToString();
                    if (pathName == Language.Select) pathName = "";
                }

                string csString = code.Name + "|" + code.Value.ToString() + "|" + pathName;
                sw.WriteLine(csString);
            }

            //Put down All that is in the buffer
            sw.Flush();
            //Close the file
            sw.Close();


        }

        /// <summary>
        /// An empty csBlockName is replaced by a free Blocco_N name, passed back through ref; an
        /// existing file of that name is overwritten. Errors only show a message box and are not
        /// reported to the caller.
        /// </summary>
        internal static void SaveFileDwg(string csFilePath, ref string csBlockName)
        {
            if (String.IsNullOrEmpty(csBlockName))
            {
                csBlockName = GetNewFileName();
            }

            try
            {
                var csBlockPath = GetBlockPath(csBlockName);

                if (File.Exists(csBlockPath))
                {
                    File.Delete(csBlockPath);
                }
                File.Copy(csFilePath, csBlockPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message);


            }

        }

        /// <summary>
        /// Counts up from 1 and takes the first free number, so with Blocco_1 and Blocco_3 present
        /// it returns Blocco_2.
        /// </summary>
        private static string GetNewFileName()
        {
            var csCodesBlockFolderPath = AnCommon.CodesBlockFolderPath;

            var count = 0;
            var csArrayFiles = Directory.GetFiles(csCodesBlockFolderPath);

            do
            {
                count += 1;
            } while (ExistModel("Blocco_" + count.ToString(), csArrayFiles));


            return "Blocco_" + count.ToString();
        }

        /// <summary>
        /// Compares base names without extension and with case, so any extension of a name counts
        /// as taken.
        /// </summary>
        private static bool ExistModel(string csName, string[] csFiles)
        {
            foreach (var file in csFiles)
                if (Path.GetFileNameWithoutExtension(file) == csName) return true;
            return false;
        }

        /// <summary>
        /// First code in list order whose Name or Value equals csCode, ignoring case, wins; a null
        /// Value counts as empty.
        /// </summary>
        public static bool GetCode(ObservableCollection<AnCode> cCodiciList, string csCode, out AnCode cCode)
        {
            cCode = null;
            if (cCodiciList.Count == 0)
            {
                return false;
            }
            if (String.IsNullOrEmpty(csCode))
            {
                return false;
            }

            csCode = csCode.ToUpper();
            foreach (AnCode code in cCodiciList)
            {
                var csValue = "";
                if (code.Value != null)
                {
                    csValue = code.Value.ToString().ToUpper();
                }
                if (code.Name.ToUpper() == csCode || csValue == csCode)
                {
                    cCode = code;
                    return true;
                }
            }

            return false;
        }

        public static string GetBlockPath(string csBlockName)
        {
            return AnCommon.CodesBlockFolderPath + "\\" + csBlockName + ".dwg";
        }

        #endregion
    }
}
