// The part of ActivationFrm that Norrimex's License2018Mngr/License2019Mngr/License2020Mngr call
// and the form did not hold: the 7-argument constructor, the completion event, the product and
// registry properties, the silent-result switch and the request entry used for retries.
using ActivationKeyCode.Event;

namespace ActivationKeyCode
{
    public partial class ActivationFrm
    {
        /// <summary>
        /// When true, a refused request does not show the service's message; the managers set it
        /// while they retry other editions on their own.
        /// </summary>
        private bool m_bSilentServiceResult;

        /// <summary>
        /// Raised after each activation request sent through OnRequestActivation (the online
        /// button included), with the result the caller reads through BValid.
        /// </summary>
        public event SoftwareActivationEventArgs.SoftwareActivationEventHandler OnSoftwareActivationCompleted;

        /// <summary>
        /// bEnableDemo and bEnableDemoRequest both govern the one demo button; the managers pass
        /// the same value to both.
        /// </summary>
        public ActivationFrm(string csCodProd, string csProgramName, string csRegFirstInstall, string csRegKeyProgram,
                                bool bEnableDemo, bool bEnableDemoRequest, bool bCheckSentinelKey)
            : this(csCodProd, csProgramName, csRegFirstInstall, csRegKeyProgram, bEnableDemo && bEnableDemoRequest, bCheckSentinelKey)
        {
        }

        public string RegFirstInstall
        {
            get { return m_csRegFirstInstall; }
            set { m_csRegFirstInstall = value; }
        }

        public string RegProgram
        {
            get { return m_csRegKeyProgram; }
            set { m_csRegKeyProgram = value; }
        }

        public string CodProd
        {
            get { return m_csCodProd; }
            set { m_csCodProd = value; }
        }

        public string ProgramName
        {
            get { return m_csProgramName; }
            set { m_csProgramName = value; }
        }

        public bool SilentServiceResult
        {
            get { return m_bSilentServiceResult; }
            set { m_bSilentServiceResult = value; }
        }

        public void SetLabelProgramName(string csProgramName)
        {
            m_lblTitle.Text = csProgramName;
        }

        /// <summary>
        /// Sends the request csCmd for the serial in the form, then raises
        /// OnSoftwareActivationCompleted with the outcome.
        /// </summary>
        public void OnRequestActivation(string csCmd)
        {
            Cmd = csCmd;
            OnRequestCodeCalc(csCmd);
            if (OnSoftwareActivationCompleted != null)
            {
                OnSoftwareActivationCompleted(this, new SoftwareActivationEventArgs(m_bIsValid));
            }
        }
    }
}
