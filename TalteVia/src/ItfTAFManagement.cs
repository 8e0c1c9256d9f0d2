/*
 * Loads, downloads and searches per-province point files (.taf) and distance files (.dis), and
 * matches distance records, each linking two named points, to chosen points. Each province name is
 * first normalized: it is lower-cased, its first character is upper-cased, and apostrophes and
 * spaces are removed. The result serves as folder and file name under ItfCommon.TAFFolder or
 * ItfCommon.DistFolder and as a path segment of the download URL. The Load methods read an
 * existing file or, with the user's consent, fetch it through UpdateTAF or UpdateDist. The
 * GetMisurate and GetFiduciali methods gather provinces from point lists or from the temporary XML
 * at ItfCommon.FileXmlTmpPath, load the matching files and filter them with FindTAF and FindDist.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;

namespace TalteVia
{
    /// <summary>
    /// Holds no state: every method builds its own ItfDownloadMng or ItfDbManagement, so no call
    /// depends on an earlier call on the same instance.
    /// </summary>
    class ItfTAFManagement
    {
        /// <summary>
        /// Normalizes the province name and downloads the zip from
        /// ItfCommon.DawnloadTAFUrl/&lt;name&gt;/ItfCommon.ZipTAFName into the folder of
        /// csFileNameDest. An empty name throws at the indexer, and nothing here catches
        /// exceptions, so they reach the caller.
        /// </summary>
        public Boolean DownloadTAF(String csProvName, String csFileNameDest)
        {
            String sFolderTAF = Path.GetDirectoryName(csFileNameDest);

            // For example "L'AQUILA" becomes "l'aquila", then "L'aquila", then "Laquila". The
            // first character is upper-cased before apostrophes and spaces are stripped, so "
            // roma" ends as "roma" with no capital.
            csProvName = csProvName.ToLower();
            char c = csProvName[0];
            csProvName = csProvName.Remove(0, 1);
            csProvName = String.Concat(Char.ToUpper(c).ToString(), csProvName);
            csProvName = csProvName.Replace("'", "");
            csProvName = csProvName.Replace(" ", "");

            String sUrl = ItfCommon.DawnloadTAFUrl + "/" + csProvName + "/" + ItfCommon.ZipTAFName;
            ItfDownloadMng cDownMng = new ItfDownloadMng(csProvName + ".taf", csFileNameDest);
            Boolean bSuccess = cDownMng.DownloadZipFile(sUrl, sFolderTAF);

            return bSuccess;
        }

        /// <summary>
        /// Downloads the province's zip into ItfCommon.TAFFolder\&lt;Prov&gt;, creating that folder
        /// if needed, and returns false as soon as the download fails. LoadTAF calls this with an
        /// already normalized name, and normalizing "Laquila" again leaves it unchanged.
        /// </summary>
        public Boolean UpdateTAF(String csProvName, String csFileName)
        {
            csProvName = csProvName.ToLower();
            char c = csProvName[0];
            csProvName = csProvName.Remove(0, 1);
            csProvName = String.Concat(Char.ToUpper(c).ToString(), csProvName);
            csProvName = csProvName.Replace("'", "");
            csProvName = csProvName.Replace(" ", "");

            // This per-province folder matches the path that LoadTAF and ExistFileTAF build,
            // TAFFolder\<Prov>\<Prov>.taf.
            String sFolderTAF = ItfCommon.TAFFolder + "\\" + csProvName;
            if (!Directory.Exists(sFolderTAF))
            {
                Directory.CreateDirectory(sFolderTAF);
            }
            String sUrl = ItfCommon.DawnloadTAFUrl + "/" + csProvName + "/" + ItfCommon.ZipTAFName;

            ItfDownloadMng cDownMng = new ItfDownloadMng(csProvName + ".taf", csProvName);
            Boolean bSuccess = cDownMng.DownloadZipFile(sUrl, sFolderTAF);
            if (!bSuccess)
            {
                return false;
            }
            //Copia il file nel folder
            if (!File.Exists(csFileName))
            {
                // When csFileName is still missing after the download, whichever file
                // Directory.GetFiles lists first (its order is not guaranteed) is moved into place
                // by a copy and a delete. An empty folder leaves csFileName missing and still
                // returns true.
                String[] sfiles = Directory.GetFiles(sFolderTAF);
                if (sfiles.Length > 0)
                {
                    File.Copy(sfiles[0], csFileName);
                    File.Delete(sfiles[0]);
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Downloads the distance zip into a Temp subfolder beside csFileNameDest, copies the first
        /// file found there to csFileNameDest and removes Temp with its contents. Any exception,
        /// including one from an empty name, yields false.
        /// </summary>
        public Boolean DownloadDist(String csProvName, String csFileNameDest)
        {
            try
            {
                String sFolderTAF = Path.GetDirectoryName(csFileNameDest);

                csProvName = csProvName.ToLower();
                char c = csProvName[0];
                csProvName = csProvName.Remove(0, 1);
                csProvName = String.Concat(Char.ToUpper(c).ToString(), csProvName);
                csProvName = csProvName.Replace("'", "");
                csProvName = csProvName.Replace(" ", "");

                String sUrl = ItfCommon.DawnloadTAFUrl + "/" + csProvName + "/" + ItfCommon.ZipDistName;
                String sTempFolder = sFolderTAF + "\\Temp";
                if (!Directory.Exists(sTempFolder))
                {
                    Directory.CreateDirectory(sTempFolder);
                }
                ItfDownloadMng cDownMng = new ItfDownloadMng(csProvName + ".dis", csFileNameDest);
                Boolean bSuccess = cDownMng.DownloadZipFile(sUrl, sTempFolder);

                // The copy is attempted whatever bSuccess reports; the method's result is still
                // bSuccess alone.
                String[] sfiles = Directory.GetFiles(sTempFolder);
                if (sfiles.Length > 0)
                {
                    // File.Copy does not overwrite: if csFileNameDest already exists it throws,
                    // the catch returns false and Temp is not deleted.
                    File.Copy(sfiles[0], csFileNameDest);
                }
                // The recursive delete removes the extracted files together with the folder.
                Directory.Delete(sTempFolder, true);

                return bSuccess;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same sequence as UpdateTAF, using ItfCommon.DistFolder,
        /// ItfCommon.ZipDistName and a .dis entry name. LoadDist passes
        /// DistFolder\&lt;Prov&gt;\&lt;Prov&gt;.dis as csFileName.
        /// </summary>
        public Boolean UpdateDist(String csProvName, String csFileName)
        {
            csProvName = csProvName.ToLower();
            char c = csProvName[0];
            csProvName = csProvName.Remove(0, 1);
            csProvName = String.Concat(Char.ToUpper(c).ToString(), csProvName);
            csProvName = csProvName.Replace("'", "");
            csProvName = csProvName.Replace(" ", "");

            String sFolderTAF = ItfCommon.DistFolder + "\\" + csProvName;
            if (!Directory.Exists(sFolderTAF))
            {
                Directory.CreateDirectory(sFolderTAF);
            }
            String sUrl = ItfCommon.DawnloadTAFUrl + "/" + csProvName + "/" + ItfCommon.ZipDistName;

            ItfDownloadMng cDownMng = new ItfDownloadMng(csProvName + ".dis", csProvName);
            Boolean bSuccess = cDownMng.DownloadZipFile(sUrl, sFolderTAF);
            if (!bSuccess)
            {
                return false;
            }
            //Copia il file nel folder
            if (!File.Exists(csFileName))
            {
                // Moves the first listed file into csFileName only when that file is absent. An
                // empty folder leaves it absent and still returns true; LoadDist then fails when
                // opening it and returns false.
                String[] sfiles = Directory.GetFiles(sFolderTAF);
                if (sfiles.Length > 0)
                {
                    File.Copy(sfiles[0], csFileName);
                    File.Delete(sfiles[0]);
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Appends csLine plus a line terminator to csFileName, creating the file if it does not
        /// exist. Each call opens and closes the file, so lines written by earlier calls are kept.
        /// </summary>
        public void AddPFToFIle(String csLine, String csFileName)
        {
            StreamWriter sw = new StreamWriter(csFileName, true);
            sw.WriteLine(csLine);
            sw.Close();
        }

        /// <summary>
        /// csFileName is set to the expected .taf path even when false is returned, so a caller can
        /// use it as a download target.
        /// </summary>
        public Boolean ExistFileTAF(String csProvName, out String csFileName)
        {
            csProvName = csProvName.ToLower();
            char c = csProvName[0];
            csProvName = csProvName.Remove(0, 1);
            csProvName = String.Concat(Char.ToUpper(c).ToString(), csProvName);
            csProvName = csProvName.Replace("'", "");
            csProvName = csProvName.Replace(" ", "");

            csFileName = ItfCommon.TAFFolder + "\\" + csProvName + "\\" + csProvName + ".taf";

            if (!File.Exists(csFileName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the name is empty, when the file is missing and bDownloadAut is
        /// false, when the user answers No, when the update fails or when reading throws.
        /// bExistFile tells whether the file was present before any download. It stays true on the
        /// early returns for an empty name or for a missing file without auto-download.
        /// </summary>
        public Boolean LoadTAF(String csProvName, Boolean bDownloadAut, out List<ItfTAF> cTafList, out Boolean bExistFile)
        {
            bExistFile = true;

            cTafList = new List<ItfTAF>();

            // Tested before indexing [0], so unlike DownloadTAF an empty or null name returns
            // false instead of throwing.
            if (String.IsNullOrEmpty(csProvName))
                return false;

            csProvName = csProvName.ToLower();
            char c = csProvName[0];
            csProvName = csProvName.Remove(0, 1);
            csProvName = String.Concat(Char.ToUpper(c).ToString(), csProvName);
            csProvName = csProvName.Replace("'", "");
            csProvName = csProvName.Replace(" ", "");

            String csFileName = ItfCommon.TAFFolder + "\\" + csProvName + "\\" + csProvName + ".taf";
            if (!File.Exists(csFileName) && !bDownloadAut)
                return false;

            if (!File.Exists(csFileName))
            {
                bExistFile = false;
            }

            if (!File.Exists(csFileName))
            {
                // The user is asked before any download; answering No returns false with
                // bExistFile already false.
                String csMsg = "Attenzione file " + csProvName + ".taf non presente. Eseguire il download automatico dal sito dell'Agenzia del Territorio?";
                DialogResult cRes = MessageBox.Show(csMsg, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (cRes == DialogResult.No)
                    return false;

                // UpdateTAF receives the normalized name and the full target path, and moves the
                // downloaded file to that path if it is not there yet.
                if (!UpdateTAF(csProvName, csFileName))
                    return false;
            }

            try
            {
                StreamReader sr = File.OpenText(csFileName);
                String csLine = null;
                while ((csLine = sr.ReadLine()) != null) {
                  // Only lines of exactly 251 characters become ItfTAF entries. Shorter, longer or
                  // empty lines are skipped without error, so a file with no such line loads as an
                  // empty list and returns true.
                  if (csLine.Length != 251)
                  continue;
                  
                  ItfTAF cTaf = new ItfTAF();
                  cTaf.Fill(csLine);
                  cTafList.Add(cTaf);
                }

                sr.Close();
            }
            catch
            {
                // A failure while reading or inside ItfTAF.Fill returns false, but cTafList keeps
                // the entries added before the failure.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirrors LoadTAF for DistFolder\&lt;Prov&gt;\&lt;Prov&gt;.dis and accepts only lines of
        /// exactly 75 characters. The same return cases and bExistFile rules apply.
        /// </summary>
        public Boolean LoadDist(String csProvName, Boolean bDownloadAut, out List<ItfDist> cDistList, out Boolean bExistFile)
        {
            bExistFile = true;

            cDistList = new List<ItfDist>();
            if (String.IsNullOrEmpty(csProvName))
                return false;

            csProvName = csProvName.ToLower();
            char c = csProvName[0];
            csProvName = csProvName.Remove(0, 1);
            csProvName = String.Concat(Char.ToUpper(c).ToString(), csProvName);
            csProvName = csProvName.Replace("'", "");
            csProvName = csProvName.Replace(" ", "");

            String csFileName = ItfCommon.DistFolder + "\\" + csProvName + "\\" + csProvName + ".dis";
            if (!bDownloadAut && !File.Exists(csFileName))
                return false;
            if (!File.Exists(csFileName))
            {
                bExistFile = false;
            }

            if (!File.Exists(csFileName))
            {
                String csMsg = "Attenzione file " + csProvName + ".dis non presente. Eseguire il download automatico dal sito dell'Agenzia del Territorio?";
                DialogResult cRes = MessageBox.Show(csMsg, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (cRes == DialogResult.No)
                    return false;

                if (!UpdateDist(csProvName, csFileName))
                    return false;
            }

            try
            {
                StreamReader sr = File.OpenText(csFileName);
                String csLine = null;
                while ((csLine = sr.ReadLine()) != null)
                {
                    if (csLine.Length != 75)
                        continue;

                    ItfDist cDist = new ItfDist();
                    cDist.Fill(csLine);
                    cDistList.Add(cDist);
                }

                sr.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the distances between the given points, first loading the distance file of every
        /// province their comune codes belong to. Each distinct CsCode is looked up once through
        /// GetProvinciaFromComune, and codes without a province are skipped. Returns false when no
        /// distance matched.
        /// </summary>
        public Boolean GetMisurateFromPF(List<ItfTAF> cTAFList, out List<ItfDist> cDistList)
        {
            cDistList = new List<ItfDist>();
            ItfDbManagement cDbMng = new ItfDbManagement();
            List<String> csCodeComuni = new List<string>();
            List<String> csProvince = new List<string>();
            foreach (ItfTAF cTaf in cTAFList)
            {
                String csCode = cTaf.CsCode;
                if (csCodeComuni.Contains(csCode))
                {
                    continue;
                }
                csCodeComuni.Add(csCode);
                ItfProvince cProv;
                cDbMng.GetProvinciaFromComune(csCode, out cProv);
                if (cProv != null && !csProvince.Contains(cProv.Name))
                {
                    csProvince.Add(cProv.Name);
                }
            }

            List<ItfDist> cDistTotList = new List<ItfDist>();
            foreach (String csProvName in csProvince)
            {
                Boolean bExistFile;
                List<ItfDist> cDistListTemp;
                // Auto-download is on, so a missing file prompts the user once per province. The
                // return value is ignored, and a failed load simply adds nothing.
                LoadDist(csProvName, true, out cDistListTemp, out bExistFile);
                cDistTotList.AddRange(cDistListTemp);
            }

            // With one point, every distance touching it is kept; with several, only distances
            // whose two endpoints are both in cTAFList.
            cDistList = FindDist(cTAFList, cDistTotList);
            if (cDistList.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Takes each province straight from ItfTAFParam instead of querying the database. It also
        /// returns cDistHt, which maps each SiglaProv to that province's full loaded distance list.
        /// Returns false when FindDist keeps nothing, though cDistHt is filled either way.
        /// </summary>
        public Boolean GetMisurateFromPF(List<ItfTAFParam> cTAFList, out List<ItfDist> cDistList, out Hashtable cDistHt)
        {
            cDistList = new List<ItfDist>();
            ItfDbManagement cDbMng = new ItfDbManagement();
            List<String> csCodeComuni = new List<string>();
            List<String> csProvince = new List<string>();
            List<String> csCodsProv = new List<string>();
            foreach (ItfTAFParam cTaf in cTAFList)
            {
                String csCode = cTaf.Code;
                if (csCodeComuni.Contains(csCode))
                {
                    continue;
                }
                String csProv = cTaf.Provincia;
                if (csProvince.Contains(csProv))
                {
                    continue;
                }

                // csProvince and csCodsProv grow together, so index i of one matches index i of
                // the other. The SiglaProv kept is the one of the first parameter seen for each
                // province.
                csProvince.Add(csProv);
                csCodsProv.Add(cTaf.SiglaProv);
            }

            cDistHt = new Hashtable();
            List<ItfDist> cDistTotList = new List<ItfDist>();
            for (int i = 0; i < csProvince.Count; i++)
            {
                String csProv = csProvince[i];
                String csSiglaProv = csCodsProv[i];

                Boolean bExistFile;
                List<ItfDist> cDistListTemp;
                LoadDist(csProv, true, out cDistListTemp, out bExistFile);
                // A SiglaProv shared by two provinces keeps the first province's list, since
                // Hashtable.Add would throw on the duplicate key.
                if (!cDistHt.Contains(csSiglaProv))
                    cDistHt.Add(csSiglaProv, cDistListTemp);
                cDistTotList.AddRange(cDistListTemp);
            }

            cDistList = FindDist(cTAFList, cDistTotList);
            if (cDistList.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Filters a distance list the caller already holds, such as a list stored in cDistHt, so
        /// nothing is loaded, downloaded or prompted. Returns false when no distance matches.
        /// </summary>
        public Boolean GetMisurateFromPF(List<ItfTAFParam> cTAFList, List<ItfDist> cDistListTot, out List<ItfDist> cDistList)
        {
            cDistList = new List<ItfDist>();
            ItfDbManagement cDbMng = new ItfDbManagement();
            List<String> csCodeComuni = new List<string>();
            List<String> csProvince = new List<string>();
            foreach (ItfTAFParam cTaf in cTAFList)
            {
                String csCode = cTaf.Code;
                if (csCodeComuni.Contains(csCode))
                {
                    continue;
                }
                String csProv = cTaf.Provincia;
                if (csProvince.Contains(csProv))
                {
                    continue;
                }

                csProvince.Add(csProv);
            }

            cDistList = FindDist(cTAFList, cDistListTot);
            if (cDistList.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Selects points by comune code plus section (CsCode + CsCodSez, or any code when
        /// csCodeComune is empty), by sheet, and by whether PF contains csTafName. csFoglio may be
        /// empty or "Tutti" for all sheets, a single number, or a comma list such as "3,7". List
        /// entries are compared untrimmed with NFoglio.ToString(), so " 7" matches no sheet.
        /// </summary>
        public List<ItfTAF> FindTAF(String csCodeComune, String csFoglio, String csTafName, List<ItfTAF> cTAFIn)
        {
            String[] fs = null;
            List<ItfTAF> cTafOut = new List<ItfTAF>();
            if (cTAFIn == null)
                return cTafOut;
            Boolean bMultiFoglio = false;
            if (String.IsNullOrEmpty(csFoglio))
                csFoglio = "Tutti";
            else
            {
                fs = csFoglio.Split(new char[] { ',' });
                if (fs.Length > 1)
                    bMultiFoglio = true;
            }
            foreach (ItfTAF cTaf in cTAFIn)
            {
                if (String.IsNullOrEmpty(csCodeComune) || (cTaf.CsCode + cTaf.CsCodSez) == csCodeComune)
                {
                    // Handles the single-sheet and all-sheets cases; the continue keeps a point
                    // from being added again by the list loop below.
                    if (!bMultiFoglio && ((csFoglio == "Tutti") || (cTaf.NFoglio.ToString() == csFoglio)))
                    {
                        if (cTaf.PF.Contains(csTafName))
                        {
                            cTafOut.Add(cTaf);
                            continue;
                        }
                    }
                    // fs is null only in the all-sheets case, where the test above has already
                    // decided.
                    if (fs == null)
                        continue;
                    // For "3,7", a point on sheet 7 matches the second entry and is added once,
                    // because the break stops checking further entries.
                    foreach(String sFoglio in fs) {
                        if (cTaf.NFoglio.ToString() == sFoglio && (cTaf.PF.Contains(csTafName)))
                        {
                            cTafOut.Add(cTaf);
                            break;
                        }
                    }
                }
            }
            return cTafOut;
        }

        /// <summary>
        /// Keeps, in cTAFIn order, each point whose Name equals one of csFiduciali exactly. Every
        /// point is added at most once, even if its name is listed twice.
        /// </summary>
        public List<ItfTAF> FindTAF(List<String> csFiduciali, List<ItfTAF> cTAFIn)
        {
            List<ItfTAF> cTafOut = new List<ItfTAF>();
            if (cTAFIn == null)
                return cTafOut;
            foreach (ItfTAF cTaf in cTAFIn)
            {
                foreach (String cs in csFiduciali)
                {
                    if (cTaf.Name == cs)
                    {
                        cTafOut.Add(cTaf);
                        break;
                    }
                }
            }
            return cTafOut;
        }

        /// <summary>
        /// Reads the temporary XML and turns every NAME element under an ANLSXML element into a
        /// distance between two point names. A missing file returns false silently. Returns false
        /// with a message box when no name was collected or when loading or parsing throws.
        /// </summary>
        public Boolean GetMisurateFromFile(out List<String> cFiducialiNames, out List<ItfDist> cMisureList)
        {
            cMisureList = new List<ItfDist>();
            cFiducialiNames = new List<string>();
            try
            {
                if (!File.Exists(ItfCommon.FileXmlTmpPath))
                    return false;

                XmlDocument cSource = new XmlDocument();
                // With no resolver set, references to external DTDs or entities in the file are
                // not fetched.
                cSource.XmlResolver = null;
                cSource.Load(ItfCommon.FileXmlTmpPath);

                foreach (XmlNode cNodeItem in cSource.DocumentElement.SelectNodes("//ANLSXML/NAME"))
                {
                    // The text holds two names joined by '$'. Text without '$', or with two or
                    // more, splits into a different count and is ignored.
                    String[] sNames = cNodeItem.InnerText.Split(new char[] { '$' });
                    if (sNames.Length == 2)
                    {
                        String csDist = "";
                        // The measured distance comes from the element's first attribute, whatever
                        // its name. Without attributes, csDist stays empty and is passed to
                        // ItfUtil.ConvertToDouble as it is.
                        if (cNodeItem.Attributes.Count > 0)
                        {
                            csDist = cNodeItem.Attributes[0].InnerText;
                        }

                        ItfDist cMisura = new ItfDist();
                        // Pairs that involve this placeholder point name are dropped before they
                        // reach either output list (tested on the raw names: the NamePF setters
                        // cannot parse its empty comune code).
                        if (sNames[0] == "PF00/0000/" || sNames[1] == "PF00/0000/")
                            continue;
                        cMisura.NamePF1 = sNames[0];
                        cMisura.NamePF2 = sNames[1];

                        cMisura.DistRilevata = ItfUtil.ConvertToDouble(csDist);

                        // cFiducialiNames lists every distinct name once, in order of first
                        // appearance. cMisureList keeps one entry per accepted NAME element,
                        // duplicates included.
                        if (!cFiducialiNames.Contains(sNames[0]))
                            cFiducialiNames.Add(sNames[0]);

                        if (!cFiducialiNames.Contains(sNames[1]))
                            cFiducialiNames.Add(sNames[1]);

                        cMisureList.Add(cMisura);
                    }

                }

                if (cFiducialiNames.Count == 0)
                {
                    MessageBox.Show("Attenzione nessun punto fiduciale trovato!");
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Collects every text node of the temporary XML, finds the provinces of the comune codes
        /// in them, and loads those provinces' .taf files, prompting for downloads. It returns the
        /// points whose Name equals one of the texts: cTAFList holds all loaded points and
        /// cFiducialiList the matching ones. False means no file, no text, no match or an
        /// exception.
        /// </summary>
        public Boolean GetFiducialiFromFile(out List<ItfTAF> cTAFList, out List<ItfTAF> cFiducialiList, out List<String> cCodeComuni, out List<String> cProvince)
        {
            cFiducialiList = new List<ItfTAF>();
            cCodeComuni = new List<string>();
            cProvince = new List<string>();
            cTAFList = new List<ItfTAF>();
            try
            {                
                if (!File.Exists(ItfCommon.FileXmlTmpPath))
                    return false;

                List<String> cLineFid = new List<string>();

                XmlTextReader textReader = new XmlTextReader(ItfCommon.FileXmlTmpPath);
                textReader.XmlResolver = null;
                // Read until end of file
                while (textReader.Read())
                {
                    // Text from any element is taken, regardless of the element's name; element
                    // start and end nodes add nothing.
                    XmlNodeType nType = textReader.NodeType;
                    if (nType == XmlNodeType.Text)
                    {
                        cLineFid.Add(textReader.Value);
                    }
                    else if (nType == XmlNodeType.Element)
                    {
                    }
                    else if (nType == XmlNodeType.EndElement)
                    {
                    }
                }
                textReader.Close();
                if (cLineFid.Count == 0)
                {
                    return false;
                }

                ItfDbManagement cDbMng = new ItfDbManagement();

                cCodeComuni = new List<string>();
                cProvince = new List<string>();
                foreach (String cs in cLineFid)
                {
                  // Only texts with exactly three '/'-separated parts are used for the province
                  // lookup, the third part being the comune code; "A/B/C" gives "C".
                  String[] cLine = cs.Split(new char[] { '/' });
                  if (cLine.Length != 3)
                    continue;
                  String csCodeComune = cLine[2];
                  if (cCodeComuni.Contains(csCodeComune))
                    continue;
                  cCodeComuni.Add(csCodeComune);

                  ItfProvince cProv;
                  cDbMng.GetProvinciaFromComune(csCodeComune, out cProv);
                  // A code with no province leaves cProv null, so reading its Name throws and the
                  // outer catch returns false.
                  if (cProvince.Contains(cProv.Name))
                    continue;
                  cProvince.Add(cProv.Name);
                }

                foreach (String csProvName in cProvince)
                {
                  Boolean bExistFile;
                  List<ItfTAF> cTAFListTemp;
                  // Auto-download is requested, so a missing .taf file brings up the confirmation
                  // dialog in LoadTAF; a failed load adds nothing.
                  LoadTAF(csProvName, true, out cTAFListTemp, out bExistFile);
                  cTAFList.AddRange(cTAFListTemp);
                }

                // Every text node is matched against point names, not only the ones with three
                // parts.
                cFiducialiList = FindTAF(cLineFid, cTAFList);
                if (cFiducialiList.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Selects distances by comune, sheet and point name, with an empty csFoglio meaning all
        /// sheets. The comune test uses Code1 only, without section. Within it, the first endpoint
        /// is checked (Foglio1, PF1) and, if that fails, the second (Foglio2, PF2). The continue
        /// keeps a distance that matches on both sides from being added twice.
        /// </summary>
        public List<ItfDist> FindDist(String csCodeComune, String csFoglio, String csTafName, List<ItfDist> cDistIn)
        {
            List<ItfDist> cDistOut = new List<ItfDist>();
            if (cDistIn == null)
                return cDistOut;
            if (String.IsNullOrEmpty(csFoglio))
                csFoglio = "Tutti";
            foreach (ItfDist cDist in cDistIn)
            {
                if (String.IsNullOrEmpty(csCodeComune) || (cDist.Code1 == csCodeComune))
                {
                    if (csFoglio == "Tutti" || (cDist.Foglio1.ToString() == csFoglio))
                    {
                        if (cDist.PF1.Contains(csTafName))
                        {
                            cDistOut.Add(cDist);
                            continue;
                        }
                    }
                    if ((csFoglio == "Tutti") || (cDist.Foglio2.ToString() == csFoglio))
                        if (cDist.PF2.Contains(csTafName))
                        {
                            cDistOut.Add(cDist);
                        }
                }
            }
            return cDistOut;
        }

        /// <summary>
        /// With one point, keeps every distance having that point at either end; with several,
        /// keeps a distance only when both NamePF1 and NamePF2 equal names in cTAFList. With list
        /// [A], distances A-B and A-C are both kept; with [A, B], only A-B is kept. An empty
        /// cTAFList takes the second branch and returns nothing.
        /// </summary>
        public List<ItfDist> FindDist(List<ItfTAF> cTAFList, List<ItfDist> cDistIn)
        {
            List<ItfDist> cDistOut = new List<ItfDist>();
            if (cDistIn == null)
                return cDistOut;
            if (cTAFList.Count == 1)
            {
                ItfTAF cTaf = cTAFList[0];
                foreach (ItfDist cDist in cDistIn)
                {
                    if ((cDist.NamePF1 == cTaf.Name) || (cDist.NamePF2 == cTaf.Name))
                    {
                        cDistOut.Add(cDist);
                    }
                }
            }
            else
            {
                foreach (ItfDist cDist in cDistIn)
                {
                    foreach (ItfTAF cTaf in cTAFList)
                    {
                        if (cDist.NamePF1 == cTaf.Name)
                        {
                            Boolean bOk = false;
                            foreach (ItfTAF cTaf2 in cTAFList)
                            {
                                if (cDist.NamePF2 == cTaf2.Name)
                                {
                                    bOk = true;
                                    cDistOut.Add(cDist);
                                    break;
                                }
                            }
                            // Leaving the cTaf loop after an add ensures each distance appears at
                            // most once.
                            if (bOk)
                                break;
                        }
                        // This is the mirror test: the current entry is the second endpoint, so
                        // the first endpoint must also be in the list.
                        if (cDist.NamePF2 == cTaf.Name)
                        {
                            Boolean bOk = false;
                            foreach (ItfTAF cTaf2 in cTAFList)
                            {
                                if (cDist.NamePF1 == cTaf2.Name)
                                {
                                    bOk = true;
                                    cDistOut.Add(cDist);
                                    break;
                                }
                            }
                            if (bOk)
                                break;
                        }
                    }
                }
            }
            return cDistOut;
        }

        /// <summary>
        /// Matches on four tests: comune code plus section (Code+CodSez), sheet ("Tutti" for any),
        /// PF containing NamePF, and Allegato (empty or null for any). With one parameter, a
        /// distance is kept if either endpoint passes all four tests. With several, the first
        /// endpoint must pass for one entry and the second endpoint for another entry or the same
        /// one.
        /// </summary>
        public List<ItfDist> FindDist(List<ItfTAFParam> cTAFList, List<ItfDist> cDistIn)
        {
            List<ItfDist> cDistOut = new List<ItfDist>();
            if (cDistIn == null)
                return cDistOut;
            if (cTAFList.Count == 1)
            {
                ItfTAFParam cTaf = cTAFList[0];
                foreach (ItfDist cDist in cDistIn)
                {
                    if (cDist.Code1 + cDist.CodSez1 == cTaf.Code)
                    {
                        if ((cTaf.Foglio == "Tutti") || (cDist.Foglio1.ToString() == cTaf.Foglio))
                        {
                            if (cDist.PF1.Contains(cTaf.NamePF))
                            {
                                if (String.IsNullOrEmpty(cTaf.Allegato) ||
                                    (cDist.Allegato1 == cTaf.Allegato))
                                {
                                    cDistOut.Add(cDist);
                                    // The continue stops a distance whose two endpoints both
                                    // qualify from being added twice.
                                    continue;
                                }
                            }
                        }
                    }
                    // Also reached when endpoint 1 had the right code but failed the sheet, PF or
                    // Allegato test.
                    if (cDist.Code2 + cDist.CodSez2 == cTaf.Code)
                    {
                        if ((cTaf.Foglio == "Tutti") || (cDist.Foglio2.ToString() == cTaf.Foglio))
                            if (cDist.PF2.Contains(cTaf.NamePF))
                            {
                                if (String.IsNullOrEmpty(cTaf.Allegato) ||
                                    (cDist.Allegato2 == cTaf.Allegato))
                                {
                                    cDistOut.Add(cDist);
                                }
                            }
                    }
                }
            }
            else
            {
                // Because cTaf runs over every entry, a distance is found in either orientation:
                // entry A on endpoint 1 with B on endpoint 2, or the reverse when cTaf reaches B.
                // An empty cTAFList lands here and returns an empty list.
                foreach (ItfDist cDist in cDistIn)
                {
                    foreach (ItfTAFParam cTaf in cTAFList)
                    {
                        if (cDist.Code1 + cDist.CodSez1 == cTaf.Code)
                        {
                            if ((cTaf.Foglio == "Tutti") || (cDist.Foglio1.ToString() == cTaf.Foglio))
                            {
                                if (cDist.PF1.Contains(cTaf.NamePF))
                                {
                                    if (String.IsNullOrEmpty(cTaf.Allegato) || (cDist.Allegato1 == cTaf.Allegato))
                                    {
                                        Boolean bOk = false;
                                        foreach (ItfTAFParam cTaf2 in cTAFList)
                                        {
                                            if (cDist.Code2 + cDist.CodSez2 == cTaf2.Code)
                                            {
                                                // Sheet and attachment are tested against cTaf2,
                                                // the second endpoint's entry.
                                                if ((cTaf2.Foglio == "Tutti") || (cDist.Foglio2.ToString() == cTaf2.Foglio))
                                                {
                                                    if (cDist.PF2.Contains(cTaf2.NamePF))
                                                    {
                                                        if (String.IsNullOrEmpty(cTaf2.Allegato) || (cDist.Allegato2 == cTaf2.Allegato))
                                                        {
                                                            bOk = true;
                                                            cDistOut.Add(cDist);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The break ends the cTaf loop, so the distance is added
                                        // once.
                                        if (bOk)
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return cDistOut;
        }



        /// <summary>
        /// Returns the distinct sheet numbers as strings in ascending numeric order, preceded by
        /// "Tutti" or, without bAddNodeAll, by an empty first entry. Sheets 10, 2, 2 give ["Tutti",
        /// "2", "10"]. A null list returns no entries at all, not even the first.
        /// </summary>
        public List<String> GetFogli(List<ItfTAF> cTAFIn, Boolean bAddNodeAll)
        {
            List<int> cInt = new List<int>();
            List<String> csFoglio = new List<string>();
            if (cTAFIn == null)
                return csFoglio;
            foreach (ItfTAF cTaf in cTAFIn)
            {
                int nFoglio = cTaf.NFoglio;
                if (!cInt.Contains(nFoglio))
                    cInt.Add(nFoglio);
            }
            // Sorting the ints before converting them keeps numeric order; sorted as strings, "10"
            // would come before "2".
            cInt.Sort(delegate(int p1, int p2) { return p1.CompareTo(p2); });
            if (bAddNodeAll)
                csFoglio.Add("Tutti");
            else
                csFoglio.Add("");
            foreach (int i in cInt)
            {
                csFoglio.Add(i.ToString());
            }

            return csFoglio;
        }

        /// <summary>
        /// Considers distances whose first or second endpoint has code plus section equal to
        /// csCodeComune, but collects only Foglio1, even when the match came from endpoint 2. The
        /// list starts with "Tutti" unless cDisIn is null.
        /// </summary>
        public List<String> GetFogli(List<ItfDist> cDisIn, String csCodeComune)
        {
            List<int> cInt = new List<int>();
            List<String> csFoglio = new List<string>();
            if (cDisIn == null)
                return csFoglio;
            foreach (ItfDist cDist in cDisIn)
            {
                if ((cDist.Code1 + cDist.CodSez1 != csCodeComune) && (cDist.Code2 + cDist.CodSez2 != csCodeComune))
                    continue;

                Int32 nFoglio = cDist.Foglio1;
                if (!cInt.Contains(nFoglio))
                    cInt.Add(nFoglio);
            }
            cInt.Sort(delegate(int p1, int p2) { return p1.CompareTo(p2); });
            csFoglio.Add("Tutti");
            foreach (int i in cInt)
            {
                csFoglio.Add(i.ToString());
            }

            return csFoglio;
        }

        /// <summary>
        /// Downloads the page at csUrlFile to HTMLPage1.htm in ItfCommon.LocalFolderPath and parses
        /// its links into ItfTAFMono entries. Returns false only when the download fails or the
        /// list marker is absent; a page that yields no entries still returns true.
        /// </summary>
        public Boolean GetTAFMonoFromFile(String csUrlFile, out List<ItfTAFMono> cTAFList)
        {
            cTAFList = new List<ItfTAFMono>();
            String sText = "";
            String sToFind = "";
            String sLocalHtmlFile = ItfCommon.LocalFolderPath + "\\" + "HTMLPage1.htm";

            ItfDownloadMng cDownMng = new ItfDownloadMng();
            if (!cDownMng.DownloadWebFile(csUrlFile, sLocalHtmlFile))
                return false;
            using (StreamReader sr = new StreamReader(sLocalHtmlFile))
            {
                sText = sr.ReadToEnd();
                int nStart = sText.IndexOf("<ul><li><a href=");
                if (nStart < 0)
                    return false;
                // Copies everything from the first "<ul><li><a href=" to the end of the page. If
                // that marker is missing, no list is read and false is returned.
                for (int x = sText.Length - 1, i = nStart; i <= x; ++i)
                {
                    sToFind = sToFind + sText[i];
                }
                // Every piece is parsed on its own, including the text before the first
                // class="pdf_class"> separator.
                String[] csNames = Regex.Split(sToFind, "class=\"pdf_class\">");
                foreach (String csName in csNames)
                {
                    try
                    {
                        // For a piece holding key=abc&fs=1&dir=d&namefile=x.pdf" the parts become
                        // Key "abc", fs "1", dir "d" and NBy "x.pdf". Only the text after the
                        // first key= is searched.
                        String[] csKeys = Regex.Split(csName, "key=");
                        if (csKeys.Length == 1)
                            continue;

                        String[] csFsFrs = Regex.Split(csKeys[1], "&");
                        if (csKeys.Length == 1)
                            continue;
                        String Key = csFsFrs[0];

                        // A piece lacking namefile=, fs= or dir= throws IndexOutOfRangeException
                        // here, and the empty catch skips just that piece.
                        String NBy = Regex.Split(Regex.Split(csKeys[1], "namefile=")[1], "\"")[0]; ;
                        String fs = Regex.Split(Regex.Split(csKeys[1], "fs=")[1], "&")[0];
                        String dir = Regex.Split(Regex.Split(csKeys[1], "dir=")[1], "&")[0];
                        // The stored URL is relative; GetMonografiaUrl prefixes it with
                        // ItfCommon.SitoAgenziaTerritorio.
                        ItfTAFMono cTafMon = new ItfTAFMono(NBy, "servizi/Monografie/download.php?key=" + Key + "&fs=" + fs + "&dir=" + dir + "&namefile=" + NBy);
                        cTAFList.Add(cTafMon);
                    }
                    catch
                    {
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Fetches the list page named by cTAF.GetUrlFileMonografie and returns the absolute URL of
        /// the first entry whose Name equals cTAF.NameMono. csUrlMono stays empty when the page URL
        /// is empty, the page cannot be read or no name matches.
        /// </summary>
        public Boolean GetMonografiaUrl(ItfTAF cTAF, out String csUrlMono)
        {
            csUrlMono = "";
            String csUrlFile = cTAF.GetUrlFileMonografie();
            if (csUrlFile == "") return false;

            List<ItfTAFMono> cMonoList;
            if (!GetTAFMonoFromFile(csUrlFile, out cMonoList))
                return false;

            foreach (ItfTAFMono cMono in cMonoList)
            {
                if (cMono.Name == cTAF.NameMono)
                {
                    csUrlMono = ItfCommon.SitoAgenziaTerritorio + "/" + cMono.Url;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Asks AnTalteviaService for the point's coordinates as strings and converts them; the
        /// Boolean returned is the service's found flag. Any exception returns false, and any value
        /// not yet assigned stays 0.
        /// </summary>
        public Boolean GetLatLongByName(String csPFName, out Double dLatitude, out Double dLongitude)
        {
            dLatitude = 0;
            dLongitude = 0;
            try
            {
                String csLat = "", csLong = "";
                Boolean bFound = AnTalteviaService.GetLocationByName(csPFName, ref csLat, ref csLong);
                dLatitude = ItfUtil.ConvertToDouble(csLat);
                dLongitude = ItfUtil.ConvertToDouble(csLong);
                return bFound;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Search criteria for one point, used by the ItfTAFParam overloads of GetMisurateFromPF and
    /// FindDist. Code is compared with a distance's code plus section, Foglio is a sheet number
    /// string or "Tutti", an empty Allegato matches any, and NamePF must be contained in the
    /// endpoint's PF. SiglaProv is not set by the constructor and has to be assigned before it
    /// serves as a cDistHt key, because Hashtable rejects a null key.
    /// </summary>
    class ItfTAFParam
    {
      private String m_csProv;
      private String m_csSiglaProv;
        private String m_csCode;
        private String m_csFoglio;
        private String m_csAllegato;
        private String m_csNamePF;

      public String Provincia
      {
        get { return m_csProv; }
        set { m_csProv = value; }
      }

      public String SiglaProv
      {
        get { return m_csSiglaProv; }
        set { m_csSiglaProv = value; }
      }

      public String Code
        {
            get { return m_csCode; }
            set { m_csCode = value; }
        }

        public String Foglio
        {
            get { return m_csFoglio; }
            set { m_csFoglio = value; }
        }

        public String Allegato
        {
            get { return m_csAllegato; }
            set { m_csAllegato = value; }
        }

        public String NamePF
        {
            get { return m_csNamePF; }
            set { m_csNamePF = value; }
        }


        /// <summary>
        /// Parameter order differs from field order: csAllegato comes before csNamePF.
        /// </summary>
        public ItfTAFParam(String csProv, String csCode, String csFoglio, String csAllegato, String csNamePF)
        {
          m_csProv = csProv;
          m_csCode = csCode;
          m_csFoglio = csFoglio;
          m_csNamePF = csNamePF;
          m_csAllegato = csAllegato;
        }
    }
}
