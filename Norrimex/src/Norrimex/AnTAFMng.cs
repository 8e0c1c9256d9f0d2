/*
 * Connects the point list to the TAF file chosen by province and to the TalteVia module. FindPF
 * turns a point name into a file path through SplitPF, scans that file with AnGlobalPF.Fill, and
 * adds or refreshes the matching entry in the shared ObservableCollection. The StartTalteVia
 * methods open TalteVia windows owned by the given window handle. Two of them first write the
 * current points to the temporary XML file at AnCommon.AnlsTmpXmlPath, and only the list version
 * merges results back.
 */
using System;
using System.Collections.Generic;
using DalneRex;
using System.IO;
using TalteVia;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace Norrimex
{
    static public class AnTAFMng
    {
        /// <summary>
        /// Looks up a point by full name, ignoring case. Returns PF_NAME_NOTCORRECT when SplitPF
        /// rejects the name, and PF_TAF_NOTEXIST when the file is missing (after adding a name-only
        /// entry if the point was not listed). Returns PF_OK when a new point is found and
        /// appended, PF_ALREADYEXIST when a listed point is refilled, and PF_NOTFIND otherwise,
        /// with the list unchanged.
        /// </summary>
        static public TAFErrorCode FindPF(string csPFName, ref ObservableCollection<AnGlobalPF> cPointsList)
        {        
            csPFName = csPFName.ToUpper();
            AnGlobalPF cNewPf = new AnGlobalPF();
            bool bIsAlreadyPresent = false;
            int nPosition = 0;
            #region Cerco nella LISTA IN MEMORIA le Point
            for (int n = 0; n < cPointsList.Count; n++) {
                AnGlobalPF cPF = cPointsList[n];
                if (cPF.Nome.ToUpper() == csPFName) {
                    nPosition = n;
                    bIsAlreadyPresent = true;
                    cNewPf = cPF;
                    break;
                }
            }
            #endregion
            #region Costruisco un percorso di ricerca
            string csNomePF = "";
            string csFoglio = "";
            string csAllegato = "";
            string csProv = "";
            string csCodeComune = "";
            if (!SplitPF(csPFName, out csNomePF,
                            out csFoglio, out csAllegato,
                            out csProv, out csCodeComune))
                return TAFErrorCode.PF_NAME_NOTCORRECT; 
            #endregion
            #region Ricerca nel file taf
            // The province name from SplitPF is both the folder name and the file name, so
            // province X gives TAFLocalFolderPath\X\X.taf. When the comune code has no province,
            // csProv stays empty.
            string csPathTAF = AnCommon.TAFLocalFolderPath + @"\" + csProv + @"\" + csProv + ".taf";
            if (!File.Exists(csPathTAF)) {
                if (!bIsAlreadyPresent) {
                    cNewPf = new AnGlobalPF(csPFName);
                    cPointsList.Add(cNewPf);
                }
                return TAFErrorCode.PF_TAF_NOTEXIST;
            }
            cNewPf = new AnGlobalPF();
            StreamReader readStream = File.OpenText(csPathTAF);
            string csLineReaded = null;
            while ((csLineReaded = readStream.ReadLine()) != null) {
                // Fill reads up to character 250, so shorter lines are skipped instead of
                // throwing.
                if (csLineReaded.Length >= 250) {
                    // The same object is refilled for each line. It is separate from any entry
                    // already in the list, so that entry is untouched unless a matching line is found.
                    cNewPf.Fill(csLineReaded);
                    if (cNewPf.Nome.ToUpper() == csPFName) {
                        readStream.Close();
                        if (!bIsAlreadyPresent) {
                            cPointsList.Add(cNewPf);
                            return TAFErrorCode.PF_OK;
                        }
                        else {
                            // The existing entry is refilled in place, so list order and its
                            // selection are kept.
                            cPointsList[nPosition].Fill(csLineReaded);
                            return TAFErrorCode.PF_ALREADYEXIST;
                        }
                    }
                }
            }
            readStream.Close();

            return TAFErrorCode.PF_NOTFIND;
            #endregion

        }
        /// <summary>
        /// Splits a name in GetName's format on '/'. Part 0 is the PF number, the first three
        /// characters of part 1 are the foglio, and part 2 is the comune code, with any CodSez
        /// letter still attached. The province comes from that code, with spaces and apostrophes
        /// removed. Example: PF07/0120/A123 gives foglio 12 and comune A123.
        /// </summary>
        static public bool SplitPF(string csPFName, out string csNomePF,
                                    out string csFoglio, out string csAllegato,
                                    out string csProv, out string csCodeComune) {
            csNomePF = "";
            csFoglio = "";
            csAllegato = "";
            csProv = "";
            csCodeComune = "";
            string[] csSplitChar = csPFName.Split(new char[] { '/' });
            if (csSplitChar.Length < 3) return false;
            csNomePF = csSplitChar[0];
            // A second part shorter than three characters makes the code not correct. Leading zeros
            // are removed, so "005" becomes "5" and "012" becomes "12".
            if (csSplitChar[1].Length < 3) return false;
            csFoglio = csSplitChar[1].Substring(0, 3);
            if (csFoglio[0].ToString() + csFoglio[1].ToString() == "00")
                csFoglio = csFoglio.Substring(2, 1);
            else if (csFoglio[0] == '0')
                csFoglio = csFoglio.Substring(1, 2);
            // Allegato is taken from the fourth character of part 1 only when the name has four or
            // more parts, and an allegato of "0" is stored as empty.
            if (csSplitChar.Length >= 4) {
                csAllegato = csSplitChar[1].Substring(3, 1);
                if (csAllegato == "0") csAllegato = "";
            }
            csProv = "";
            csCodeComune = csSplitChar[2];
            AnData cProv;
            if (ProvinceComuniProcedures.GetProvinciaFromComune(csCodeComune, out cProv)) {
                csProv = cProv.Name.Replace(" ", "");
                csProv = csProv.Replace("'", "");
            }
            return true;
        }
        static public void StartTalteVia(IntPtr cOwner)
        {
            TalteVia.Program.ITF_TALTEVIA((IWin32Window)Control.FromHandle(cOwner));
        }
        static public void StartMonograf(IntPtr cOwner) {
            TalteVia.Program.ITF_MONOGRAF((IWin32Window)Control.FromHandle(cOwner));
        }
        /// <summary>
        /// Writes every point name to the temporary XML file with an empty VALUE, then gets point
        /// data back from TalteVia through ITF_LPF. Each entry whose name exactly matches a
        /// returned item, case included, is replaced by a new AnGlobalPF. A replaced entry loses
        /// its identification fields, and its IsSelected goes back to true.
        /// </summary>
        static public void StartTalteVia(ref ObservableCollection<AnGlobalPF> cPointsList , IntPtr cOwner, bool bShow)
        {
            string csTmpFile = AnCommon.AnlsTmpXmlPath;
            if (File.Exists(csTmpFile)) File.Delete(csTmpFile);

            StreamWriter cWStream = new StreamWriter(csTmpFile);
            cWStream.WriteLine("<ANLSXML>");
            foreach (AnGlobalPF cGlobalPF in cPointsList) {
                cWStream.WriteLine("<NAME>" + cGlobalPF.Nome + "</NAME>");
                cWStream.WriteLine("<VALUE></VALUE>");
            }
            cWStream.WriteLine("</ANLSXML>");
            // Closing flushes the file to disk before control passes to TalteVia.
            cWStream.Close();

            List<ItfTAF> cFromTalteVia = TalteVia.Program.ITF_LPF((IWin32Window)Control.FromHandle(cOwner), bShow);
            for (int n = 0; n < cPointsList.Count; n++) {
                AnGlobalPF cOld = cPointsList[n];
                foreach (ItfTAF cItfTAF in cFromTalteVia) {
                    if (cItfTAF.Name == cOld.Nome) {
                        AnGlobalPF cNew = new AnGlobalPF(cItfTAF.Name, cItfTAF.CsMonPlan, cItfTAF.DNord, cItfTAF.DEst,
                                                             cItfTAF.NAttend, cItfTAF.CsMonAlt, cItfTAF.DQuota, cItfTAF.NAttAlt);
                        // Assigning by index on an ObservableCollection raises a Replace
                        // notification, so bound views refresh that row.
                        cPointsList[n] = cNew;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Writes one NAME element per pair, with Rilevata as the value attribute formatted in the
        /// current culture and the two names joined by '$'. It then opens TalteVia's ITF_LMIS
        /// window, and nothing is read back into the list.
        /// </summary>
        static public void StartTalteViaMisurate(ObservableCollection<AnGlobalAnalisiFid> cPointsList, IntPtr cOwner)
        {
            string csTmpFile = AnCommon.AnlsTmpXmlPath;
            if (File.Exists(csTmpFile)) File.Delete(csTmpFile);

            StreamWriter cWStream = new StreamWriter(csTmpFile);
            cWStream.WriteLine("<ANLSXML>");
            foreach (AnGlobalAnalisiFid cGlobalPF in cPointsList)
            {
                string csString = "<NAME value=\"" + cGlobalPF.Rilevata.ToString() + "\">" + cGlobalPF.Fiduciale1 + "$" + cGlobalPF.Fiduciale2 + "</NAME>";
                cWStream.WriteLine(csString);                
            }
            cWStream.WriteLine("</ANLSXML>");
            cWStream.Close();

            TalteVia.Program.ITF_LMIS((IWin32Window)Control.FromHandle(cOwner));            
        }
        
    }
}
