/*
 * Looks up provinces and comuni in two semicolon-separated text files embedded in the assembly,
 * reading the resource again on every call and wrapping rows in AnData. A province row has the
 * sigla in field 0 and the name in field 1. A comune row has the province sigla, the name and the
 * code. GetProvinciaFromComune chains a comune lookup with a province scan on the sigla. Some
 * failures show a message box; others return false or "" silently.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace GeoCalc
{
    public static class ProvinceComuniProcedures
    {
        public static bool GetProvince(out List<AnData> cProvince)
        {
            cProvince = new List<AnData>();
            System.IO.StreamReader File = null;
            try
            {
                // A missing resource yields a null stream, so the StreamReader constructor throws
                // and the catch returns false.
                File = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("GeoCalc.Class.province.txt"));
                string Riga;
                while ((Riga = File.ReadLine()) != null)
                {
                    // A line without ';' throws on parts[1]. The call then returns false, and
                    // cProvince keeps the rows already added.
                    string[] parts = Riga.Split(';');
                    AnData cTemp = new AnData(parts[1], parts[0]);
                    cProvince.Add(cTemp);
                }
            }
            catch (Exception cEx)
            {
                MessageBox.Show(cEx.Message);
                return false;
            }
            finally
            {
                if (File != null)
                {
                    File.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Name of the province with the given sigla (field 0), "" when there is none.
        /// </summary>
        public static string GetProvinciaByCode(string csSigla)
        {
            List<AnData> cProvince;
            if (GetProvince(out cProvince))
            {
                foreach (AnData cProv in cProvince)
                {
                    // This is an ordinal, case-sensitive comparison against field 0. If the file
                    // cannot be read, the result is "".
                    if (cProv.Value.ToString() == csSigla)
                        return cProv.Name;
                }
            }
            return "";
        }

        public static bool GetComuni(string csSiglaProv, out List<AnData> cComuni)
        {
            System.IO.StreamReader File = null;
            cComuni = new List<AnData>();

            try
            {
                File = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("GeoCalc.Class.comuni.txt"));
                string Riga;
                while ((Riga = File.ReadLine()) != null)
                {
                    string[] parts = Riga.Split(';');
                    // Lines without exactly three fields are skipped.
                    if (parts.Length == 3)
                    {
                        // A null or empty sigla returns every comune.
                        if (string.IsNullOrEmpty(csSiglaProv) || csSiglaProv == parts[0])
                        {
                            // Name is the comune name, Value is its code and Value2 is its
                            // province sigla.
                            AnData cTemp = new AnData(parts[1], parts[2], parts[0]);
                            cComuni.Add(cTemp);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (File != null) File.Close();
            }
            return true;
        }

        public static string GetComuneByCode(string csCode, string csCodeSez)
        {
            System.IO.StreamReader File = null;
            // Example: code "X1" with section "0" is matched as "X10" against field 2.
            string csCodeTmp = csCode + csCodeSez;
            try
            {
                File = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("GeoCalc.Class.comuni.txt"));
                string Riga;
                while ((Riga = File.ReadLine()) != null)
                {
                    string[] parts = Riga.Split(';');
                    // There is no field-count check here. A short line throws, and the catch
                    // returns "".
                    if (csCodeTmp == parts[2])
                    {
                        return parts[1];
                    }
                }
            }
            catch
            {
                return "";
            }
            finally
            {
                if (File != null) File.Close();
            }
            return "";
        }

        public static bool GetComuneFromCode(string csCode, out AnData cComune)
        {
            System.IO.StreamReader File = null;

            // cComune stays null on every false return.
            cComune = null;

            try
            {
                File = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("GeoCalc.Class.comuni.txt"));
                string Riga;
                while ((Riga = File.ReadLine()) != null)
                {
                    string[] parts = Riga.Split(';');
                    // The first matching row wins.
                    if (csCode == parts[2])
                    {
                        cComune = new AnData(parts[1], parts[2], parts[0]);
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
                if (File != null) File.Close();
            }
            return false;
        }

        public static bool GetProvinciaFromComune(string csCodeComune, out AnData cProvincia)
        {
            cProvincia = null;

            AnData cTempComune;
            bool bRet = ProvinceComuniProcedures.GetComuneFromCode(csCodeComune, out cTempComune);
            if (bRet == false)
            {
                return false;
            }

            System.IO.StreamReader File = null;

            try
            {
                File = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("GeoCalc.Class.province.txt"));
                string Riga;
                while ((Riga = File.ReadLine()) != null)
                {
                    string[] parts = Riga.Split(';');
                    // Compares the comune's province sigla with field 0 of each province row.
                    if (parts[0] == cTempComune.Value2.ToString())
                    {
                        cProvincia = new AnData(parts[1], parts[0]);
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
                if (File != null) File.Close();
            }
            return false;
        }
    }
}
