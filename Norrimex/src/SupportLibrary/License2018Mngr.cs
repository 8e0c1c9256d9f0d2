/*
 * Decides which edition of the program is licensed on this machine, and drives the activation
 * dialog when none is. Each manager keeps the detected edition in ActiveVersion, which probe
 * methods set after asking PelvidorLicServiceSupp whether one product code is enabled under a pair
 * of registry key paths. A private m_eCurrentProve names the edition the dialog is currently set
 * up for. ShowActivationForm maps an edition to product code, display name and registry paths,
 * opens ActivationFrm modally, then runs the probes again to refresh ActiveVersion.
 * License2019Mngr can also activate from a serial code without showing the dialog, and
 * ActiveAnalist chains login, probing and activation into one status result.
 */
using ActivationKeyCode;
using ActivationKeyCode.Event;
using LicUtility;
using Microsoft.Win32;
using System;

namespace SupportLibrary
{
    /// <summary>
    /// All state is static, so ActiveVersion and m_eCurrentProve are shared by every caller for the
    /// life of the process.
    /// </summary>
    public static class License2018Mngr
    {
        #region Type definition

        /// <summary>
        /// Declaration order matters. The completion handler steps through these members by integer
        /// value, 0 to 5, and wraps past the last one, so reordering or adding members changes
        /// which edition each failed activation moves to.
        /// </summary>
        public enum eActiveVersion
        {
            AnalistCloud,
            AnalistCloudEn,
            Analist,
            AnalistEn,
            AnalistSub,
            AnalistSubEn,
        }

        #endregion

        #region Costants definition

        /// <summary>
        /// These are the display names that ShowActivationForm and _setActivationParameters hand to
        /// ActivationFrm and to its label.
        /// </summary>
        public const string PROGRAM_NAME = "Analist";
        private const string PROGRAM_NAME_CLOUD = "Analist Cloud";
        private const string PROGRAM_NAME_SUB = "Analist Subscription";

        /// <summary>
        /// These are the product codes passed to PelvidorLicServiceSupp. Each family has one code
        /// per language member, and both members of a family share the same registry paths below.
        /// </summary>
        private const string COD_PROD_CLOUD = "2341";
        private const string COD_PROD_CLOUD_EN = "2386";
        private const string COD_PROD_ANALIST = "2339";
        private const string COD_PROD_ANALIST_EN = "2384";
        private const string COD_PROD_SUB = "2343";
        private const string COD_PROD_SUB_EN = "2388";

        /// <summary>
        /// Each family has a first-install path and a program path. IsEnabled receives them as
        /// (first install, program), while IsDemo in _isDemo receives them as (program, first
        /// install).
        /// </summary>
        private const string FILE_REG_FIRST_INSTALL_SUB = @"SOFTWARE\Microsoft\Windows\AnalistOEMCldsubInch18\DataInst";
        private const string FILE_REG_PROGRAM_SUB = @"Software\Analist Group\Norrimex018subCld\CurrentVersion";
        private const string FILE_REG_FIRST_INSTALL_CLOUD = @"SOFTWARE\Microsoft\Windows\AnalistOEMCldInch18\DataInst";
        private const string FILE_REG_PROGRAM_CLOUD = @"Software\Analist Group\Norrimex018Cld\CurrentVersion";
        private const string FILE_REG_FIRST_INSTALL_ANALIST = @"SOFTWARE\Microsoft\Windows\AnalistOEMInch18\DataInst";
        private const string FILE_REG_PROGRAM_ANALIST = @"Software\Analist Group\Norrimex018\CurrentVersion";

        #endregion

        #region Properties

        /// <summary>
        /// Stays null until a probe succeeds or until ShowActivationForm substitutes its default. A
        /// failed probe leaves the previous value in place.
        /// </summary>
        public static eActiveVersion? ActiveVersion { get; private set; } = null;

        #endregion

        #region Static methods

        // Check demo in version expired
        public static bool IsFull()
        {
            // Returns the negation of the demo check for the current edition, so true means the
            // service did not report a demo. Throws when no edition has been detected, so call it
            // only after a successful probe or after ShowActivationForm.
            if (!ActiveVersion.HasValue)
                throw new Exception("Failed check IsFull on null version!");

            bool bRes = false;
            switch (ActiveVersion.Value)
            {
                case eActiveVersion.Analist:
                    bRes = _isDemo(COD_PROD_ANALIST, FILE_REG_FIRST_INSTALL_ANALIST, FILE_REG_PROGRAM_ANALIST);
                    break;
                case eActiveVersion.AnalistEn:
                    bRes = _isDemo(COD_PROD_ANALIST_EN, FILE_REG_FIRST_INSTALL_ANALIST, FILE_REG_PROGRAM_ANALIST);
                    break;
                case eActiveVersion.AnalistCloud:
                    bRes = _isDemo(COD_PROD_CLOUD, FILE_REG_FIRST_INSTALL_CLOUD, FILE_REG_PROGRAM_CLOUD);
                    break;
                case eActiveVersion.AnalistCloudEn:
                    bRes = _isDemo(COD_PROD_CLOUD_EN, FILE_REG_FIRST_INSTALL_CLOUD, FILE_REG_PROGRAM_CLOUD);
                    break;
                case eActiveVersion.AnalistSub:
                    bRes = _isDemo(COD_PROD_SUB, FILE_REG_FIRST_INSTALL_SUB, FILE_REG_PROGRAM_SUB);
                    break;
                case eActiveVersion.AnalistSubEn:
                    bRes = _isDemo(COD_PROD_SUB_EN, FILE_REG_FIRST_INSTALL_SUB, FILE_REG_PROGRAM_SUB);
                    break;
                default:
                    throw new Exception("Failed detect type of activation!");
            }

            return !bRes;
        }

        /// <summary>
        /// Both members of a family count, so AnalistEn also returns true. A null ActiveVersion
        /// gives false here rather than throwing as IsFull does.
        /// </summary>
        public static bool IsAnalist()
        {
            if (!ActiveVersion.HasValue)
                return false;

            return ActiveVersion.Value == eActiveVersion.Analist || ActiveVersion.Value == eActiveVersion.AnalistEn;
        }
        /// <summary>
        /// Uses the same rule as IsAnalist, applied to the two cloud members.
        /// </summary>
        public static bool IsCloud()
        {
            if (!ActiveVersion.HasValue)
                return false;

            return ActiveVersion.Value == eActiveVersion.AnalistCloud || ActiveVersion.Value == eActiveVersion.AnalistCloudEn;
        }
        /// <summary>
        /// Uses the same rule as IsAnalist, applied to the two subscription members.
        /// </summary>
        public static bool IsSub()
        {
            if (!ActiveVersion.HasValue)
                return false;

            return ActiveVersion.Value == eActiveVersion.AnalistSub || ActiveVersion.Value == eActiveVersion.AnalistSubEn;
        }

        /// <summary>
        /// Holds the edition the activation form is currently configured for. The completion
        /// handler increments it on each failed attempt, so it can move away from ActiveVersion
        /// while the dialog is open.
        /// </summary>
        private static eActiveVersion m_eCurrentProve;

        /// <summary>
        /// Probes only the En cloud code. On success ActiveVersion becomes AnalistCloudEn; on
        /// failure it keeps its previous value. The other cloud code is tried only through
        /// _checkActiveVersion.
        /// </summary>
        public static bool CheckActivationCloud()
        {
            string csErrore = string.Empty;
            m_eCurrentProve = eActiveVersion.AnalistCloudEn;

            return _isActiveCloudEn();
        }

        /// <summary>
        /// Probes only the AnalistEn code, and leaves ActiveVersion unchanged when that probe
        /// fails.
        /// </summary>
        public static bool CheckActivation()
        {
            string csErrore = string.Empty;

            m_eCurrentProve = eActiveVersion.AnalistEn;
            return _isActiveAnalistEn();
        }
        /// <summary>
        /// Probes only the AnalistSubEn code, with the SUB registry path pair.
        /// </summary>
        public static bool CheckActivationSub()
        {
            string csErrore = string.Empty;

            m_eCurrentProve = eActiveVersion.AnalistSubEn;
            return _isActiveSubEn();
        }

        /// <summary>
        /// Always shows the dialog, because bIgnoreInitialCheck is true and no earlier probe can
        /// short-circuit it; demo is disallowed. With no detected edition it starts from AnalistEn
        /// (value 3), so successive failures step to AnalistSub, then AnalistSubEn, then wrap to
        /// AnalistCloud.
        /// </summary>
        public static bool ShowActivationForm()
        {
            string csCodProg = string.Empty;
            string csProg = string.Empty;
            string csRegFirstInstall = string.Empty;
            string csRegProgram = string.Empty;

            // The default is written into ActiveVersion itself, so afterwards IsAnalist returns
            // true even if nothing gets activated.
            if (!ActiveVersion.HasValue)
                ActiveVersion = eActiveVersion.AnalistEn;

            m_eCurrentProve = ActiveVersion.Value;
            switch (m_eCurrentProve)
            {
                case eActiveVersion.Analist:
                    csCodProg = COD_PROD_ANALIST;
                    csProg = PROGRAM_NAME;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistEn:
                    csCodProg = COD_PROD_ANALIST_EN;
                    csProg = PROGRAM_NAME;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistCloud:
                    csCodProg = COD_PROD_CLOUD;
                    csProg = PROGRAM_NAME_CLOUD;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                case eActiveVersion.AnalistCloudEn:
                    csCodProg = COD_PROD_CLOUD_EN;
                    csProg = PROGRAM_NAME_CLOUD;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                case eActiveVersion.AnalistSub:
                    csCodProg = COD_PROD_SUB;
                    csProg = PROGRAM_NAME_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                case eActiveVersion.AnalistSubEn:
                    csCodProg = COD_PROD_SUB_EN;
                    csProg = PROGRAM_NAME_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                default:
                    throw new Exception("Failed detect type of activation!");
            }

            return _onCheckActivation(csCodProg, csProg, csRegFirstInstall, csRegProgram, true, false);
        }
        #endregion

        #region Private methods

        #region Activation of a license
        /// <summary>
        /// Probes in a fixed order and stops at the first enabled code. When several editions are
        /// enabled, ActiveVersion takes the earliest one in this list; when none is, it stays
        /// unchanged and false is returned.
        /// </summary>
        private static bool _checkActiveVersion()
        {
            return _isActiveAnalist() || _isActiveAnalistEn() || _isActiveCloud() || _isActiveCloudEn() || _isActiveSub() || _isActiveSubEn();
        }

        /// <summary>
        /// Unless bIgnoreInitialCheck is set, returns true at once if any edition is already
        /// enabled. Otherwise it shows ActivationFrm modally and, after the dialog closes, returns
        /// the form's BValid.
        /// </summary>
        private static bool _onCheckActivation(string csCodeProd, string csProgramName, string csRegFirstInstall, string csRegProgram, bool bIgnoreInitialCheck = false, bool bAllowDemo = true)
        {
            try
            {
                if (!bIgnoreInitialCheck)
                {
                    if (_checkActiveVersion())
                        return true;
                }

                // bAllowDemo feeds two constructor arguments, and the last argument is false here,
                // whereas License2019Mngr passes true.
                ActivationFrm activationForm = new ActivationFrm(csCodeProd, csProgramName, csRegFirstInstall, csRegProgram, bAllowDemo, bAllowDemo, false);
                activationForm.TopMost = true;
                // Applies the settings for m_eCurrentProve with silent service results. The
                // handler calls the same method to switch the open form to another edition between
                // attempts.
                _setActivationParameters(activationForm, m_eCurrentProve, true);

                // The handler is attached before ShowDialog, because the attempts happen while the
                // modal dialog is open.
                activationForm.OnSoftwareActivationCompleted += new SoftwareActivationEventArgs.SoftwareActivationEventHandler(cActivationForm_OnSoftwareActivationCompleted);
                activationForm.ShowDialog();
                // Probing again updates ActiveVersion to whatever is now enabled. Its return value
                // is discarded, and the result comes from BValid.
                _checkActiveVersion();

                return activationForm.BValid;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Maps an edition to product code, display name and registry paths, writes them into the
        /// form including its visible label, and passes bSilentServiceResult through to
        /// SilentServiceResult. An undefined enum value throws.
        /// </summary>
        private static void _setActivationParameters(ActivationFrm cActivationForm, eActiveVersion eVersion, bool bSilentServiceResult)
        {
            string csCodProg = string.Empty;
            string csProg = string.Empty;
            string csRegFirstInstall = string.Empty;
            string csRegProgram = string.Empty;

            switch (eVersion)
            {
                case eActiveVersion.Analist:
                    csCodProg = COD_PROD_ANALIST;
                    csProg = PROGRAM_NAME;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistEn:
                    csCodProg = COD_PROD_ANALIST_EN;
                    csProg = PROGRAM_NAME;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistCloud:
                    csCodProg = COD_PROD_CLOUD;
                    csProg = PROGRAM_NAME_CLOUD;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                case eActiveVersion.AnalistCloudEn:
                    csCodProg = COD_PROD_CLOUD_EN;
                    csProg = PROGRAM_NAME_CLOUD;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                case eActiveVersion.AnalistSub:
                    csCodProg = COD_PROD_SUB;
                    csProg = PROGRAM_NAME_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                case eActiveVersion.AnalistSubEn:
                    csCodProg = COD_PROD_SUB_EN;
                    csProg = PROGRAM_NAME_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                default:
                    throw new Exception("Failed detect type of activation!");
            }

            cActivationForm.RegFirstInstall = csRegFirstInstall;
            cActivationForm.RegProgram = csRegProgram;
            cActivationForm.CodProd = csCodProg;
            cActivationForm.ProgramName = csProg;
            cActivationForm.SetLabelProgramName(csProg);
            cActivationForm.SilentServiceResult = bSilentServiceResult;
        }

        /// <summary>
        /// A successful attempt does nothing here. A failed attempt moves m_eCurrentProve to the
        /// next enum member and retries with it.
        /// </summary>
        private static void cActivationForm_OnSoftwareActivationCompleted(object sender, SoftwareActivationEventArgs e)
        {
            ActivationFrm activationForm = sender as ActivationFrm;

            if (!e.Success)
            {
                m_eCurrentProve += 1;
                var availableVersions = Enum.GetValues(typeof(eActiveVersion)).Length;
                // availableVersions is 6, so stepping onto 5 (AnalistSubEn) marks the last try and
                // turns silent results off. Stepping from 5 to 6 wraps to AnalistCloud, applies it
                // with silent off and sends no new request, which ends the chain.
                var isTrial = (int)m_eCurrentProve == availableVersions - 1;
                if ((int)m_eCurrentProve > availableVersions - 1)
                {
                    m_eCurrentProve = eActiveVersion.AnalistCloud;
                    _setActivationParameters(activationForm, m_eCurrentProve, false);
                }
                else
                {
                    _setActivationParameters(activationForm, m_eCurrentProve, !isTrial);
                    // Starts another request on the same open form, using the settings just
                    // applied.
                    activationForm.OnRequestActivation("1000");
                }
            }
        }

        #endregion

        #region Analist

        /// <summary>
        /// Builds a new service for every call, with false as the second constructor argument, as
        /// every 2018 probe does. The demo answer comes straight from IsDemo.
        /// </summary>
        private static bool _isDemo(string csCodProg, string csRegFistInstall, string csRegProgram)
        {
            PelvidorLicServiceSupp cLService = new PelvidorLicServiceSupp(csCodProg, false);

            return cLService.IsDemo(csRegProgram, csRegFistInstall);
        }

        /// <summary>
        /// Each probe builds its own service for one product code and records the edition only on
        /// success, so a failed probe never clears ActiveVersion.
        /// </summary>
        private static bool _isActiveAnalist()
        {
            PelvidorLicServiceSupp cLServiceAnalistIta = new PelvidorLicServiceSupp (COD_PROD_ANALIST, false);
            bool bRes = cLServiceAnalistIta.IsEnabled(FILE_REG_FIRST_INSTALL_ANALIST, FILE_REG_PROGRAM_ANALIST);
            if (bRes)
                ActiveVersion = eActiveVersion.Analist;
            return bRes;
        }

        private static bool _isActiveAnalistEn()
        {
            PelvidorLicServiceSupp cLServiceAnalistEng = new PelvidorLicServiceSupp(COD_PROD_ANALIST_EN, false);
            bool bRes = cLServiceAnalistEng.IsEnabled(FILE_REG_FIRST_INSTALL_ANALIST, FILE_REG_PROGRAM_ANALIST);
            if (bRes)
                ActiveVersion = eActiveVersion.AnalistEn;
            return bRes;
        }

        #endregion

        #region Cloud

        /// <summary>
        /// The cloud probes follow the same pattern with the cloud path pair.
        /// </summary>
        private static bool _isActiveCloud()
        {
            PelvidorLicServiceSupp cLServiceCloudIta = new PelvidorLicServiceSupp(COD_PROD_CLOUD, false);
            bool bRes = cLServiceCloudIta.IsEnabled(FILE_REG_FIRST_INSTALL_CLOUD, FILE_REG_PROGRAM_CLOUD);
            if (bRes)
                ActiveVersion = eActiveVersion.AnalistCloud;
            return bRes;
        }

        private static bool _isActiveCloudEn()
        {
            PelvidorLicServiceSupp cLServiceCloudEng = new PelvidorLicServiceSupp(COD_PROD_CLOUD_EN, false);
            bool bRes = cLServiceCloudEng.IsEnabled(FILE_REG_FIRST_INSTALL_CLOUD, FILE_REG_PROGRAM_CLOUD);
            if (bRes)
                ActiveVersion = eActiveVersion.AnalistCloudEn;
            return bRes;
        }

        #endregion

        #region Subscription 

        /// <summary>
        /// The subscription probes follow the same pattern with the SUB path pair.
        /// </summary>
        private static bool _isActiveSub()
        {
            PelvidorLicServiceSupp cLService = new PelvidorLicServiceSupp(COD_PROD_SUB, false);
            bool bRes = cLService.IsEnabled(FILE_REG_FIRST_INSTALL_SUB, FILE_REG_PROGRAM_SUB);
            if (bRes)
                ActiveVersion = eActiveVersion.AnalistSub;
            return bRes;
        }

        private static bool _isActiveSubEn()
        {
            PelvidorLicServiceSupp cLService = new PelvidorLicServiceSupp(COD_PROD_SUB_EN, false);
            bool bRes = cLService.IsEnabled(FILE_REG_FIRST_INSTALL_SUB, FILE_REG_PROGRAM_SUB);
            if (bRes)
                ActiveVersion = eActiveVersion.AnalistSubEn;
            return bRes;
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Follows the same pattern for four editions that share two product codes. Each subscription
    /// member reuses the code and registry paths of its base edition, and differs only in the
    /// display name and in the value recorded in ActiveVersion.
    /// </summary>
    public static class License2019Mngr
    {
        #region Type definition

        /// <summary>
        /// The completion handler in this class is empty, so the order of these members drives no
        /// retry sequence.
        /// </summary>
        public enum eActiveVersion
        {
            Analist,
            AnalistCloud,
            AnalistSub,
            AnalistCloudSub,
        }

        #endregion

        #region Costants definition

        /// <summary>
        /// The display names are the only thing that separates a subscription edition from its base
        /// when the form is configured.
        /// </summary>
        public const string ANALIST = "Analist 2019";
        public const string ANALIST_CLOUD = "Analist 2019 Cloud";
        public const string ANALIST_SUB = "Analist 2019 Subscription";
        public const string ANALIST_CLOUD_SUB = "Analist 2019 Cloud Subscription";

        //Cod Prod
        public const string COD_PROD_ANALIST = "2727";
        public const string COD_PROD_CLOUD = "2768";

        //Registro
        public const string FILE_REG_FIRST_INSTALL_ANALIST = @"SOFTWARE\Microsoft\Windows\AnalistOEMInch19\DataInst";
        /// <summary>
        /// The program path is also where the serial activation writes QSerial and QOut under HKCU.
        /// </summary>
        public const string FILE_REG_PROGRAM_ANALIST = @"Software\Analist Group\Norrimex019\CurrentVersion";
        public const string FILE_REG_FIRST_INSTALL_CLOUD = @"SOFTWARE\Microsoft\Windows\AnalistOEMCldInch19\DataInst";
        public const string FILE_REG_PROGRAM_CLOUD = @"Software\Analist Group\Norrimex019Cld\CurrentVersion";

        // servizio
        public const string LICENSE_SERVICE = "";

        #endregion

        #region Properties

        /// <summary>
        /// Unlike the 2018 manager, the CheckActivation methods assign this before probing, so
        /// after a failed check it still names the edition just tried. ShowActivationForm then uses
        /// that value to pick the edition to activate.
        /// </summary>
        public static eActiveVersion? ActiveVersion { get; private set; } = null;

        #endregion

        #region Static methods

        /// <summary>
        /// Matches exactly: AnalistSub does not count, and null gives false.
        /// </summary>
        public static bool IsAnalist()
        {
            if (!ActiveVersion.HasValue)
                return false;

            return ActiveVersion.Value == eActiveVersion.Analist;
        }

        public static bool IsAnalistCloud()
        {
            if (!ActiveVersion.HasValue)
                return false;

            return ActiveVersion.Value == eActiveVersion.AnalistCloud;
        }

        /// <summary>
        /// Starts as AnalistCloud, but both ShowActivationForm overloads overwrite it from
        /// ActiveVersion before the form is built.
        /// </summary>
        private static eActiveVersion m_eCurrentProve = eActiveVersion.AnalistCloud;

        /// <summary>
        /// Because AnalistSub uses the same code and paths, this method and CheckActivationSub
        /// probe the same license and differ only in the edition they record.
        /// </summary>
        public static bool CheckActivation()
        {
            string csErrore = string.Empty;

            m_eCurrentProve = eActiveVersion.Analist;
            ActiveVersion = eActiveVersion.Analist;
            return _isActiveAnalist();
        }
        public static bool CheckActivationSub()
        {
            string csErrore = string.Empty;

            m_eCurrentProve = eActiveVersion.AnalistSub;
            ActiveVersion = eActiveVersion.AnalistSub;
            return _isActiveAnalistSub();
        }
        /// <summary>
        /// CheckActivationCloud and CheckActivationCloudSub likewise probe the same cloud code and
        /// paths.
        /// </summary>
        public static bool CheckActivationCloud()
        {
            string csErrore = string.Empty;
            m_eCurrentProve = eActiveVersion.AnalistCloud;
            ActiveVersion = eActiveVersion.AnalistCloud;
            return _isActiveCloud();
        }
        public static bool CheckActivationCloudSub()
        {
            string csErrore = string.Empty;
            m_eCurrentProve = eActiveVersion.AnalistCloudSub;
            ActiveVersion = eActiveVersion.AnalistCloudSub;
            return _isActiveCloudSub();
        }

        private static bool _isActiveAnalist()
        {
            PelvidorLicServiceSupp cLServiceAnalist = new PelvidorLicServiceSupp(COD_PROD_ANALIST, false);
            bool bRes = cLServiceAnalist.IsEnabled(FILE_REG_FIRST_INSTALL_ANALIST, FILE_REG_PROGRAM_ANALIST);
            if (bRes)
                ActiveVersion = eActiveVersion.Analist;
            return bRes;
        }
        /// <summary>
        /// Performs the same check as _isActiveAnalist. On success each of them writes its own
        /// member, so the one called last decides ActiveVersion.
        /// </summary>
        private static bool _isActiveAnalistSub()
        {
            PelvidorLicServiceSupp cLServiceAnalist = new PelvidorLicServiceSupp(COD_PROD_ANALIST, false);
            bool bRes = cLServiceAnalist.IsEnabled(FILE_REG_FIRST_INSTALL_ANALIST, FILE_REG_PROGRAM_ANALIST);
            if (bRes)
                ActiveVersion = eActiveVersion.AnalistSub;
            return bRes;
        }

        private static bool _isActiveCloud()
        {
            PelvidorLicServiceSupp cLServiceCloudIta = new PelvidorLicServiceSupp(COD_PROD_CLOUD, false);
            bool bRes = cLServiceCloudIta.IsEnabled(FILE_REG_FIRST_INSTALL_CLOUD, FILE_REG_PROGRAM_CLOUD);
            if (bRes)
                ActiveVersion = eActiveVersion.AnalistCloud;
            return bRes;
        }
        private static bool _isActiveCloudSub()
        {
            PelvidorLicServiceSupp cLServiceCloudIta = new PelvidorLicServiceSupp(COD_PROD_CLOUD, false);
            bool bRes = cLServiceCloudIta.IsEnabled(FILE_REG_FIRST_INSTALL_CLOUD, FILE_REG_PROGRAM_CLOUD);
            if (bRes)
                ActiveVersion = eActiveVersion.AnalistCloudSub;
            return bRes;
        }

        /// <summary>
        /// Always shows the dialog, without a prior probe and with demo off, and defaults to
        /// Analist when no edition is set. The form gets the sentinel-key constructor flag and
        /// non-silent service results.
        /// </summary>
        public static bool ShowActivationForm()
        {
            string csCodProg = string.Empty;
            string csProg = string.Empty;
            string csRegFirstInstall = string.Empty;
            string csRegProgram = string.Empty;

            if (!ActiveVersion.HasValue)
                ActiveVersion = eActiveVersion.Analist;

            m_eCurrentProve = ActiveVersion.Value;
            switch (m_eCurrentProve)
            {
                case eActiveVersion.Analist:
                    csCodProg = COD_PROD_ANALIST;
                    csProg = ANALIST;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistSub:
                    csCodProg = COD_PROD_ANALIST;
                    csProg = ANALIST_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistCloud:
                    csCodProg = COD_PROD_CLOUD;
                    csProg = ANALIST_CLOUD;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                case eActiveVersion.AnalistCloudSub:
                    csCodProg = COD_PROD_CLOUD;
                    csProg = ANALIST_CLOUD_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                default:
                    throw new Exception("Failed detect type of activation!");
            }

            return _onCheckActivation(csCodProg, csProg, csRegFirstInstall, csRegProgram, true, false);
        }

        /// <summary>
        /// Uses the same edition mapping as the parameterless overload, but hands the serial to the
        /// _onCheckActivation overload that activates without displaying the form.
        /// </summary>
        public static bool ShowActivationForm(string csSerialCode)
        {
            string csCodProg = string.Empty;
            string csProg = string.Empty;
            string csRegFirstInstall = string.Empty;
            string csRegProgram = string.Empty;

            if (!ActiveVersion.HasValue)
                ActiveVersion = eActiveVersion.Analist;

            m_eCurrentProve = ActiveVersion.Value;
            switch (m_eCurrentProve)
            {
                case eActiveVersion.Analist:
                    csCodProg = COD_PROD_ANALIST;
                    csProg = ANALIST;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistSub:
                    csCodProg = COD_PROD_ANALIST;
                    csProg = ANALIST_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistCloud:
                    csCodProg = COD_PROD_CLOUD;
                    csProg = ANALIST_CLOUD;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                case eActiveVersion.AnalistCloudSub:
                    csCodProg = COD_PROD_CLOUD;
                    csProg = ANALIST_CLOUD_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                default:
                    throw new Exception("Failed detect type of activation!");
            }

            return _onCheckActivation(csCodProg, csProg, csRegFirstInstall, csRegProgram, csSerialCode, true, false);
        }

        #endregion

        #region Private methods

        #region Activation of a license
        /// <summary>
        /// Probes only the two base codes, Analist first. A positive result therefore sets
        /// ActiveVersion to Analist or AnalistCloud, replacing any subscription member chosen
        /// earlier.
        /// </summary>
        private static bool _checkActiveVersion()
        {
            return _isActiveAnalist() || _isActiveCloud();
        }

        /// <summary>
        /// Follows the 2018 flow, except that the form is built with the sentinel flag set and its
        /// parameters are applied with silent results off.
        /// </summary>
        private static bool _onCheckActivation(string csCodeProd, string csProgramName, string csRegFirstInstall, string csRegProgram, bool bIgnoreInitialCheck = false, bool bAllowDemo = true)
        {
            try
            {
                if (!bIgnoreInitialCheck)
                {
                    if (_checkActiveVersion())
                        return true;
                }

                // use sentinel key
                ActivationFrm activationForm = new ActivationFrm(csCodeProd, csProgramName, csRegFirstInstall, csRegProgram, bAllowDemo, bAllowDemo, true);//UsingSentinelKey
                activationForm.TopMost = true;
                _setActivationParameters(activationForm, m_eCurrentProve, false);

                activationForm.OnSoftwareActivationCompleted += new SoftwareActivationEventArgs.SoftwareActivationEventHandler(cActivationForm_OnSoftwareActivationCompleted);
                // ShowDialog blocks until the user closes the form. The empty completion handler
                // leaves the edition unchanged between attempts.
                activationForm.ShowDialog();
                _checkActiveVersion();

                return activationForm.BValid;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Activates from a serial without displaying the form; the form is built and configured
        /// only to supply CheckSentinelKey, Cmd and BValid. The serial is stored, a request code is
        /// calculated from it and sent, and on success the serial and the service output are
        /// written under the program key, with the final answer taken from the date and expiry
        /// checks.
        /// </summary>
        private static bool _onCheckActivation(string csCodeProd, string csProgramName, string csRegFirstInstall, string csRegProgram, string csSerialCode, bool bIgnoreInitialCheck = false, bool bAllowDemo = true)
        {
            try
            {
                if (!bIgnoreInitialCheck)
                {
                    if (_checkActiveVersion())
                        return true;
                }

                // use sentinel key
                ActivationFrm cActivationForm = new ActivationFrm(csCodeProd, csProgramName, csRegFirstInstall, csRegProgram, bAllowDemo, bAllowDemo, true);//UsingSentinelKey
                _setActivationParameters(cActivationForm, m_eCurrentProve, false);

                cActivationForm.OnSoftwareActivationCompleted += new SoftwareActivationEventArgs.SoftwareActivationEventHandler(cActivationForm_OnSoftwareActivationCompleted);
                PelvidorLicServiceSupp cLService = new PelvidorLicServiceSupp(csCodeProd, true);
                // Cmd depends on whether the form asks for the sentinel key and ExistKey returns
                // 0, and the chosen command goes into OnRequestCodeCalc below.
                if (cActivationForm.CheckSentinelKey && PelvidorSentinelKey.ExistKey() == 0)
                {
                    cActivationForm.Cmd = "8000";
                }
                else
                    cActivationForm.Cmd = "1000";

                RegistryKey cRegistrySerial = null;
                RegistryKey cRegistryKeyOut = null;
                // The serial is written to HKCU before the request is made, so it stays stored
                // even when activation fails.
                if (!ExistKeysRegistro("SOFTWARE\\Analist Group\\Serial\\CurrentVersion"))
                    cRegistrySerial = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Analist Group\\Serial\\CurrentVersion");
                else
                    cRegistrySerial = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Analist Group\\Serial\\CurrentVersion", true);

                cRegistrySerial.SetValue("QSerial", csSerialCode);

                string csErr = string.Empty;
                // GetManualRequestCodes makes this same LicCalcCode call for each of the two
                // product codes.
                string csCodeCalc = cLService.LicCalcCode(csSerialCode);

                // csErr is passed by ref; on success its content is stored as QOut rather than
                // reported as an error.
                if (cLService.OnRequestCodeCalc(csCodeCalc, csSerialCode, cActivationForm.Cmd, ref csErr))
                {
                    if (!ExistKeysRegistro(csRegProgram))
                        cRegistryKeyOut = Registry.CurrentUser.CreateSubKey(csRegProgram);
                    else
                        cRegistryKeyOut = Registry.CurrentUser.OpenSubKey(csRegProgram, true);

                    cRegistryKeyOut.SetValue("QSerial", csSerialCode);
                    cRegistryKeyOut.SetValue("QOut", csErr);

                    // A successful request still returns false when the install-date check fails
                    // or the license is reported expired.
                    if (!CheckDateActivation(csCodeProd, csRegFirstInstall, csRegProgram, true))
                        return false;

                    return true;
                }

                // On a rejected request ActiveVersion is refreshed by probing, and the result is
                // the form's BValid, even though this method never shows the form.
                _checkActiveVersion();

                return cActivationForm.BValid;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Returns one request code per product for the same serial, the Analist code first and the
        /// cloud code second, and always returns true.
        /// </summary>
        public static bool GetManualRequestCodes(string csSerialCode, out System.Collections.Generic.List<string> cCodeList)
        {
            cCodeList = new System.Collections.Generic.List<string>();

            PelvidorLicServiceSupp cLServiceAnalist = new PelvidorLicServiceSupp(COD_PROD_ANALIST, true);
            string csCodeCalc = cLServiceAnalist.LicCalcCode(csSerialCode);
            cCodeList.Add(csCodeCalc);
            PelvidorLicServiceSupp cLServiceCloud = new PelvidorLicServiceSupp(COD_PROD_CLOUD, true);
            csCodeCalc = cLServiceCloud.LicCalcCode(csSerialCode);
            cCodeList.Add(csCodeCalc);

            return true;
        }


        /// <summary>
        /// Returns true only when ChkDateInstall passes and IsLicScaduta reports false. Exceptions
        /// from the service propagate to the caller.
        /// </summary>
        public static bool CheckDateActivation(string csCodProd, string csRegFirstInstall, string csRegProgram, bool bCheckSentinelKey)
        {
            try
            {
                PelvidorLicServiceSupp cLService = new PelvidorLicServiceSupp(csCodProd, bCheckSentinelKey);
                if (!cLService.ChkDateInstall(csRegFirstInstall, csRegProgram))
                    return false;

                if (cLService.IsLicScaduta(csRegFirstInstall, csRegProgram))
                    return false;            // scaduta
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return true;
        }

        /// <summary>
        /// Opens the key under HKCU with write access to test whether it exists, then closes it. A
        /// missing key gives false, and exceptions raised while opening are rethrown.
        /// </summary>
        public static bool ExistKeysRegistro(string csKey)
        {
            try
            {
                RegistryKey cRegistryKey = null;

                cRegistryKey = Registry.CurrentUser.OpenSubKey(csKey, true);
                if (cRegistryKey == null)
                    return false;
                cRegistryKey.Close();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return true;
        }
        /// <summary>
        /// Does nothing, so unlike in the 2018 manager a failed attempt neither switches editions
        /// nor triggers a new request.
        /// </summary>
        private static void cActivationForm_OnSoftwareActivationCompleted(object sender, SoftwareActivationEventArgs e)
        {
        }

        /// <summary>
        /// Each subscription member takes its base edition's code and paths, with its own display
        /// name.
        /// </summary>
        private static void _setActivationParameters(ActivationFrm cActivationForm, eActiveVersion eVersion, bool bSilentServiceResult)
        {
            string csCodProg = string.Empty;
            string csProg = string.Empty;
            string csRegFirstInstall = string.Empty;
            string csRegProgram = string.Empty;

            switch (eVersion)
            {
                case eActiveVersion.Analist:
                    csCodProg = COD_PROD_ANALIST;
                    csProg = ANALIST;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistSub:
                    csCodProg = COD_PROD_ANALIST;
                    csProg = ANALIST_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_ANALIST;
                    csRegProgram = FILE_REG_PROGRAM_ANALIST;
                    break;
                case eActiveVersion.AnalistCloud:
                    csCodProg = COD_PROD_CLOUD;
                    csProg = ANALIST_CLOUD;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                case eActiveVersion.AnalistCloudSub:
                    csCodProg = COD_PROD_CLOUD;
                    csProg = ANALIST_CLOUD_SUB;
                    csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
                    csRegProgram = FILE_REG_PROGRAM_CLOUD;
                    break;
                default:
                    throw new Exception("Failed detect type of activation!");
            }

            cActivationForm.RegFirstInstall = csRegFirstInstall;
            cActivationForm.RegProgram = csRegProgram;
            cActivationForm.CodProd = csCodProg;
            cActivationForm.ProgramName = csProg;
            cActivationForm.SetLabelProgramName(csProg);
            cActivationForm.SilentServiceResult = bSilentServiceResult;
        }

        #endregion

        #endregion
        /// <summary>
        /// Logs in, reads the customer's serial, then tries the base edition and after that the
        /// cloud edition, each by a probe followed by a serial activation. Any success returns
        /// attivo. Any failure, including no internet, a bad login or an empty serial, is caught:
        /// csError gets its message and prova is returned; otherwise csError stays "Success".
        /// </summary>
        public static LicUtility.PelvaRia.StatuseStatus ActiveAnalist(string csEmail, string csPassword, out string csError)
        {
            csError = "Success";
            try
            {
                if (!Norrimex.Class.LicenseMngr.CheckInternetConnection())
                    throw new Exception("No Internet access");
                // Only the password is trimmed; the email is passed as given.
                LicUtility.PelvaRia.MPPerson mpPerson = LicUtility.MapService.GetClienteByLogin(csEmail, csPassword.Trim());
                if (mpPerson == null || mpPerson.Oid <= 0)
                    throw new Exception("Invalid Login!");
                string csSerialeLicenza = mpPerson.Serial;
                if (string.IsNullOrEmpty(csSerialeLicenza))
                    throw new Exception("Invalid serial!");

                LicUtility.PelvaRia.StatuseStatus eStatus;
                // CheckActivation sets ActiveVersion to Analist, so the first ShowActivationForm
                // targets the base code. If that fails, CheckActivationCloud switches
                // ActiveVersion to AnalistCloud, so the second ShowActivationForm targets the
                // cloud code.
                if (!SupportLibrary.License2019Mngr.CheckActivation())
                {
                    if (!SupportLibrary.License2019Mngr.ShowActivationForm(csSerialeLicenza.Trim()))
                    {
                        // non è stata attivata la licenza
                        if (SupportLibrary.License2019Mngr.CheckActivationCloud())
                        {
                            // attivata licenza cloud
                            eStatus = LicUtility.PelvaRia.StatuseStatus.attivo;
                        }
                        else
                        {
                            // If this last attempt fails, the exception thrown below is caught at
                            // the end of the method, which turns it into prova with its message in
                            // csError.
                            if (!SupportLibrary.License2019Mngr.ShowActivationForm(csSerialeLicenza.Trim()))
                            {
                                // non è stata attivata la licenza
                                throw new Exception("No license for you!");
                            }
                            else
                                eStatus = LicUtility.PelvaRia.StatuseStatus.attivo;
                        }
                    }
                    else
                        eStatus = LicUtility.PelvaRia.StatuseStatus.attivo;
                }
                else
                    eStatus = LicUtility.PelvaRia.StatuseStatus.attivo;

                return eStatus;
            }
            catch (Exception exc)
            {
                csError = exc.Message;
                return LicUtility.PelvaRia.StatuseStatus.prova;
            }
        }

    }
}
