// The part of PelvidorLicServiceSupp that Norrimex's licence managers call and the class did not
// hold: the constructor with the sentinel-key switch, the request taking a ready request code, and
// the demo test.
namespace ActivationKeyCode
{
    public partial class PelvidorLicServiceSupp
    {
        public PelvidorLicServiceSupp(string csCodProd, bool bCheckSentinelKey)
        {
            m_sCodProd = csCodProd;
            CheckSentinelKey = bCheckSentinelKey;
        }

        /// <summary>
        /// Request with the code computed here from the serial (LicCalcCode).
        /// </summary>
        public bool OnRequestCodeCalc(string csSerial, string csCommand, ref string csMsgOut)
        {
            return OnRequestCodeCalc(null, csSerial, csCommand, ref csMsgOut);
        }

        /// <summary>
        /// True unless the program holds an enabled licence with no expiry (expiry 0 in the stored
        /// code, as ACTKeyMng.GetTypeAttivazioneFromCodice reads a full licence).
        /// </summary>
        public bool IsDemo(string csRegProgram, string csRegFirstInstall)
        {
            if (!IsEnabled(csRegFirstInstall, csRegProgram))
            {
                return (true);
            }
            string csSeriale;
            string csCodAttivazione;
            long nDataScad;
            if (!ReadProgramRegistryKey(csRegProgram, out csSeriale, out csCodAttivazione) ||
                !GetDataScadFromCodice(csCodAttivazione, out nDataScad))
            {
                return (true);
            }
            return (nDataScad != 0);
        }
    }
}
