using System;
using System.Text;
using Microsoft.Win32;
using LicStatus;
using LicUtility.LicService;
using LicUtility.PelvaRia;
using eStatus = LicStatus.eStatus;

namespace LicUtility
{
    public class ACTKeyMng
    {
        public enum cTypeActivate
        {
            // usato in fase di 1 partenza
            FirstAvvio = 0, //licenza illimitata
            Illimitato1 = -1, //licenza bloccata
            Blocca = 1,
            Temporanea = 2,
        }

        public enum cTypeScad
        {
            Illimitato = 0,
        }

        // Mess di chiavi di registro 
        private string m_csKeyRegRegistration;
        private string m_csKeyRegFirstInstall;
        private string m_csProductId;

        // Stringa di separazione codice licenza
        public const string SEPARATOR_CHAR = "-";
        public int MAX_LEN_CODSPLIT = 6;
        public int OLD_MAX_LEN_CODSPLIT = 4;
        //----------------------------------------------------------------------
        public ACTKeyMng()
        {

        }
        public ACTKeyMng(MPProduct cProduct, string csRegKeyRegistration, string csKeyRegFirstInstall)
        {
            if (string.IsNullOrEmpty(csRegKeyRegistration))
                return;
            if (string.IsNullOrEmpty(csKeyRegFirstInstall))
                return;

            // copia variabili ingresso
            m_csKeyRegRegistration = csRegKeyRegistration;
            m_csKeyRegFirstInstall = csKeyRegFirstInstall;
            m_csProductId = cProduct.Oid.ToString();
        }
        public ACTKeyMng(string csRegKeyRegistration, string csKeyRegFirstInstall)
        {
            if (string.IsNullOrEmpty(csRegKeyRegistration))
                return;
            if (string.IsNullOrEmpty(csKeyRegFirstInstall))
                return;

            // copia variabili ingresso
            m_csKeyRegRegistration = csRegKeyRegistration;
            m_csKeyRegFirstInstall = csKeyRegFirstInstall;
        }
        ////-----------------------------------------------------------------
        public bool IsEnabled()// Controllo se il software è attivabile in questa macchina
        {

            if (!ChkDateInstall())// Controllo la data del primo avvio e dell'ultimo avvio
                return false;

            if (!IsLicUtentEnabled())//Controllo se la licenza dell'utente è attivabile su questa macchina
                return false;

            if (IsLicScaduta())//Controllo che la licenza non sia scaduta
                return false;

            if (!ValidateCrcProdotto())// Controllo che il CRC del prodotto corrisponde al prodotto corretto
                return false;

            if (!ValidateFirstCrc())// Controllo se il primo CRC (prima parte del codice licenza) è valido
                return false;

            if (!ValidateLastCrc())// Controllo se l'ultimo CRC del codice licenza è valido
                return false;

            if (!ValidateLocalActivation())
                return false;
            

            return true;
        }

        /// <summary>
        /// Valida che la licensza per l'attivazione locale sia corretta
        /// </summary>
        /// <returns></returns>
        bool ValidateLocalActivation()
        {
            try
            {
                // recupero codice di attivazione
                string csCodice = string.Empty;
                RegistryKey cRegKey = null;
                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration);

                // leggo il licensekey 
                if (cRegKey != null)
                {
                    csCodice = (string)cRegKey.GetValue("Codice");
                    cRegKey.Close();
                }
                if (cRegKey == null)
                    return false;

                // Preleva i soliti dati di licenza
                string csCodNazione = string.Empty;//cognome
                string csNSerie = string.Empty;//nome
                string csCodLicenza = string.Empty;//codice licenza
                string csMac = string.Empty;// mac

                // leggo tutti i dati
                if (!ReadKeysRegistro(out csCodNazione, out csNSerie, out csCodLicenza, out csMac))
                    return false;

                // recupero CODPROD
                string csCodProd = string.Empty;
                if (!GetCodProdFromCodice(csCodice, out csCodProd))
                    return false;


                // Recupero data di scadenza
                long nDataScad = -1;
                if (!GetDataScadFromCodice(csCodice, out nDataScad))
                    return false;

                // RIcalcolo il codice di licenza
                string csValCod = string.Empty;
                string mess = string.Empty;
                if (!CalcCodLicenza(csCodNazione, csNSerie, csCodProd, nDataScad.ToString(), csMac, out csValCod, out mess))
                    return false;

                if (csValCod != csCodLicenza)
                    return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        public string GetInstallationDir()
        {
            RegistryKey cRegKey = null;
            string csPath = string.Empty;

            try
            {
                if (!ExistKeysRegistro())
                    throw new Exception("Chiave di registro assente. Software non registrato su questa macchina.");

                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration);
                if (cRegKey != null)
                {
                    csPath = (string)cRegKey.GetValue("Path");
                    cRegKey.Close();

                    return csPath;

                }
                else
                    throw new Exception("Impossibile aprire la chiave di registro.");

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        bool ValidateCrcProdotto()
        {
            RegistryKey cRegKey = null;
            string csCode = string.Empty;
            try
            {
                //Controllo se la chiave di registro esiste
                if (!ExistKeysRegistro())
                    return false;

                // leggo il licensekey 
                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration);
                if (cRegKey != null)
                {
                    csCode = (string)cRegKey.GetValue("Codice");
                    cRegKey.Close();
                }
                if (cRegKey == null)
                    return false;

                string csCodProd = null;

                // Ricavo il codice del prodotto dal Codice della macchina
                GetCodProdFromCodice(csCode, out csCodProd);
                if (csCodProd == null)
                    return false;

                // Calcolo il crc dell'id del prodotto
                string csCrc = null;
                CalcCRC(m_csProductId, out csCrc);

                // confronto codice del prodotto ricavato con quello del licensekey
                if (csCrc.Equals(csCodProd))
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Controllo se la licenza dell'utente è attivabile su questa macchina
        private bool IsLicUtentEnabled()
        {
            string csCodNazione = string.Empty;
            string csNSerie = string.Empty;
            string csCodLicenza = string.Empty;
            string csMac = string.Empty;

            try
            {
                //Controllo se la chiave di registro esiste
                if (!ExistKeysRegistro())
                    return false;

                // Leggo da registro
                csCodNazione = string.Empty;
                csNSerie = string.Empty;
                csCodLicenza = string.Empty;
                if (!ReadKeysRegistro(out csCodNazione, out csNSerie, out csCodLicenza, out csMac))
                    return false;

                // Leggo il codice della licenza utente
                string csNumLic = string.Empty;
                if (!GetLicUtentFromCodice(csCodLicenza, out csNumLic))
                    return false;

                // Confronto il valore del codice licenza con il controllo
                string csCheck = QTFCalcLicCap(csCodNazione, csCodNazione, csNSerie);
                if (csCheck == csNumLic)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Controllo che la licenza non sia scaduta confrontando la data di scadenza nel codice licenza con la data attuale
        private bool IsLicScaduta()
        {
            string csCode = string.Empty;//csLicenza
            try
            {
                RegistryKey cRegKey = null;
                // leggo il licensekey 
                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration);
                if (cRegKey != null)
                {
                    csCode = (string)cRegKey.GetValue("Codice");
                    cRegKey.Close();
                }
                if (cRegKey == null)
                    return true;

                // Ottengo la data di scadenza del codice licenza
                long nDataScad = 0;
                if (!GetDataScadFromCodice(csCode, out nDataScad))
                    return true;

                //Se la data di scadenza del codice licenza è 0 allora è illimitata
                if (nDataScad == 0)
                {
                    // se setValue fallisce allora blocco il sw
                    if (!SetValueRegChkDate(cTypeActivate.Illimitato1))
                        return true;

                    return false;

                }

                // confronto data di scadenza con data attuale
                if (DateTime.Now.ToOADate() >= nDataScad)
                {
                    SetValueRegChkDate(cTypeActivate.Temporanea);
                    return true;
                }
                else
                {
                    // se setvalue fallisce blocca il sw
                    if (!SetValueRegChkDate(cTypeActivate.Temporanea))
                        return true;
                }
                //data non scaduta e registro corretto
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // Converte una data in formato OLE in DateTime
        public bool GetDateFromOle(long nOleData, out DateTime cData)
        {
            cData = DateTime.MinValue;
            try
            {
                cData = DateTime.FromOADate(nOleData);
            }
            catch
            {
                return false;
            }
            return true;
        }

        //Controllo che l'ultimo CRC del codice licenza sia corretto
        private bool ValidateLastCrc()
        {
            string csCode = string.Empty;

            try
            {
                RegistryKey cRegKey = null;
                // leggo il licensekey 
                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration);
                if (cRegKey != null)
                {
                    csCode = (string)cRegKey.GetValue("Codice");
                    cRegKey.Close();
                }
                if (cRegKey == null)
                    return false;

                // Regupero Last crc
                string csLastCRC = string.Empty;
                if (!GetLastCrcFromCodice(csCode, out csLastCRC))
                    return false;

                // recupero codprod
                string csCodProd = string.Empty;
                if (!GetCodProdFromCodice(csCode, out csCodProd))
                    return false;

                // Recupero numlicenza
                string csNumLic = string.Empty;
                if (!GetLicUtentFromCodice(csCode, out csNumLic))
                    return false;

                // Recupero data di scadenza
                long nDataScad = -1;
                if (!GetDataScadFromCodice(csCode, out nDataScad))
                    return false;

                // Recupero codice macchina
                string csCodMacchina = string.Empty;
                if (!GetCodMacchinaFromCodice(csCode, out csCodMacchina))
                    return false;

                // Calcolo il crc del codice licenza
                string csLicenza = csCodProd + SEPARATOR_CHAR + csNumLic +
                    SEPARATOR_CHAR + nDataScad.ToString();

                // Calcolo il crc della licenza senza il crc macchina
                string csCRC = string.Empty;
                if (!CalcCRC(csLicenza, out csCRC))
                    return false;

                // Composizione del codice di licenza
                csLicenza = csLicenza + SEPARATOR_CHAR + csCRC + SEPARATOR_CHAR + csCodMacchina;

                // ricalcolo il crc della codice di licenza
                string csValue = string.Empty;
                if (!CalcCRC(csLicenza, out csValue))
                    return false;

                // Recupero l'ultimo crc dal codice licenza
                string csLastCRCRep = string.Empty;
                if (!GetLastCrcFromCodice(csCode, out csLastCRCRep))
                    return false;

                //Confronto il crc che ho calcolato con quello recuperato dal codice licenza
                if (csValue == csLastCRCRep)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Controllo che il primo CRC del codice licenza sia corretto
        private bool ValidateFirstCrc()
        {
            string csCode = string.Empty;//csLicenza
            try
            {
                RegistryKey cRegKey = null;
                // leggo il licensekey 
                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration);
                if (cRegKey != null)
                {
                    csCode = (string)cRegKey.GetValue("Codice");
                    cRegKey.Close();
                }
                if (cRegKey == null)
                    return false;

                // Recupero First CRC
                string csFirstCRC = string.Empty;
                if (!GetFirstCrcFromCodice(csCode, out csFirstCRC))
                    return false;

                // recupero codprod
                string csCodProd = string.Empty;
                if (!GetCodProdFromCodice(csCode, out csCodProd))
                    return false;

                // Recupero numlicenza
                string csNumLic = string.Empty;
                if (!GetLicUtentFromCodice(csCode, out csNumLic))
                    return false;

                // Recupero data di scadenza
                long nDataScad = -1;
                if (!GetDataScadFromCodice(csCode, out nDataScad))
                    return false;

                // il codice di attivazione comprende 
                // il codice prodotto, il codice licenza e la data di scadenza

                // Composizione del codice di licenza
                string csLicenza = csCodProd + SEPARATOR_CHAR + csNumLic +
                    SEPARATOR_CHAR + nDataScad.ToString();

                // Calcolo del CRC 
                string csCRC = string.Empty;
                if (!CalcCRC(csLicenza, out csCRC))
                    return false;

                //Confronto il crc che ho calcolato con quello recuperato dal codice licenza
                if (csFirstCRC == csCRC)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // -------------------------------------
        private DateTime ConvertDate(DateTime cTime, int nHour, int nMin, int nSec)
        {
            int nYear = 0;
            int nMonth = 0;
            int nDay = 0;
            DateTime cDate;

            try
            {
                nYear = cTime.Year;
                nMonth = cTime.Month;
                nDay = cTime.Day;
                cDate = new DateTime(nYear, nMonth, nDay, nHour, nMin, nSec);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return cDate;
        }
        //----------------------------------------------------------------------

        //--------------[Metodi sul codice e sulle chiavi di registro]---
        public bool GetDataScadFromCodice(string csLic, out long nDataScad)
        {
            nDataScad = 0;
            if (string.IsNullOrEmpty(csLic))
                return false;

            try
            {
                //Divido il codice licenza in parti in base al separatore
                string[] csLicSplit = csLic.Split(Convert.ToChar(SEPARATOR_CHAR));

                if (csLicSplit.Length != MAX_LEN_CODSPLIT)
                    return false;


                //Ricavo la data di scadenza della licenza
                nDataScad = Convert.ToInt64(csLicSplit[2]);
            }
            catch
            {
                return false;
            }
            return true;

        }
        private bool GetFirstCrcFromCodice(string csLic, out string csCrc)
        {
            csCrc = string.Empty;
            if (string.IsNullOrEmpty(csLic))
                return false;

            try
            {
                //Divido il codice licenza in parti in base al separatore
                string[] csLicSplit = csLic.Split(Convert.ToChar(SEPARATOR_CHAR));

                if (csLicSplit.Length != MAX_LEN_CODSPLIT)
                    return false; ;

                // Ricavo il codice crc
                csCrc = Convert.ToString(csLicSplit[3]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;

        }
        private bool GetLastCrcFromCodice(string csLic, out string csCrc)
        {
            csCrc = string.Empty;
            if (string.IsNullOrEmpty(csLic))
                return false;

            try
            {
                //Divido il codice licenza in parti in base al separatore
                string[] csLicSplit = csLic.Split(Convert.ToChar(SEPARATOR_CHAR));

                if (csLicSplit.Length != MAX_LEN_CODSPLIT)
                    return false; ;

                // Ricavo il codice crc
                csCrc = Convert.ToString(csLicSplit[5]);

                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        private bool GetCodMacchinaFromCodice(string csLic, out string csCodMacchina)
        {
            csCodMacchina = string.Empty;
            if (string.IsNullOrEmpty(csLic))
                return false;
            try
            {
                //Divido il codice licenza in parti in base al separatore
                string[] csLicSplit = csLic.Split(Convert.ToChar(SEPARATOR_CHAR));

                if (csLicSplit.Length != MAX_LEN_CODSPLIT)
                    return false; ;

                // Ricavo il codice macchina
                csCodMacchina = Convert.ToString(csLicSplit[4]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;


        }
        private bool GetLicUtentFromCodice(string csLic, out string csNumLic)
        {
            csNumLic = string.Empty;
            if (string.IsNullOrEmpty(csLic))
                return false;

            try
            {
                //Divido il codice licenza in parti in base al separatore
                string[] csLicSplit = csLic.Split(Convert.ToChar(SEPARATOR_CHAR));

                if (csLicSplit.Length != MAX_LEN_CODSPLIT)
                    return false;

                // Ricavo il numero di licenza
                csNumLic = Convert.ToString(csLicSplit[1]);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;


        }
        public bool GetCodProdFromCodice(string csLic, out string csCodProd)
        {
            csCodProd = string.Empty;
            if (string.IsNullOrEmpty(csLic))
                return false;

            try
            {
                //Divido il codice licenza in parti in base al separatore
                string[] csLicSplit = csLic.Split(Convert.ToChar(SEPARATOR_CHAR));

                if (csLicSplit.Length != MAX_LEN_CODSPLIT)
                    return false;

                csCodProd = Convert.ToString(csLicSplit[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        //--------------------------------------
        public bool GetTypeAttivazioneFromCodice(string csLic, out LicenseType eLicenType)
        {
            eLicenType = LicenseType.Demo;

            if (string.IsNullOrEmpty(csLic))
                return false;
            try
            {
                long nDataScad = -1;
                if (!GetDataScadFromCodice(csLic, out nDataScad))
                    return false;

                if (nDataScad == 0)
                    eLicenType = LicenseType.Full;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// metodo per il calcolo del codice di licenza
        /// </summary>
        /// <param name="csCognome"></param>
        /// <param name="csNome"></param>
        /// <param name="csSIAE"></param>
        /// <returns></returns>
        public string QTFCalcLicCap(string csCognome, string csNome, string csSIAE)
        {
            long nCSUM;
            long nResult;

            // uppercase
            csCognome = csCognome.ToUpper();
            csNome = csNome.ToUpper();

            // elimino i caratteri di spaziatura
            csCognome = csCognome.Trim();
            csNome = csNome.Trim();

            nCSUM = 0;
            for (int nIndx = 0; nIndx < csSIAE.Length; nIndx++)
                nCSUM = nCSUM + (int)csSIAE[nIndx];

            nResult = 0;

            // calcolo nResult
            foreach (char s in csCognome.ToCharArray())
            {
                nResult = nResult + s;
            }

            foreach (char s in csNome.ToCharArray())
            {
                nResult = nResult + s;
            }

            nResult = nResult * csNome.Length * 142 + (nCSUM * 507);

            string csLicenza = string.Empty;
            csLicenza = nResult.ToString();

            return csLicenza;
        }


        private int QTFCR(string csLinea, char c)
        {
            int nPos = 0;
            int nTot = 0;
            int nLen;

            nLen = csLinea.Length;

            // cerca il carattere c all'interno della linea
            for (nPos = 0; nPos < nLen; nPos++)
                if (csLinea[nPos] == c)
                    nTot++;

            return nTot;
        }


        //
        //         Lettura e scrittura chiavi di registro 
        //

        // Controllo che la chiave esista a registro
        public bool ExistKeysRegistro()
        {
            try
            {
                RegistryKey cRegKey = null;
                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration, true);
                if (cRegKey == null)
                    return false;

                cRegKey.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        // Setto il valore della chiave a registro
        // CodNazione = CognomeUtente
        //csNserie= NomeUtente
        //csCodice = CodiceAttivazione
        //csMAC= CodiceMacchina
        public bool SetKeysRegistro(string csCodNazione, string csNSerie, string csCodice, string csMAC)
        {
            RegistryKey cRegKey = null;
            try
            {
                if (!this.ExistKeysRegistro())
                {
                    //Se la chiave di registro non esiste, devo creere la chiave di registro
                    cRegKey = Registry.CurrentUser.CreateSubKey(m_csKeyRegRegistration);
                }
                else
                {
                    //Altrimenti la apro per la modifica
                    cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration, true);
                }



                // setto il valore del codice nazione, nseire, codice e mac
                cRegKey.SetValue("CodNazione", csCodNazione);
                cRegKey.SetValue("NSerie", csNSerie);
                cRegKey.SetValue("Codice", csCodice);
                cRegKey.SetValue("MAC", csMAC);

                cRegKey.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        // Inizializzazione a registro
        public bool InitKeysRegistro()
        {
            // Ottengo il codice Mac della macchina per inserrlo nelle KeysRegistro
            string csMACSeriale = string.Empty;
            if (!LicHdwSupp.GetMac(out csMACSeriale))
                return false;

            // salvo a registro
            if (!SetKeysRegistro(string.Empty, string.Empty, string.Empty, csMACSeriale))
                return false;

            return true;
        }

        // Get della licenza per l'invio mail da UpdateActivation
        public string GetLicenseData()
        {
            if (!ExistKeysRegistro())
                return null;

            RegistryKey cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration, true);


            // leggo cognome, nome e lic dalle key di registro
            string csCognome = (string)cRegKey.GetValue("Cognome");
            string csNome = (string)cRegKey.GetValue("Nome");
            string csLicenza = (string)cRegKey.GetValue("Codice");


            string csNSerie = (string)cRegKey.GetValue("NSerie");
            long nDataScad = 0;
            GetDataScadFromCodice(csLicenza, out nDataScad);

            // ottengo la stringa della data di scadenza
            DateTime cData = DateTime.MinValue;
            GetDateFromOle(nDataScad, out cData);

            if (nDataScad == 0)
            {
                return "Licenza d'uso concessa a " + csCognome + " " + csNome + " " + csNSerie;
            }
            else
            {
                return "Copia di valutazione . Data di scadenza " + cData.ToShortDateString();
            }

        }

        // leggo i dati a registro
        public bool ReadKeysRegistro(out string csCodNazione, out string csNSerie, out string csCodice,
             out string csMac)
        {
            csCodNazione = string.Empty;
            csNSerie = string.Empty;
            csCodice = string.Empty;
            csMac = string.Empty;

            try
            {
                //Controllo se la chiave di registro esiste
                if (!ExistKeysRegistro())
                    return false;

                // apro la chiave di registro
                RegistryKey cRegKey = null;
                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration, true);

                csCodNazione = (string)cRegKey.GetValue("CodNazione");
                csNSerie = (string)cRegKey.GetValue("NSerie");
                csCodice = (string)cRegKey.GetValue("Codice");
                csMac = (string)cRegKey.GetValue("MAC");

                if (csCodice.Split(Convert.ToChar(SEPARATOR_CHAR)).Length == OLD_MAX_LEN_CODSPLIT)
                    csCodice = csCodice + SEPARATOR_CHAR + "0" + SEPARATOR_CHAR + "0";

                cRegKey.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        // Inizializazzione delle chiavi di registro al primo install
        private bool InitKeysRegFirstInstall()
        {
            try
            {

                RegistryKey cRegKey = null;

                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegFirstInstall, true);

                // se non esiste faccio l'install, altrimenti non faccio nulla
                if (cRegKey == null)
                {
                    cRegKey = Registry.CurrentUser.CreateSubKey(m_csKeyRegFirstInstall);

                    // data del primo avvio
                    long nData = (long) DateTime.Today.ToOADate();

                    cRegKey.SetValue("ValueA", nData);

                    // "ULTIMA DATA AVVIO"
                    cRegKey.SetValue("ValueB", nData);

                    // codice di attivazione illimitata= 
                    if (!SetValueRegChkDate(cTypeActivate.FirstAvvio))
                        return false;

                    cRegKey.Close();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        // Controllo le date del primo avvio e dell'ultimo avvio
        private bool ChkDateInstall()
        {
            RegistryKey cRegKey = null;

            long nDataPrimoAvvio = 0;
            long nDataUltimoAvvio = 0;
            long nValue = 0;

            try
            {
                // Inizializo le chiavi di registro al primo install
                if (!InitKeysRegFirstInstall())
                    return false;


                // Controllo se posseggo una licenza illimitata
                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration);

                string csLicenza = null;
                if (cRegKey != null)
                {
                    csLicenza = (string)cRegKey.GetValue("Codice");
                    cRegKey.Close();
                }
                if (cRegKey == null)
                    return true;


                // Controllo che la data di scadenza del codice di licenza non sia 0
                // cioè non abbia una scadenza illimitata
                long nDataScad = 0;
                if (!GetDataScadFromCodice(csLicenza, out nDataScad))
                    return false;
                //se la licenza è illimitata la ritorno a true
                if (nDataScad == 0)
                    return true;

                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegFirstInstall, true);

                if (cRegKey == null)
                    return false;

                nDataPrimoAvvio = Convert.ToInt64(cRegKey.GetValue("ValueA"));
                nDataUltimoAvvio = Convert.ToInt64(cRegKey.GetValue("ValueB"));
                nValue = Convert.ToInt64(cRegKey.GetValue("ValueC"));


                if (nValue == 1)//bloccato
                    return false;

                if (nValue == -1)//illimitata o cmq non gestita dal sw
                    return true;

                if (nValue == 0 || nValue == 2) //check delle date primo e ultimo avvio
                {
                    // Ottengo la data attuale
                    long nDataAttuale = (long)DateTime.Today.ToOADate();

                    // se la dataAttuale è minore del ultimo avvio registrato
                    // quindi l'utente ha cambiato la data di sistema
                    if (nDataAttuale < nDataUltimoAvvio)
                    {
                        SetValueRegChkDate(cTypeActivate.Blocca);
                        return false;
                    }
                    //altrimenti si aggiorna l'ultimo avvio
                    cRegKey.SetValue("ValueB", nDataAttuale);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        // Setto il valore della chiave a registro -- scrive in valueC il tipo di avvio del software
        private bool SetValueRegChkDate(cTypeActivate cValue)
        {
            try
            {
                RegistryKey cRegKey = null;
                cRegKey = Registry.CurrentUser.OpenSubKey(m_csKeyRegFirstInstall, true);

                if (cRegKey == null)
                    return false;

                long nDataAttuale = (long) DateTime.Today.ToOADate();
                cRegKey.SetValue("ValueB", nDataAttuale);
                cRegKey.SetValue("ValueC", (long)cValue);
                cRegKey.Close();


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// metodo per il calcolo del codice CRC
        /// </summary>
        /// <param name="csValue"></param>
        /// <param name="csCRC"></param>
        /// <returns></returns>
        public bool CalcCRC(string csValue, out string csCRC)
        {
            csCRC = string.Empty;
            try
            {
                CRCTool crc = new CRCTool(CRCCode.CRC_CCITT);
                byte[] bpValue = Encoding.ASCII.GetBytes(csValue);//converto la stringa in una sequenza di bytes
                ushort j = crc.CalcCRCITT(bpValue);
                csCRC = string.Format("{0:X4}", j);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        // Imposto il codice di attivazione applicativo
        // il primo = COdiceDelProdotto + mySERIALE + dataScadenza
        // mentre il secondo = → il primo + mac
        bool CalcSerialeExt(string csCodProd, string csCodNazione, string csCodUtente, string csOLEDataScad, out string csCodiceExt)
        {
            csCodiceExt = string.Empty;

            // argomenti
            if (string.IsNullOrEmpty(csCodProd))
                return false;

            if (string.IsNullOrEmpty(csCodNazione))
                return false;

            if (string.IsNullOrEmpty(csCodUtente))
                return false;

            if (string.IsNullOrEmpty(csOLEDataScad))
                return false;

            // calcolo
            try
            {
                ACTKeyMng sActivate = new ACTKeyMng();
                string csSiae = sActivate.QTFCalcLicCap(csCodNazione, csCodNazione, csCodUtente);
                string csVal = csCodProd + SEPARATOR_CHAR + csSiae + SEPARATOR_CHAR + csOLEDataScad;

                // Calcolo CRC
                string csCRC = string.Empty;
                if (!CalcCRC(csVal, out csCRC))
                    return false;

                // restituisco
                csVal = csVal + SEPARATOR_CHAR + csCRC;
                csCodiceExt = csVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }


        // Imposto l'attivazione
        public bool SetActivation(string csCodNazione, string csCodCliente,
            string csCodProd, string csOleDataScad, string csMac, out string csLicense)
        {
            csLicense = string.Empty;

            try
            {
                string csMess = string.Empty;
                if (!CalcCodLicenza(csCodNazione, csCodCliente, csCodProd, csOleDataScad, csMac, out csLicense, out csMess))
                    return false;

                // inserimento a registro
                if (!SetKeysRegistro(csCodNazione, csCodCliente, csLicense, csMac))
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        // Calcolo il codice di attivazione
        public bool CalcCodLicenza(string csCodNazione, string csCodCliente,
           string csCodProd, string csOLEDataScad, string csMac,
            out string csCodLicenza, out string csMess)
        {
            csCodLicenza = string.Empty;
            csMess = string.Empty;

            if (string.IsNullOrEmpty(csCodNazione))
                return false;

            if (string.IsNullOrEmpty(csCodProd))
                return false;

            if (string.IsNullOrEmpty(csOLEDataScad))
                return false;

            if (string.IsNullOrEmpty(csMac))
                return false;

            try
            {
                // calcolo il codice licenza 

                string csTmp = string.Empty;
                if (!CalcSerialeExt(csCodProd, csCodNazione, csCodCliente, csOLEDataScad, out csTmp))
                    return false;

                string csSiae = QTFCalcLicCap(csTmp, csMac, csCodCliente);
                string csVal = string.Empty;

                csCodLicenza = csTmp + SEPARATOR_CHAR + csSiae;

                // Calcolo il crc per non rendere semplice risalire all'imbroglio
                if (!CalcCRC(csCodLicenza, out csVal))
                    return false;

                // restituisco
                csCodLicenza = csCodLicenza + SEPARATOR_CHAR + csVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        // Calcolo il codice di attivazione
        public bool CalcCodLicenzaNoCrc(string csCodNazione, string csCodCliente,
           string csCodProd, string csOLEDataScad, string csMac,
            out string csCodLicenza, out string csMess)
        {
            csCodLicenza = string.Empty;
            csMess = string.Empty;

            if (string.IsNullOrEmpty(csCodNazione))
                return false;

            if (string.IsNullOrEmpty(csCodProd))
                return false;

            if (string.IsNullOrEmpty(csOLEDataScad))
                return false;

            if (string.IsNullOrEmpty(csMac))
                return false;

            try
            {
                // calcolo il codice licenza 

                string csTmp = string.Empty;
                if (!CalcSerialeExt(csCodProd, csCodNazione, csCodCliente, csOLEDataScad, out csTmp))
                    return false;

                string csSiae = QTFCalcLicCap(csTmp, csMac, csCodCliente);

                csCodLicenza = csTmp + SEPARATOR_CHAR + csSiae;

                
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }




        // Attivazione delle chiavi per i programmi cliente
        public eStatus ActivateLicense(Int32 nCodCliente, string csCodProdAttiv, out LicenseObj cLicense,
            out string csMess)
        {
            cLicense = null;
            csMess = string.Empty;

            if (nCodCliente <= 0)
                return eStatus.INVALID_COD_CLIENTE;

            if (string.IsNullOrEmpty(csCodProdAttiv))
                return eStatus.STRING_REQUIRED;

            try
            {

                eStatus status = eStatus.SUCCESS;
                LicRemoteService cRemLicService = new LicRemoteService();

                // Controllo se esiste una licenza attiva per creare occorrenza su DB
                status = (eStatus)cRemLicService.ExistLicenseByCodCliente_CodProdAttiv(nCodCliente.ToString(),
                    csCodProdAttiv, out csMess);
                if (status != eStatus.SUCCESS)
                    return status;

                // Ottengo la licenza da attivare
                status = (eStatus)cRemLicService.GetLicenseByCodCliente_CodProdAttiv(nCodCliente.ToString(),
                    csCodProdAttiv, out cLicense, out csMess);
                if (status != eStatus.SUCCESS)
                    return status;

                // aggiorno il flag di attivazione
                cLicense.BActivated = true;

                // aggiorno il database di licenza
                status = (eStatus)cRemLicService.UpdateLicenseToDb(cLicense, out csMess);
                if (status != eStatus.SUCCESS)
                    return status;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return eStatus.SUCCESS;
        }

    }
}
