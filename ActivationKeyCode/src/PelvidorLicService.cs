/*
 * Builds machine-bound licence codes, checks activation codes against them and keeps the licence
 * state in the current user's registry. A local code is assembled from a serial, the volume serial
 * of a root path taken from the string table (or a sentinel key id when that check is on) and the
 * product code given to the constructor. Its CRC from the native PelvidorCalcCrc must match the
 * first field of an activation code, and a second CRC covers the code's own payload. Registry
 * helpers record dates and an activation type that ChkDateInstall and IsLicScaduta read and
 * rewrite, and IsEnabled chains all the checks.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ActivationKeyCode
{
    /// <summary>
    /// P/Invoke bindings to the native licence library. Callers treat a return of 1 as success and
    /// read csResult as a pointer to an ANSI string.
    /// </summary>
    public class PelvidorLicServiceWrapper
    {
        [DllImport("PelvidorLicService.dll", EntryPoint = "PelvidorExecuteCommand")]
        public static extern int PelvidorExecuteCommand(
            string csCommand,
            string csParam,
            ref IntPtr csResult);

        // Esegue un controllo di CRC su csValue. Ritorna un ushort con il valore crc.
        [DllImport("PelvidorLicService.dll", EntryPoint = "PelvidorCalcCrc")]
        public static extern int PelvidorCalcCrc(
            string csValue,
            ref ushort cOut);
    }

    public partial class PelvidorLicServiceSupp
    {
        #region property

        /// <summary>
        /// Activation types are written to the registry by CreateProgramRegistryKey2 and read back
        /// by ChkDateInstall. Blocca fails the check, Illimitato1 passes it, and FirstAvvio and
        /// Temporanea trigger the date comparison.
        /// </summary>
        public enum cTypeActivate : int
        {
            Blocca = 1,
            Illimitato1 = -1,
            FirstAvvio = 0,
            Temporanea = 2,
        }

        /// <summary>
        /// An expiry of 0 in an activation code means no expiry; the callers compare with the
        /// literal 0.
        /// </summary>
        public enum cTypeScad : int
        {
            Illimitato = 0,
        }
        /// <summary>
        /// The code builders use the sentinel key only while this is true; the constructor starts
        /// it at false.
        /// </summary>
        private bool m_bCheckSentinelKey = false;
        private string m_sCodProd = string.Empty;
        private const int MAXLEN_FILESYSTEM = 256;
        /// <summary>
        /// This is the exact number of fields an activation code must split into before
        /// GetDataScadFromCodice reads its expiry from field 3.
        /// </summary>
        public int MAX_LEN_CODSPLIT = 9;
        public const string SEPARATOR_CHAR = "-";

        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        private static extern bool GetVolumeInformation(
        string RootPathName,
        StringBuilder VolumeNameBuffer,
        int VolumeNameSize,
        ref long VolumeSerialNumber,
        ref int MaximumComponentLength,
        ref int FileSystemFlags,
        StringBuilder FileSystemNameBuffer,
        int nFileSystemNameSize
        );

        #endregion

        #region METODI PRIVATI LICENZA
        /// <summary>
        /// Both operands are widened and XORed. XorCrypt passes its values through Convert.ToInt16
        /// first, which throws OverflowException for inputs above 32767.
        /// </summary>
        private int XorFunction(short nData1, short nData2)
        {
            try
            {
                Int32 nVal = 0;
                nVal = nData1 ^ nData2;
                return (nVal);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gives the remainder by truncated division, the same result as nData1 % nData2. For
        /// example, 300 and 255 give 300 - 1*255 = 45, and -7 and 3 give -7 - (-2*3) = -1. A zero
        /// divisor throws DivideByZeroException.
        /// </summary>
        private int ModFunction(int nData1, int nData2)
        {
            try
            {
                int nQuot = nData1 / nData2;
                return (nData1 - (nQuot * nData2));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Symmetric XOR stream cipher. Each output char is input ^ key[j] ^ chain ^ (i / nDiv mod
        /// 255), where the key csSupp repeats and the chain starts at nSeed. When encrypting, the
        /// chain is the previous output char; when decrypting, it is the previous input char, which
        /// is that same ciphertext, so the two directions cancel. Example with seed 20, nDiv 10,
        /// plain 'A' (65) and key 'B' (66): 65^66 = 3, 3^20 = 23, 23^0 = 23. Decrypting 23 gives
        /// 23^66 = 85, then 85^20 = 65.
        /// </summary>
        private void XorCrypt(ref String csCryptedResult,
                               ref String csPlainValue,
                               String csSupp,
                               int nSeed_,
                               int nDiv_)
        {
            try
            {
                int nDiv;
                int nSeed;
                string csRet = String.Empty;
                int i, j, nLenPlain;
                string csPlain2Work;
                int nA, nB, nC, nD;
                // The key table has 255 slots, so csSupp may hold at most 255 characters.
                int[] TabSeed = new int[255];

                //------------------------------------------
                nSeed = nSeed_;
                nDiv = nDiv_;
                // A zero seed or divisor is replaced by the defaults 20 and 10, which also keeps
                // the i / nDiv step from dividing by zero.
                if (nSeed == 0) nSeed = 20;
                if (nDiv == 0) nDiv = 10;

                // A non-empty csCryptedResult selects decryption of that text; otherwise
                // csPlainValue is encrypted.
                if (csCryptedResult.Length > 0)
                {
                    csPlain2Work = csCryptedResult;
                }
                else
                {
                    csPlain2Work = csPlainValue;
                }
                nA = nSeed;
                j = 0;
                nLenPlain = csSupp.Length;
                //-----Crypt String
                for (i = 0; i < (csSupp.Length); i++)
                {
                    TabSeed[i] = csSupp[i];
                }

                for (i = 0; i < (csPlain2Work.Length); i++)
                {
                    nB = csPlain2Work[i];
                    nC = XorFunction(Convert.ToInt16(nB), Convert.ToInt16(TabSeed[j]));
                    nD = XorFunction(Convert.ToInt16(nC), Convert.ToInt16(nA));
                    // The position term changes every nDiv characters. With nDiv 10, characters 0
                    // to 9 use 0 and characters 10 to 19 use 1.
                    nA = XorFunction(Convert.ToInt16(nD), Convert.ToInt16(ModFunction(i / nDiv, 255)));
                    csRet = csRet + (char)(nA);
                    if (csCryptedResult.Length > 0)
                    {
                        // Decryption chains on the ciphertext char just consumed, which equals the
                        // output char the encryptor chained on.
                        nA = nB;
                    }
                    j = j + 1;
                    // The key index wraps so the key repeats over input longer than csSupp.
                    if (j == nLenPlain) j = 0;
                }

                // The result goes to whichever parameter was empty on entry.
                if (csCryptedResult.Length > 0)
                {
                    csPlainValue = csRet;
                }
                else
                {
                    csCryptedResult = csRet;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the absolute value of the volume serial reported for the given root path. When
        /// the Win32 call fails it returns 4294967295 (UInt32.MaxValue), so a failed query still
        /// yields a fixed number instead of an error.
        /// </summary>
        private long GetSerialHdw(string FSRootSerialNumber)
        {
            try
            {
                StringBuilder VolumeSerialNumber = new StringBuilder(MAXLEN_FILESYSTEM);
                StringBuilder FileSystemNameBuffer = new StringBuilder(MAXLEN_FILESYSTEM);
                long _VolumeSerialNumber = 0;
                int MaximumComponentLength = 0;
                int FileSystemFlags = 0;
                bool bRes;

                bRes = GetVolumeInformation(
                    FSRootSerialNumber,
                    VolumeSerialNumber,
                    MAXLEN_FILESYSTEM,
                    ref _VolumeSerialNumber,
                    ref MaximumComponentLength,
                    ref FileSystemFlags,
                    FileSystemNameBuffer,
                    MAXLEN_FILESYSTEM
                    );
                if (bRes == false)
                {
                    _VolumeSerialNumber = Convert.ToInt64(UInt32.MaxValue);
                }
                return (Math.Abs(_VolumeSerialNumber));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the decimal text of the volume serial for the root path held in the string
        /// table. This is the machine part of the local licence code.
        /// </summary>
        private string GetHDID()
        {
            try
            {
                Int64 nSerialNum = 0;
                //-----CONTROLLO SU HD
                string csHDText = StringTable.cTst(-1670757540);
                nSerialNum = GetSerialHdw(csHDText);
                return (Convert.ToString(nSerialNum));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the local code for the manual activation path: a prefix, the serial, then either
        /// the sentinel key id or the volume serial, then the product code, with a separator entry
        /// between fields. Unlike LicCalcCode, the sentinel form carries no volume serial. A
        /// GetKeyId result of 0 returns an empty string.
        /// </summary>
        public string LicCalcCodeMan(string csSerial)
        {
            try
            {
                string csHDText;
                string csCryptedResult;


                // The sentinel branch needs both a key present and CheckSentinelKey set; otherwise
                // the volume serial is used.
                if ((LicUtility.PelvidorSentinelKey.ExistKey() != 0) && (CheckSentinelKey))
                {
                    string csSentId = string.Empty;
                    IntPtr pcSentId = IntPtr.Zero;
                    int nRet = LicUtility.PelvidorSentinelKey.GetKeyId(out pcSentId);
                    if (nRet == 0)
                    {
                        return (string.Empty);
                    }
                    csSentId = Marshal.PtrToStringAnsi(pcSentId);

                    // The sentinel branch uses a different prefix entry from the volume branch
                    // below.
                    csCryptedResult = StringTable.cTst(-1670757594) + csSerial + StringTable.cTst(-1670757579) + csSentId + StringTable.cTst(-1670757579) + m_sCodProd;
                    return (csCryptedResult);
                }
                else
                {

                    // Every occurrence of the separator character entry is removed from the volume
                    // serial text before it is embedded.
                    csHDText = GetHDID().Replace(StringTable.cTst(-1670757571), string.Empty);

                    csCryptedResult = StringTable.cTst(-1670757627) + csSerial + StringTable.cTst(-1670757579) + csHDText + StringTable.cTst(-1670757579) + m_sCodProd;
                    return (csCryptedResult);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same layout as LicCalcCodeMan, except that the sentinel form holds both the volume
        /// serial and the sentinel id. OnProcessCodeCalc, OnRequestCodeCalc and OnTransferCodeCalc
        /// use this form.
        /// </summary>
        public string LicCalcCode(string csSerial)
        {
            try
            {
                string csHDText;
                string csCryptedResult;

                //-----CONTROLLO SU CHIAVE SENTINEL
                if ((LicUtility.PelvidorSentinelKey.ExistKey() != 0) && (CheckSentinelKey))
                {
                    string csSentId = string.Empty;
                    IntPtr pcSentId = IntPtr.Zero;
                    int nRet = LicUtility.PelvidorSentinelKey.GetKeyId(out pcSentId);
                    if (nRet == 0)
                    {
                        return (string.Empty);
                    }
                    csSentId = Marshal.PtrToStringAnsi(pcSentId);
                    //-----------------------------------------------
                    csHDText = GetHDID();
                    csHDText = csHDText.Replace(StringTable.cTst(-1670757571), string.Empty);
                    csCryptedResult = StringTable.cTst(-1670757594) + csSerial + StringTable.cTst(-1670757579) + csHDText + StringTable.cTst(-1670757579) + csSentId + StringTable.cTst(-1670757579) + m_sCodProd;
                    return (csCryptedResult);
                }
                else
                {

                    csHDText = GetHDID().Replace(StringTable.cTst(-1670757571), string.Empty);

                    //-----CONTROLLO SU HD
                    csCryptedResult = StringTable.cTst(-1670757627) + csSerial + StringTable.cTst(-1670757579) + csHDText + StringTable.cTst(-1670757579) + m_sCodProd;
                    return (csCryptedResult);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Turns a code returned by the native library into a user message. A null or empty code,
        /// or one without the separator character entry, gets a fixed string-table message.
        /// Otherwise field 2, split on '-', is parsed and values 0 to 12 select a LicMessages text.
        /// Any other number leaves pcrMsgTypo as it was passed in.
        /// </summary>
        private void GetLicProgTypology(string sCodeLic, ref string pcrMsgTypo)
        {
            Int32 siDataAtt;

            try
            {
                if (string.IsNullOrEmpty(sCodeLic))
                {
                    pcrMsgTypo = StringTable.cTst(-1670757624);
                    return;
                }
                if (sCodeLic.Contains(StringTable.cTst(-1670757571)) == false)
                {
                    pcrMsgTypo = StringTable.cTst(-1670757624);
                    return;
                }

                string csSolaData = string.Empty;
                SplitKey(ref csSolaData, sCodeLic, 2, '-');
                // Convert.ToInt32 throws FormatException for non-numeric text, including the empty
                // string left when SplitKey finds fewer than three fields. The exception
                // propagates to the caller.
                siDataAtt = Convert.ToInt32(csSolaData);
                switch (siDataAtt)
                {
                    case 0:
                        pcrMsgTypo = LicMessages.Typology0();
                        break;
                    case 1:
                        pcrMsgTypo = LicMessages.Typology1();
                        break;
                    case 2:
                        pcrMsgTypo = LicMessages.Typology2();
                        break;
                    case 3:
                        pcrMsgTypo = LicMessages.Typology3();
                        break;
                    case 4:
                        pcrMsgTypo = LicMessages.Typology4();
                        break;
                    case 5:
                        pcrMsgTypo = LicMessages.Typology5();
                        break;
                    case 6:
                        pcrMsgTypo = LicMessages.Typology6();
                        break;
                    case 7:
                        pcrMsgTypo = LicMessages.Typology7();
                        break;
                    case 8:
                        pcrMsgTypo = LicMessages.Typology8();
                        break;
                    case 9:
                        pcrMsgTypo = LicMessages.Typology9();
                        break;
                    case 10:
                        pcrMsgTypo = LicMessages.Typology10();
                        break;
                    case 11:
                        pcrMsgTypo = LicMessages.Typology11();
                        break;
                    case 12:
                        pcrMsgTypo = LicMessages.Typology12();
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores field ciSplitIdx of csKeyInput, split on cchSplitChar, in crVal and returns true.
        /// An index past the last field returns false and leaves crVal unchanged: for 'a-b-c',
        /// index 2 gives 'c' and index 3 gives false. Callers here ignore the result and rely on
        /// crVal keeping its earlier value.
        /// </summary>
        private bool SplitKey(
            ref string crVal,
            string csKeyInput,
            int ciSplitIdx,
            char cchSplitChar)
        {
            try
            {

                string[] csSplitted;
                csSplitted = csKeyInput.Split(cchSplitChar);
                if ((csSplitted.Length) <= ciSplitIdx)
                {
                    return (false);
                }
                crVal = (csSplitted[ciSplitIdx]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (true);
        }

        #endregion Metodi Licenza

        #region Metodi pubblici

        /// <summary>
        /// Stores the product code that ends every local code and leaves the sentinel check off
        /// until CheckSentinelKey is set.
        /// </summary>
        public PelvidorLicServiceSupp(string csCodProd)
        {
            m_sCodProd = csCodProd;
            //SKEY driver is not installed
            CheckSentinelKey = false;
        }

        #region METODI PUBBLICI PER LICENZA

        public bool CheckSentinelKey
        {
            get { return m_bCheckSentinelKey; }
            set { m_bCheckSentinelKey = value; }
        }

        /// <summary>
        /// Validates an activation code csResult against this machine. Field 0 is taken as one CRC
        /// and removed with its following separator. Then field 7 of the rest, the last field of a
        /// nine-field code, is taken as a second CRC and removed with its preceding separator. The
        /// remaining payload must hash to the second CRC, and the LicCalcCode result must hash to
        /// the first. On success csMsgOut receives the payload; on failure it receives
        /// LicMessages.InvalidCode().
        /// </summary>
        public bool OnProcessCodeCalc(string csSerial, string csResult, ref string csMsgOut)
        {
            try
            {
                // TrimEnd runs before the empty check, so a serial made only of trailing spaces
                // counts as empty and returns false without setting csMsgOut. A null serial throws
                // NullReferenceException.
                csSerial = csSerial.TrimEnd();
                if (string.IsNullOrEmpty(csSerial))
                {
                    return false;
                }
                bool bRes = false;
                string csCodStd = string.Empty;
                string csCaltoHd = string.Empty;
                string csHdSeria = string.Empty;
                string csCrcMsg = string.Empty;

                if (LicUtility.PelvidorSentinelKey.ExistKey() != 0)
                {
                     CheckSentinelKey =this.CheckSentinelKey;
                }
                csCodStd = LicCalcCode(csSerial);
                ushort nCrc = 0;

                //Check seriale
                SplitKey(ref csHdSeria, csResult, 0, '-');
                csResult = csResult.Replace(csHdSeria + StringTable.cTst(-1670757571), string.Empty);

                //Controlla se il Codice Attivazione calcolato vale
                SplitKey(ref csCaltoHd, csResult, 7, '-');
                csResult = csResult.Replace(StringTable.cTst(-1670757571) + csCaltoHd, string.Empty);
                // The CRC is formatted with the string-table format entry and compared as text, so
                // the code must carry it in exactly that format. An empty field never matches.
                int nRet = PelvidorLicServiceWrapper.PelvidorCalcCrc(csResult, ref nCrc);
                if (nRet == 1)
                {
                    csCrcMsg = String.Format(StringTable.cTst(-1670757679), nCrc);
                    if ((csCrcMsg == csCaltoHd) && (!string.IsNullOrEmpty(csCaltoHd)))
                    {
                        csMsgOut = csResult;
                        bRes = true;
                    }
                }

                if (bRes == false)
                {
                    csMsgOut = LicMessages.InvalidCode();
                    return (false);
                }

                //Controlla se il Codice calcolato su nodo HD vale
                nRet = PelvidorLicServiceWrapper.PelvidorCalcCrc(csCodStd, ref nCrc);
                if (nRet == 1)
                {
                    csCrcMsg = string.Empty;
                    csCrcMsg = String.Format(StringTable.cTst(-1670757679), nCrc);
                    if ((csCrcMsg == csHdSeria) && (!string.IsNullOrEmpty(csHdSeria)))
                    {
                        csMsgOut = csResult;
                        bRes = true;
                    }
                    else
                    {
                        bRes = false;
                    }
                }
                if (bRes == false)
                {
                    csMsgOut = LicMessages.InvalidCode();
                    return (false);
                }

                return (bRes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same two CRC checks as OnProcessCodeCalc, but the machine check uses
        /// LicCalcCodeMan, whose sentinel form leaves out the volume serial.
        /// </summary>
        public bool OnProcessCodeCalcAttMan(string csSerial, string csResult, ref string csMsgOut)
        {
            try
            {
                csSerial = csSerial.TrimEnd();
                if (string.IsNullOrEmpty(csSerial))
                {
                    return false;
                }
                bool bRes = false;
                string csCodStd = string.Empty;
                string csCaltoHd = string.Empty;
                string csHdSeria = string.Empty;
                string csCrcMsg = string.Empty;

                if (LicUtility.PelvidorSentinelKey.ExistKey() != 0)
                {
                    CheckSentinelKey = this.CheckSentinelKey;
                }
                csCodStd = LicCalcCodeMan(csSerial);
                ushort nCrc = 0;

                //Check seriale
                SplitKey(ref csHdSeria, csResult, 0, '-');
                csResult = csResult.Replace(csHdSeria + StringTable.cTst(-1670757571), string.Empty);

                //Controlla se il Codice Attivazione calcolato vale
                SplitKey(ref csCaltoHd, csResult, 7, '-');
                csResult = csResult.Replace(StringTable.cTst(-1670757571) + csCaltoHd, string.Empty);
                int nRet = PelvidorLicServiceWrapper.PelvidorCalcCrc(csResult, ref nCrc);
                if (nRet == 1)
                {
                    csCrcMsg = String.Format(StringTable.cTst(-1670757679), nCrc);
                    if ((csCrcMsg == csCaltoHd) && (!string.IsNullOrEmpty(csCaltoHd)))
                    {
                        csMsgOut = csResult;
                        bRes = true;
                    }
                }

                if (bRes == false)
                {
                    csMsgOut = LicMessages.InvalidCode();
                    return (false);
                }

                //Controlla se il Codice calcolato su nodo HD vale
                nRet = PelvidorLicServiceWrapper.PelvidorCalcCrc(csCodStd, ref nCrc);
                if (nRet == 1)
                {
                    csCrcMsg = string.Empty;
                    csCrcMsg = String.Format(StringTable.cTst(-1670757679), nCrc);
                    if ((csCrcMsg == csHdSeria) && (!string.IsNullOrEmpty(csHdSeria)))
                    {
                        csMsgOut = csResult;
                        bRes = true;
                    }
                    else
                    {
                        bRes = false;
                    }
                }
                if (bRes == false)
                {
                    csMsgOut = LicMessages.InvalidCode();
                    return (false);
                }

                return (bRes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sends csCommand with a local code to the native library and checks the answer. On status
        /// 1, field 0 of the answer is stripped and field 7 of the rest is taken as the CRC of the
        /// remaining payload; on a match, csMsgOut receives the whole answer. Any other status puts
        /// the answer in csMsgOut, and GetLicProgTypology then replaces it with a typology or fixed
        /// message, unless field 2 is a number outside 0 to 12.
        /// </summary>
        public bool OnRequestCodeCalc(string csRequestCode, string csSerial, string csCommand, ref string csMsgOut)
        {
            try
            {
                csSerial = csSerial.TrimEnd();
                if (string.IsNullOrEmpty(csSerial))
                {
                    return (false);
                }
                bool bRes = false;
                string csCmd = string.Empty;
                string csCrypto = string.Empty;
                string csCrcMsg = string.Empty;
                string csResult = string.Empty;
                string csCodStd = string.Empty;
                string csDataSent = string.Empty;

                csCmd = csCommand;
                // The null-coalescing operator falls back only for null, so an empty csRequestCode
                // is sent as it is.
                csCodStd = csRequestCode ?? LicCalcCode(csSerial);
                string csEOFile = string.Empty;

                var nCrc = new ushort();
                IntPtr ptrCmd = IntPtr.Zero;
                Int64 nStatusFun = PelvidorLicServiceWrapper.PelvidorExecuteCommand(csCmd, csCodStd, ref ptrCmd);
                if (nStatusFun == 1)
                {
                    // csMsgOut is later read again from ptrCmd, so csResult can be cut down here
                    // for the CRC check.
                    csResult = Marshal.PtrToStringAnsi(ptrCmd);
                    SplitKey(ref csDataSent, csResult, 0, '-');
                    csResult = csResult.Replace(csDataSent + StringTable.cTst(-1670757571), string.Empty);
                    SplitKey(ref csEOFile, csResult, 7, '-');
                    csResult = csResult.Replace(StringTable.cTst(-1670757571) + csEOFile, string.Empty);
                    nStatusFun = PelvidorLicServiceWrapper.PelvidorCalcCrc(csResult, ref nCrc);
                    if (nStatusFun == 1)
                    {
                        csCrcMsg = String.Format(StringTable.cTst(-1670757679), nCrc);
                        if ((csCrcMsg == csEOFile) && (!string.IsNullOrEmpty(csEOFile)))
                        {
                            csMsgOut = Marshal.PtrToStringAnsi(ptrCmd);
                            bRes = true;
                        }
                    }
                }
                else
                {
                    csMsgOut = Marshal.PtrToStringAnsi(ptrCmd);
                    GetLicProgTypology(Marshal.PtrToStringAnsi(ptrCmd), ref csMsgOut);
                    return (false);
                }

                if (!bRes)
                {
                    // A CRC mismatch or a failed CRC call ends here with a fixed string-table
                    // message.
                    csMsgOut = StringTable.cTst(-1670757724);
                    return (false);
                }

                nStatusFun = PelvidorLicServiceWrapper.PelvidorCalcCrc(csCrypto, ref nCrc);
                if (nStatusFun == 1)
                {
                    csCrcMsg = string.Empty;
                    csCrcMsg = String.Format(StringTable.cTst(-1670757700), nCrc);
                    if ((csCrcMsg == csDataSent) && (!string.IsNullOrEmpty(csDataSent)))
                    {
                        bRes = true;
                    }
                }
                else
                {
                    csMsgOut = LicMessages.InvalidCode();
                    return (false);
                }
                return (bRes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the local code with LicCalcCode, appends a separator and the code's own CRC, and
        /// sends it with the command taken from the string table. Status 1 returns true. Otherwise
        /// csMsgOut receives the native answer or its typology message. A failed CRC call throws an
        /// Exception whose text starts with LicMessages.ErrorPrefix().
        /// </summary>
        public bool OnTransferCodeCalc(string csSerial, ref string csMsgOut)
        {
            try
            {
                csSerial = csSerial.TrimEnd();
                if (string.IsNullOrEmpty(csSerial))
                {
                    return (false);
                }

                bool bRes = false;
                string csCmd = StringTable.cTst(-1670757759);
                string csCodStd = LicCalcCode(csSerial);
                string csCryptUp;
                IntPtr ptrCmd = IntPtr.Zero;
                int nStatusFun;

                //check crc
                ushort nCrc = 0;
                nStatusFun = PelvidorLicServiceWrapper.PelvidorCalcCrc(csCodStd, ref nCrc);
                if (nStatusFun == 1)
                {
                    csCryptUp = String.Format(StringTable.cTst(-1670757679), nCrc);
                }
                else
                {
                    throw new Exception(LicMessages.ErrorPrefix() + StringTable.cTst(-1670757750));
                }
                // The CRC becomes the last field, after the product code.
                csCodStd = csCodStd + StringTable.cTst(-1670757579) + csCryptUp;
                nStatusFun = PelvidorLicServiceWrapper.PelvidorExecuteCommand(csCmd, csCodStd, ref ptrCmd);
                if (nStatusFun == 1)
                {
                    bRes = true;
                }
                else
                {
                    csMsgOut = Marshal.PtrToStringAnsi(ptrCmd);
                    GetLicProgTypology(Marshal.PtrToStringAnsi(ptrCmd), ref csMsgOut);
                    bRes = false;
                }

                return (bRes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// leggi contenuto chiave di registro in base al nome del programma
        /// </summary>
        /// <param name="csRegProgram"></param>
        /// <param name="csSeriale"></param>
        /// <param name="csCodAttivazione"></param>
        /// <returns></returns>
        public bool ReadProgramRegistryKey(
            string csRegProgram,
            out string csSeriale,
            out string csCodAttivazione)
        {
            // Both outputs are set to empty first so they are defined on the false path. A missing
            // key under HKEY_CURRENT_USER returns false, and missing values read as empty strings.
            csSeriale = string.Empty;
            csCodAttivazione = string.Empty;

            try
            {
                RegistryKey rkParentKey = Registry.CurrentUser.OpenSubKey(csRegProgram, false);
                if (rkParentKey == null)
                {
                    return (false);
                }
                csSeriale = Convert.ToString(rkParentKey.GetValue(StringTable.cTst(-1670756398), string.Empty));
                csCodAttivazione = Convert.ToString(rkParentKey.GetValue(StringTable.cTst(-1670756448), string.Empty));
                return (true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// scrivi Tipo licenza su chiave primo avvio programma nel registro
        /// </summary>
        /// <param name="csRegProgram"></param>
        /// <param name="cTypeAct"></param>
        /// <returns></returns>
        private bool CreateProgramRegistryKey2(string csRegProgram, cTypeActivate cTypeAct)
        {
            try
            {
                RegistryKey regKey = null;

                // The key must already exist and be writable; this method never creates it and
                // returns false when it is missing. On success it overwrites two values: today's
                // date and cTypeAct.
                regKey = Registry.CurrentUser.OpenSubKey(csRegProgram, true);

                if (regKey == null)
                {
                    //se non ho accesso in scrittura non creo chiavi
                    return (false);
                }


                //Scrivo valore di blocco e di giornata di Licenza
                //sulla chiave di avvio programma
                long dConvData = Convert.ToInt64(DateTime.Today.ToOADate());
                // Today is stored as a whole OLE Automation day number. Like the type below, it is
                // written as a 64-bit value.
                regKey.SetValue(StringTable.cTst(-1670757731), dConvData);
                regKey.SetValue(StringTable.cTst(-1670757792), (long)cTypeAct);
                regKey.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (true);
        }

        /// <summary>
        /// Creates the first-install key only when it does not exist yet. Both date values get
        /// today's day number, and the type is set to FirstAvvio through CreateProgramRegistryKey2,
        /// which reopens the key. An existing key is left untouched and true is returned, so
        /// repeated calls change nothing.
        /// </summary>
        private bool CreateProgramFirstStart2(string csRegProgram)
        {
            try
            {

                RegistryKey regKey = null;

                regKey = Registry.CurrentUser.OpenSubKey(csRegProgram, true);

                if (regKey == null)
                {
                    regKey = Registry.CurrentUser.CreateSubKey(csRegProgram);
                    long dConvData = Convert.ToInt64(DateTime.Today.ToOADate());
                    regKey.SetValue(StringTable.cTst(-1670757769), dConvData);
                    regKey.SetValue(StringTable.cTst(-1670757731), dConvData);
                    if (!CreateProgramRegistryKey2(csRegProgram, cTypeActivate.FirstAvvio))
                    {
                        return (false);
                    }
                    regKey.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (true);
        }

        /// <summary>
        /// Reads the expiry day number from field 3 of an activation code split on the separator
        /// character entry. Null or empty input, a field count other than MAX_LEN_CODSPLIT, or a
        /// non-numeric field 3 returns false with nDataScad set to 0.
        /// </summary>
        public bool GetDataScadFromCodice(
        string csLic,
         out long nDataScad)
        {
            nDataScad = 0;
            if (string.IsNullOrEmpty(csLic))
            {
                return (false);
            }
            string[] csAtt;

            try
            {
                csAtt = csLic.Split(Convert.ToChar(StringTable.cTst(-1670757571)));
                // For example, a code with one separator too many splits into 10 fields and is
                // rejected.
                if ((csAtt.Length) != MAX_LEN_CODSPLIT)
                {
                    return (false);
                }
                nDataScad = Convert.ToInt64(csAtt[3]);
            }
            catch
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Checks the install dates. It first makes sure the first-install key exists, then reads
        /// the activation code from the program key. An empty code fails, while a missing program
        /// key, an unparsable code or an expiry of 0 passes without any date check. Otherwise the
        /// stored activation type decides. For FirstAvvio and Temporanea, a today earlier than the
        /// stored last date writes Blocca and fails; otherwise today becomes the new last date.
        /// Types outside the four named values pass.
        /// </summary>
        public bool ChkDateInstall(string csRegFirstInstall, string csRegProgram)
        {
            RegistryKey rkParentKey = null;
            long dtAppo1 = 0;
            long dtAppo2 = 0;
            long dtAppo3 = 0;
            try
            {
                if (!CreateProgramFirstStart2(csRegFirstInstall))
                {
                    return (false);
                }

                //verifico se prima attivazione.
                rkParentKey = Registry.CurrentUser.OpenSubKey(csRegProgram);
                string sCodAtt = null;
                if (rkParentKey != null)
                {
                    sCodAtt = (string)rkParentKey.GetValue(StringTable.cTst(-1670756448), (string)"");
                    // Because of Trim, a code of only spaces counts as empty. Unlike the
                    // unparsable case, an empty code fails this check.
                    if (string.IsNullOrEmpty(sCodAtt.Trim()))
                    {
                        return (false);
                    }
                    rkParentKey.Close();
                }

                if (rkParentKey == null)
                {
                    return (true);
                }
                long dDataScad = 0;

                if (GetDataScadFromCodice(sCodAtt, out dDataScad) == false)
                {
                    return (true);
                }

                if (dDataScad == 0)
                {
                    return (true);
                }
                //--------------------------------------------------
                //controllo se prima apertura
                // se è la prima apertura verifico che sia giusta la data
                rkParentKey = Registry.CurrentUser.OpenSubKey((csRegFirstInstall), true);
                if (rkParentKey == null)
                {
                    return (false);
                }
                dtAppo1 = Convert.ToInt64(rkParentKey.GetValue(StringTable.cTst(-1670757769), 0));
                dtAppo2 = Convert.ToInt64(rkParentKey.GetValue(StringTable.cTst(-1670757731), 0));
                // A missing type value defaults to 1, which is Blocca, so a first-install key
                // without that value fails the check.
                dtAppo3 = Convert.ToInt64(rkParentKey.GetValue(StringTable.cTst(-1670757792), 1));

                switch (dtAppo3)
                {
                    case (long)cTypeActivate.Blocca:
                        return (false);

                    case (long)cTypeActivate.Illimitato1:
                        return (true);

                    default:
                        //controllo se d'oggi è antecedente a dtAppo2
                        if ((dtAppo3 == (long)cTypeActivate.FirstAvvio) || (dtAppo3 == (long)cTypeActivate.Temporanea))
                        {
                            long dConvData = Convert.ToInt64(DateTime.Today.ToOADate());
                            // Example: with a stored last date of 45010 and a today of 45000, the
                            // type is set to Blocca. Later calls then fail at the switch above for
                            // as long as the type stays Blocca.
                            if (dConvData < dtAppo2)
                            {
                                if (!CreateProgramRegistryKey2(csRegFirstInstall, cTypeActivate.Blocca))
                                {
                                    return (false);
                                }

                                return (false);
                            }
                            else
                            {
                                rkParentKey.SetValue(StringTable.cTst(-1670757731), dConvData);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (true);
        }
        /// <summary>
        /// Returns true when the licence is not usable: a missing program key, or an empty or
        /// unparsable code. An expiry of 0 writes Illimitato1 and returns false. Otherwise the
        /// current time is compared with the expiry day; Temporanea is written either way, and the
        /// result is true at or after expiry and false before it. Each type write also stamps today
        /// as the last date, and a failed write returns true.
        /// </summary>
        public bool IsLicScaduta(string csRegFirstInstall, string csRegProgram)
        {
            string sCodAtt = string.Empty;
            try
            {
                RegistryKey rkParentKey = null;
                rkParentKey = Registry.CurrentUser.OpenSubKey(csRegProgram);
                if (rkParentKey != null)
                {
                    sCodAtt = (string)rkParentKey.GetValue(StringTable.cTst(-1670756448), (string)"");
                    if (string.IsNullOrEmpty(sCodAtt.Trim()))
                    {
                        return (true);
                    }
                    rkParentKey.Close();
                }
                if (rkParentKey == null)
                {
                    return (true);
                }
                long dDataScad = 0;
                if (!GetDataScadFromCodice(sCodAtt, out dDataScad))
                {
                    return (true);
                }
                if (dDataScad == 0)
                {
                    if (!CreateProgramRegistryKey2(csRegFirstInstall, cTypeActivate.Illimitato1))
                    {
                        return (true);
                    }
                    return (false);
                }
                // The current time keeps its fraction of a day. With expiry 45000, a time of
                // 44999.75 is still valid, while midnight, 45000.0, already counts as expired.
                double dConvData = Convert.ToDouble(DateTime.Now.ToOADate());
                if (dConvData >= dDataScad)
                {
                    if (!CreateProgramRegistryKey2(csRegFirstInstall, cTypeActivate.Temporanea))
                    {
                        return (true);
                    }
                    return (true);
                }
                if (!CreateProgramRegistryKey2(csRegFirstInstall, cTypeActivate.Temporanea))
                {
                    return (true);
                }
                return (false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure: install dates, expiry, the
        /// stored serial and code, then the CRC checks of OnProcessCodeCalc. ChkDateInstall goes
        /// first because it creates the first-install key that the type writes in IsLicScaduta
        /// need. Those writes in turn set the type and last date that the next ChkDateInstall
        /// reads.
        /// </summary>
        public bool IsEnabled(string csRegFirstInstall, string csRegProgram)
        {
            if (!ChkDateInstall(csRegFirstInstall,csRegProgram))
            {
                return (false);
            }

            if (IsLicScaduta(csRegFirstInstall, csRegProgram))
            {
                return (false);
            }

            string csSeriale = string.Empty;
            string csCodAttivazione = string.Empty;
            if (!ReadProgramRegistryKey(csRegProgram, out csSeriale, out csCodAttivazione))
            {
                return (false);
            }
            string csMsg = string.Empty;
            if (OnProcessCodeCalc(csSeriale, csCodAttivazione, ref csMsg))
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Reads the serial value from a fixed registry path. A missing key or value gives an empty
        /// string, and the finally block closes the key on every path.
        /// </summary>
        public string GetSerialByRegistro()
        {
            RegistryKey cRegKey = null;
            try
            {
                cRegKey = Registry.CurrentUser.OpenSubKey(StringTable.cTst(-1670756383), false);
                if (cRegKey == null)
                {
                    return (string.Empty);
                }
                return (Convert.ToString(cRegKey.GetValue(StringTable.cTst(-1670756398), string.Empty)));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (cRegKey != null)
                {
                    cRegKey.Close();
                }
            }
        }
        #endregion

        #endregion
    }
}
