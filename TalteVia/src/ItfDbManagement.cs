/*
 * Looks up provinces and municipalities by scanning two semicolon-separated text files embedded in
 * the assembly, line by line, on every call, with nothing cached. Each method opens its own stream
 * through ItfCommon, closes it in finally, and reports failure through a bool or an empty string.
 * GetProvinciaFromComune chains two scans: it first resolves the municipality by code, then finds
 * its province through the province code of that row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TalteVia
{
    internal class ItfDbManagement
    {

        /// <summary>
        /// Questo metodo salva le province in un oggetto di tipo ItfProvince
        /// </summary>
        /// <param name="cProvince">PArametro di ritorno di tipo lista di ItfProvincie</param>
        /// <returns></returns>
        public bool GetProvince(out List<ItfProvince> cProvince)
        {
            // Any exception, including a line with no semicolon that puts csBuffer[1] out of
            // range, is shown to the user and ends the read with false; the out list then holds
            // only the rows read before the failure.
            StreamReader cSrProv = null;
            cProvince = new List<ItfProvince>();
            try
            {
                cSrProv = new StreamReader(ItfCommon.ProvinceFileName);
                string csLine;
                while ((csLine = cSrProv.ReadLine()) != null)
                {
                    //riga del file ha il seguente formato BA;BARI
                    string[] csBuffer = csLine.Split(';');
                    ItfProvince cProvinceItem = new ItfProvince(csBuffer[0], csBuffer[1]);                         
                    cProvince.Add(cProvinceItem);
                } 
            }
            catch (Exception cEx)
            {
                MessageBox.Show(cEx.Message);
                return false;
            }
            finally
            {
                if (cSrProv != null)
                {
                    // Closing the reader also closes the embedded resource stream it wraps.
                    cSrProv.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Questo metodo ritorna la lista di comuni in base alla Provincia passato come parametro
        /// se il parametro è vuoto ritorna tutti i comuni di italia
        /// </summary>
        /// <param name="csSiglaProv"></param>
        /// <param name="cComuni"></param>
        /// <returns></returns>
        public bool GetComuni(string csSiglaProv, out List<ItfComuni> cComuni)
        {  
            StreamReader cSrCom = null;
            cComuni = new List<ItfComuni>();
            try
            {
                cSrCom = new StreamReader(ItfCommon.ComuniFileName);
                string csLine;
                while ((csLine = cSrCom.ReadLine()) != null)
                {
                    //BA;ADELFIA;F098
                    string[] csBuffer = csLine.Split(';');
                    // A null or empty province code matches every line; otherwise the first column
                    // must equal it exactly, case included.
                    if (string.IsNullOrEmpty(csSiglaProv) || csSiglaProv == csBuffer[0])
                    {
                        ItfComuni cComuneItem = new ItfComuni(csBuffer[0], csBuffer[1], csBuffer[2]);
                        // For example the line RN;CATTOLICA;H211 gives the Description CATTOLICA
                        // (H211).
                        string cb = csBuffer[1] + " (" + csBuffer[2]+ ")";
                        cComuneItem.Description = cb;  
                        cComuni.Add(cComuneItem);
                    }
                }
            }
            catch
            {
                // Errors are swallowed here without a message, unlike GetProvince, so callers see
                // only false and whatever rows were added before the error.
                return false;   
            }
            finally
            { 
                if (cSrCom != null) cSrCom.Close();
            }
            return true;
        }

        /// <summary>
        /// Questo metodo ritorna il comune associato al codice comune passato come parametro
        /// </summary>
        /// <param name="csCode"></param>
        /// <param name="csCodeSez"></param>
        /// <returns></returns>
        public string GetComuneByCode(string csCode, string csCodeSez)
        {
            StreamReader cSrCom = null;
            // The key is the code with the section appended, so with an empty section the code
            // alone must equal the third column, while a non-empty section must also appear at the
            // end of the stored code.
            string d = csCode + csCodeSez;
            try
            {
                cSrCom = new StreamReader(ItfCommon.ComuniFileName);
                string csLine;
                while ((csLine = cSrCom.ReadLine()) != null)
                {
                    //RN;CATTOLICA;H211
                    string[] csBuffer = csLine.Split(';');
                    // The first matching line wins; later lines with the same code are never read.
                    if (d == csBuffer[2])
                    {
                        return csBuffer[1];
                    }
                }
            }
            catch
            {
                // An error and a missing match both return an empty string, so callers cannot tell
                // them apart.
                return "";
            }
            finally
            {
                if (cSrCom != null) cSrCom.Close();
            }
            return "";
            
        }

        /// <summary>
        /// Questo metodo ritorna il comune  associato al codice passato come parametro
        /// </summary>
        /// <param name="csCode"></param>
        /// <param name="cComune"></param>
        /// <returns></returns>
        public bool GetComuneFromCode(string csCode, out ItfComuni cComune)
        {
            StreamReader cSrCom = null;  
            cComune = null;
            try
            {
                cSrCom = new StreamReader(ItfCommon.ComuniFileName);
                string csLine;
                while ((csLine = cSrCom.ReadLine()) != null)
                {
                    //RN;CATTOLICA;H211
                    string[] csBuffer = csLine.Split(';');
                    // Compares the code alone, with no section, against the third column and stops
                    // at the first hit.
                    if (csCode == csBuffer[2])
                    {
                        cComune = new ItfComuni(csBuffer[0], csBuffer[1], csBuffer[2]);
                        return true;
                    }
                }
            }
            catch (Exception cEx)
            {
                MessageBox.Show(cEx.Message);
                return false;
            }
            finally
            {
                if (cSrCom != null) cSrCom.Close();
            }
            // Reached only after the whole file was scanned without a match; the user is told
            // before false is returned, and GetProvinciaFromComune passes this message on to its
            // own callers.
            MessageBox.Show("Attenzione nessun Comune con codice " + csCode + " trovato!");
            return false;
        }

        /// <summary>
        /// Ritorna la provincia corrispondente al codice del comune passato come parametro
        /// </summary>
        /// <param name="csCodeComune"></param>
        /// <param name="cProvincia"></param>
        /// <returns></returns>
        public bool GetProvinciaFromComune(string csCodeComune, out ItfProvince cProvincia)
        {
            cProvincia = null;
            ItfComuni cComune;
            // Returns early with cProvincia still null when the municipality lookup fails, which
            // has already shown a message to the user.
            if (!GetComuneFromCode(csCodeComune, out cComune))
            {
                return false;
            }

            StreamReader cSrProv = null;

            try
            {
                cSrProv = new StreamReader(ItfCommon.ProvinceFileName);
                string csLineP;
                while ((csLineP = cSrProv.ReadLine()) != null)
                {
                    //BA;BARI
                    string[] csBufferP = csLineP.Split(';');
                    // The province code taken from the municipality file must match the first
                    // column of the province file exactly, including case and spacing.
                    if (csBufferP[0] == cComune.SiglaProv)
                    {
                        cProvincia = new ItfProvince(csBufferP[0], csBufferP[1]);
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (cSrProv != null) cSrProv.Close();
            }
            return true;
        }


        public string conString = TalteVia.ItfCommon.ConnectionString;
    }
}
