/*
 * A borderless activation dialog takes a serial number, asks PelvidorLicServiceSupp for an unlock
 * code, and stores the serial and code as QSerial and QOut under HKEY_CURRENT_USER. On load it
 * fills the serial from the shared key named in PelvidorCommonDef and shows an unlimited or dated
 * license label decoded from the product key's QOut. Codes are got three ways: an automatic
 * request with a command switch, manual entry of a code the user types, or a transfer through the
 * inverse button. After a successful unlock, ChkDateOrLic checks the install date and expiry, and
 * only then is BValid set true and the form closed, so callers read BValid after the dialog ends.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using LicUtility;

#endregion

namespace ActivationKeyCode
{
    public partial class ActivationFrm : Form
    {
        #region fields

        /// <summary>
        /// Holds the constructor's bCheckSentinelKey flag and is copied onto each PelvidorLicServiceSupp
        /// before a request, so the CheckSentinelKey setter only affects requests made after it is
        /// set.
        /// </summary>
        private bool m_bVerificaChiave;
        /// <summary>
        /// HKEY_CURRENT_USER subkey that receives this product's QSerial and QOut; it is also
        /// passed to both ChkDateOrLic checks.
        /// </summary>
        private string m_csRegKeyProgram;
        /// <summary>
        /// Passed as it stands, together with m_csRegKeyProgram, to ChkDateInstall and
        /// IsLicScaduta.
        /// </summary>
        private string m_csRegFirstInstall;
        /// <summary>
        /// Product code that every PelvidorLicServiceSupp in this form is built with.
        /// </summary>
        private string m_csCodProd;
        private string m_csProgramName;
        /// <summary>
        /// Result exposed through BValid: each request and the exit button reset it to false, and
        /// it becomes true only after an unlock that also passes ChkDateOrLic.
        /// </summary>
        private bool m_bIsValid;
        /// <summary>
        /// Command switch last chosen by the search button, either "-Wa" or "-Q".
        /// </summary>
        private string m_csCmd;

        #endregion fields

        #region constructors

        /// <summary>
        /// costructor to inizialize form
        /// </summary>
        /// <param name="csCodProd"></param>
        /// <param name="bEnableDemo"></param>
        public ActivationFrm(string csCodProd, string csProgramName, string csRegFirstInstall, string csRegKeyProgram,
                                bool bEnableDemo, bool bCheckSentinelKey)
        {
            m_bVerificaChiave = bCheckSentinelKey;
            m_csCodProd               = csCodProd;
            m_csProgramName             = csProgramName;
            m_csRegKeyProgram       = csRegKeyProgram;
            m_csRegFirstInstall   = csRegFirstInstall;
            // Must run before ShowMessageForm, which writes localized texts over the placeholder
            // texts of the controls created here.
            InitializeComponent();

            ShowMessageForm();

            m_lblTitle.Text = csProgramName;

            m_cmdDemo.Visible = bEnableDemo;
            // Starts with the manual-code panel and the record button hidden; a failed request or
            // the manual path shows them again.
            EnableDisableControl(false);

        }
        #endregion constructors

        #region properties
        public bool CheckSentinelKey
        {
            get { return m_bVerificaChiave; }
            set { m_bVerificaChiave = value; }
        }
        public bool BValid
        {
            get { return m_bIsValid; }
            set { m_bIsValid = value; }
        }
        public string Cmd
        {
            get { return m_csCmd; }
            set { m_csCmd = value; }
        }
        #endregion properties

        private void ShowMessageForm()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(CultureInfo.CurrentCulture.Name);
                // The UI culture is built from the formatting culture's name, so the message
                // language follows the regional setting.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(CultureInfo.CurrentCulture.Name);
                m_lbCodeInfo.Text            =             ActivationKeyMsg.GetLabelCodeInfoTextUser();
                m_lblProgName.Text          =             ActivationKeyMsg.GetMessageTextUser();
                m_cmdSearchPrice.Text     =             ActivationKeyMsg.GetSearchIndirizzoPrezzi();
                m_lblSerialNo.Text         =             ActivationKeyMsg.GetSerialNumberTextUser();
                m_lblUserCode.Text        =             ActivationKeyMsg.GetLabelCodeCalcTextUser();
                m_lbInfoSerial.Text          =             ActivationKeyMsg.GetLabelInfoSki();
                m_cmdInformazioniContattare.Text 
                                                       = ActivationKeyMsg.GetInformazioniContattareTextUser();
                m_cmdInversePrice.Text    =             ActivationKeyMsg.GetButtonInverseStateTextUser();
                m_cmdRecordLicenseData.Text =           ActivationKeyMsg.GetButtonCalcKeyTextUser();
                m_cmdEsci.Text              =             ActivationKeyMsg.GetButtonExitTextUser();
                m_cmdDemo.Text              = ActivationKeyMsg.GetRecoverTextUser();
            }
            catch (Exception exc)
            {
                // A failure here propagates out of the constructor, so no form is returned to the
                // caller.
                throw exc;
            }

        }

        private void m_llinkInfoSerial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(m_lblInfoSerial.Text);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        private void m_cBtnEsci_Click(object sender, EventArgs e)
        {
            // Leaving through exit always reports the dialog as not activated.
            m_bIsValid = false;
            this.Close();
        }
        /// <summary>
        /// Tests whether an HKEY_CURRENT_USER subkey exists by opening it for writing and closing
        /// it at once. A missing key gives false, and any exception is passed on to the caller.
        /// </summary>
        public bool ExistKeysRegistro(string csKey)
        {
            try
            {
                RegistryKey lRegKey = null;
                lRegKey = Registry.CurrentUser.OpenSubKey(csKey, true);
                if (lRegKey == null)
                {
                    return (false);
                }
                lRegKey.Close();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return (true);
        }

        /// <summary>
        /// Automatic request path: it validates the serial, records it in the shared key, calls the
        /// service with the command switch, and on success stores the serial and the returned key
        /// under the program key. The ref string carries the key on success and the error text on
        /// failure.
        /// </summary>
        private void OnRequestCodeCalc(string csCmd)
        {
            RegistryKey loReg = null;
            RegistryKey loRegInsKey = null;
            try
            {
                m_bIsValid = false;
                PelvidorLicServiceSupp loSvr = new PelvidorLicServiceSupp(m_csCodProd);
                loSvr.CheckSentinelKey = m_bVerificaChiave;

                // Only trailing blanks are removed, so a serial made only of spaces becomes empty
                // and is rejected below.
                string lcInSerial = m_txtUserKey.Text.TrimEnd();
                if (string.IsNullOrEmpty(lcInSerial))
                {
                    MessageBox.Show(ActivationKeyMsg.GetMessageInknownSerial());
                    m_txtUserKey.Focus();
                    return;
                }

                // The key is created or opened so that the write still works on the first run,
                // when the shared key is missing.
                if (!ExistKeysRegistro(PelvidorCommonDef.ANLIC_KEY))
                {
                    loReg = Registry.CurrentUser.CreateSubKey(PelvidorCommonDef.ANLIC_KEY);
                }
                else
                {
                    loReg = Registry.CurrentUser.OpenSubKey(PelvidorCommonDef.ANLIC_KEY, true);
                }
                // The serial is recorded before the service call, so it persists even when the
                // request is rejected.
                loReg.SetValue("QSerial", lcInSerial);

                string csUserKey = string.Empty;

                bool lbRetVal = loSvr.OnRequestCodeCalc(lcInSerial, csCmd, ref csUserKey);
                if (lbRetVal)
                {
                    // Scrittura della chiave nel registro del programma
                    if (!ExistKeysRegistro(m_csRegKeyProgram))
                    {
                        loRegInsKey = Registry.CurrentUser.CreateSubKey(m_csRegKeyProgram);
                    }
                    else
                    {
                        loRegInsKey = Registry.CurrentUser.OpenSubKey(m_csRegKeyProgram, true);
                    }
                    loRegInsKey.SetValue("QSerial", lcInSerial);
                    loRegInsKey.SetValue("QOut", csUserKey);
                    // QSerial and QOut are already written when this check runs. If it fails, the
                    // form stays open with the record button visible.
                    if (!ChkDateOrLic())
                    {
                        MessageBox.Show(ActivationKeyMsg.GetMessageExpireDate1());
                        m_cmdRecordLicenseData.Visible = true;
                        return;
                    }

                    MessageBox.Show(ActivationKeyMsg.GetMessageUnlockingOk());
                    m_bIsValid = true;
                    this.Close();
                }
                else
                {
                    // Messaggio chiave non valida
                    if (!SilentServiceResult) MessageBox.Show(csUserKey);
                    m_cmdRecordLicenseData.Visible = true;
                    return;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(ActivationKeyMsg.GetMessageInvalidCode() + exc.Message);
                // Any exception shows the manual-entry panel and the record button as a fallback
                // path.
                EnableDisableControl(true); 
            }
            finally
            {
                // Both keys are closed on every exit, including the early returns above.
                if (loReg != null)
                {
                    loReg.Close();
                }
                if (loRegInsKey != null)
                {
                    loRegInsKey.Close();
                }
            }
        }

        public void m_cBtnAttInternet_Click(object sender, EventArgs e)
        {
            // The "-Wa" switch is chosen only when a sentinel key is detected (ExistKey returns
            // nonzero) and checking is enabled. Otherwise "-Q" is used.
            if (PelvidorSentinelKey.ExistKey() != 0 && CheckSentinelKey)
            {
                Cmd = "-Wa";
            }
            else
            {
                Cmd = "-Q";
            }
            // Cmd keeps the chosen switch, so it can still be read through the property after the
            // call.
            OnRequestActivation(Cmd);
        }

        private void m_cBtnCopyBufferCodCalc1_Click(object sender, EventArgs e)
        {
            // The demo button runs the automatic request path with the "-C" switch.
            OnRequestCodeCalc("-C");
        }

        /// <summary>
        /// Returns false when the install-date check fails or when the license is reported expired,
        /// checked in that order. Exceptions propagate to the calling handler's catch block.
        /// </summary>
        private bool ChkDateOrLic()
        {
            try
            {

                // This service object is built without CheckSentinelKey being set.
                PelvidorLicServiceSupp loSvr = new PelvidorLicServiceSupp(m_csCodProd);

                if (!loSvr.ChkDateInstall(m_csRegFirstInstall, m_csRegKeyProgram))
                {
                    // Data nella chiave della macchina illecita
                    return (false);
                }
                if (loSvr.IsLicScaduta(m_csRegFirstInstall, m_csRegKeyProgram))
                {
                    return (false);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return (true);
        }

        private void EnableDisableControl(bool bEnabled)
        {
            // One flag drives both the manual-code panel and the record button.
            m_pnlUserCode.Visible = bEnabled;
            m_cmdRecordLicenseData.Visible = bEnabled;
        }

        public void SetTxtSerial(string csSerial)
        {
            // Load fills the serial box from the registry only when it is blank, so a serial set
            // here before the form is shown takes precedence.
            m_txtUserKey.Text = csSerial;
        }

        private void ActivationFrm_Load(object sender, EventArgs e)
        {
            RegistryKey lRegistro = null;
            try
            {
                if (ExistKeysRegistro(PelvidorCommonDef.ANLIC_KEY))
                {
                    // A serial already present in the box is never overwritten from the registry.
                    if (string.IsNullOrEmpty(m_txtUserKey.Text.Trim()))
                    {
                        lRegistro = Registry.CurrentUser.OpenSubKey(PelvidorCommonDef.ANLIC_KEY, false);
                        // A missing QSerial value yields an empty string instead of null.
                        m_txtUserKey.Text = Convert.ToString(lRegistro.GetValue(PelvidorCommonDef.KEY_CODE_SERIAL, string.Empty));
                    }
                }

                string lcDataLicenza = string.Empty;


                if (ExistKeysRegistro(m_csRegKeyProgram))
                {
                    lRegistro = Registry.CurrentUser.OpenSubKey(m_csRegKeyProgram, false);

                    PelvidorLicServiceSupp loSvr = new PelvidorLicServiceSupp(m_csCodProd);
                    long chksum = -1;
                    string csUserKey = string.Empty;
                    if (lRegistro.GetValue(PelvidorCommonDef.KEY_QOUT) != null)
                    {
                        csUserKey = lRegistro.GetValue(PelvidorCommonDef.KEY_QOUT, string.Empty).ToString();
                    }
                    // The service decodes the expiry from the stored QOut into chksum. A chksum of
                    // 0 gives the unlimited label, and any other value is read with
                    // DateTime.FromOADate and shown in the current culture's short date after the
                    // temporary label and two spaces.
                    if (!string.IsNullOrEmpty(csUserKey.Trim()) &&
                       loSvr.GetDataScadFromCodice(lRegistro.GetValue("QOut", string.Empty).ToString(), out chksum))
                    {
                        if (chksum == 0)
                        {
                            lcDataLicenza = ActivationKeyMsg.GetLabelLicenseUnlimited();
                        }
                        else
                        {
                            lcDataLicenza = ActivationKeyMsg.GetLabelLicenseTemporary() + "  " +
                                DateTime.FromOADate(chksum).ToShortDateString();
                        }
                    }
                }
                // The label is left empty when the product key is absent, QOut is blank, or
                // decoding fails.
                m_lbDemoExpireData.Text = lcDataLicenza;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (lRegistro != null)
                {
                    lRegistro.Close();
                }
            }
        }

        /// <summary>
        /// Works in two stages that depend on the code box. With the box empty, it shows the manual
        /// panel, renames the button to unlock, and displays the request code from LicCalcCode.
        /// With a code entered, it validates that code and, on success, stores it and closes the
        /// form the same way the automatic path does.
        /// </summary>
        private void m_cmdRecordLicenseData_Click(object sender, EventArgs e)
        {
            RegistryKey lRegistro = null;
            RegistryKey loRegInsKey = null;
            try
            {
                m_bIsValid = false;
                string csUserKey = string.Empty;

                string lcInSerial = m_txtUserKey.Text.TrimEnd();
                if (string.IsNullOrEmpty(lcInSerial))
                {
                    MessageBox.Show(ActivationKeyMsg.GetMessageInknownSerial());
                    m_txtUserKey.Focus();
                    return;
                }

                if (!ExistKeysRegistro(PelvidorCommonDef.ANLIC_KEY))
                {
                    lRegistro = Registry.CurrentUser.CreateSubKey(PelvidorCommonDef.ANLIC_KEY);
                }
                else
                {
                    lRegistro = Registry.CurrentUser.OpenSubKey(PelvidorCommonDef.ANLIC_KEY, true);
                }
                lRegistro.SetValue(PelvidorCommonDef.KEY_CODE_SERIAL, lcInSerial);

                // Prelevo il codice
                string lcUserCode = m_txtUserCode.Text;

                PelvidorLicServiceSupp loSvr = new PelvidorLicServiceSupp(m_csCodProd);
                loSvr.CheckSentinelKey = m_bVerificaChiave;
                if (!string.IsNullOrEmpty(lcUserCode))
                {
                    // csUserKey receives the error text shown when validation fails.
                    bool lbRetVal = loSvr.OnProcessCodeCalcAttMan(lcInSerial, lcUserCode, ref csUserKey);
                    if (lbRetVal)
                    {

                        if (!ExistKeysRegistro(m_csRegKeyProgram))
                        {
                            loRegInsKey = Registry.CurrentUser.CreateSubKey(m_csRegKeyProgram);
                        }
                        else
                        {
                            loRegInsKey = Registry.CurrentUser.OpenSubKey(m_csRegKeyProgram, true);
                        }
                        loRegInsKey.SetValue(PelvidorCommonDef.KEY_CODE_SERIAL, lcInSerial);
                        // The typed code itself is stored as QOut, not a value returned by the
                        // service.
                        loRegInsKey.SetValue(PelvidorCommonDef.KEY_QOUT, lcUserCode);

                        if (!ChkDateOrLic())
                        {
                            MessageBox.Show(ActivationKeyMsg.GetMessageExpireDate1());
                            m_cmdRecordLicenseData.Visible = true;
                            return;
                        }

                        MessageBox.Show(ActivationKeyMsg.GetMessageUnlockingOk());
                        m_bIsValid = true;
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show(csUserKey);
                        return;
                    }
                }

                EnableDisableControl(true);

                m_cmdRecordLicenseData.Text = ActivationKeyMsg.GetButtonUnlockTextUser();
                // The separators are replaced for display, so a returned "AB|CD" appears as
                // "AB-CD".
                string lcCalcCode = loSvr.LicCalcCode(lcInSerial);
                lcCalcCode = lcCalcCode.Replace('|', '-');
                m_txtCalcKey.Text = lcCalcCode;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            finally
            {
                if (lRegistro != null)
                {
                    lRegistro.Close();
                }
                if (loRegInsKey != null)
                {
                    loRegInsKey.Close();
                }
            }

        }

        /// <summary>
        /// Transfer path: the service is asked to transfer the serial's license. On success the
        /// program key's QSerial is overwritten with two spaces and QOut with csUserKey, which is
        /// still empty here, so a later Load shows no license date.
        /// </summary>
        private void m_cmdInverse_Click(object sender, EventArgs e)
        {
            try
            {
                m_bIsValid = false;
                PelvidorLicServiceSupp loSvr = new PelvidorLicServiceSupp(m_csCodProd);
                loSvr.CheckSentinelKey = m_bVerificaChiave;

                string csUserKey = string.Empty;
                string lcInSerial = m_txtUserKey.Text.TrimEnd();
                if (string.IsNullOrEmpty(lcInSerial))
                {
                    MessageBox.Show(ActivationKeyMsg.GetMessageInknownSerial());
                    m_txtUserKey.Focus();
                    return;
                }

                string lcUserCode = string.Empty;
                // lcUserCode holds the message shown when the transfer is refused.
                bool lbRetVal = loSvr.OnTransferCodeCalc(lcInSerial, ref lcUserCode);
                if (lbRetVal)
                {
                    RegistryKey loRegInsKey = null;
                    if (!ExistKeysRegistro(m_csRegKeyProgram))
                    {
                        loRegInsKey = Registry.CurrentUser.CreateSubKey(m_csRegKeyProgram);
                    }
                    else
                    {
                        loRegInsKey = Registry.CurrentUser.OpenSubKey(m_csRegKeyProgram, true);
                    }

                    string lcLicTime = "  ";
                    loRegInsKey.SetValue(PelvidorCommonDef.KEY_CODE_SERIAL, lcLicTime);
                    loRegInsKey.SetValue(PelvidorCommonDef.KEY_QOUT, csUserKey);
                    MessageBox.Show(ActivationKeyMsg.GetMessageResetOk());
                }
                else
                {
                    MessageBox.Show(lcUserCode);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private void m_llinkTelAssistenza_LinkClicked(object sender,
                                                      LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link text itself is handed to Process.Start, which opens it with the shell's
                // default handler.
                Process.Start(m_lblInfoSerial.Text);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }

}
