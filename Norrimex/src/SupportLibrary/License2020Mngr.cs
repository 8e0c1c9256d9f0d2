/*
 * Works out which product edition is licensed for the current Windows user and runs its
 * activation. The CheckActivation methods record the edition being tried in ActiveVersion and
 * m_eCurrentProve, then pass that edition's registry paths to PelvidorLicServiceSupp.
 * ShowActivationForm turns the recorded edition into a product code, a display name and two
 * registry paths. It hands them to _onCheckActivation, which either shows ActivationFrm or
 * activates directly from a serial. The login method at the end chains these steps after an online
 * login, and small helpers store an email and a serial under one shared current-user key.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;

using ActivationKeyCode;
using ActivationKeyCode.Event;
using LicUtility;
using LicUtility.PelvaRia;
using Norrimex.Class;

//============================================================================
namespace SupportLibrary {
  public static class License2020Mngr {
    //==========================================================================
    //  Main definitions
    //
    public const string ANLIC_KEY = "SOFTWARE\\Melbelix Group\\Serial\\CurrentVersion";
    public const string KEY_QMAIL = "QMail";

    public const string MELBELIX_INFRAPRO = "InfraPRO";
    public const string COD_PROD_MELBELIX_INFRAPRO = "3913";
    public const string FILE_REG_FIRST_INSTALL_MELBELIX_INFRAPRO = @"SOFTWARE\Microsoft\Windows\MelbelixInfrPROInch\DataInst";   // => CurrentUser
    public const string FILE_REG_PROGRAM_MELBELIX_INFRAPRO = @"Software\Melbelix Group\MelbelixInfrPRO\CurrentVersion";         // => CurrentUser


    //  Matterport
    public const string MTPRegFirstInstall = @"SOFTWARE\Microsoft\Windows\ANPJ1.23MTP\DataInst"; //  =>  HK_Cu
    public const string MTPRegKeyProgram = @"Software\Melbelix Group\MelbelixMatterport23\CurrentVersion"; //  =>  HK_Cu
    public const string MTPActivecode = "4349";

    //  Photo
    public const string PhotoRegFirstInstall = @"SOFTWARE\Microsoft\Windows\ANPJ1.23Photo\DataInst"; //  =>  HK_Cu
    public const string PhotoRegKeyProgram = @"Software\Melbelix Group\MelbelixPhoto23\CurrentVersion"; //  =>  HK_Cu
    public const string PhotoActivecode = "4183";

    //  Abacos
    public const string AbacosRegFirstInstaller = @"SOFTWARE\Microsoft\Windows\ANPJ1.23Abacos\DataInst";// =>(HK_CU)	
    public const string AbacosRegProgram = @"Software\Melbelix Group\MelbelixAbacos23\CurrentVersion";      // =>(HK_CU)	
    public const string AbacosAbacosActiveCode = "4181";

    //  Framer
    public const string FramerRegFirstInstaller = @"SOFTWARE\Microsoft\Windows\ANPJ1.23Framer\DataInst";// 		=>(HK_CU)	
    public const string FramerRegProgram = @"Software\Melbelix Group\MelbelixFramer23\CurrentVersion";      // 		=>(HK_CU)	
    public const string FramerFramerActiveCode = "4182";


    /// <summary>
    /// There are four editions but only two product codes and two registry path pairs. Each
    /// subscription edition reuses the code and paths of its non-subscription counterpart and
    /// differs only in its display name.
    /// </summary>
    public enum eActiveVersion { Melbelix, MelbelixCloud, MelbelixSub, MelbelixCloudSub }

    /// <summary>
    /// Stays null until a CheckActivation method or ShowActivationForm runs, and while it is null
    /// both edition queries below return false. After a successful check it names the edition that
    /// passed.
    /// </summary>
    public static eActiveVersion? ActiveVersion { get; private set; }

    /// <summary>
    /// Edition the activation dialog is set up for. Every CheckActivation method and both
    /// ShowActivationForm overloads write it, and _onCheckActivation reads it when it fills in the
    /// form.
    /// </summary>
    private static eActiveVersion m_eCurrentProve = eActiveVersion.MelbelixCloud;

    public const string MELBELIX = "Melbelix 2023";
    public const string MELBELIX_CLOUD = "Melbelix 2023 Cloud";
    public const string MELBELIX_SUB = "Melbelix 2023 Subscription";
    public const string MELBELIX_CLOUD_SUB = "Melbelix 2023 Cloud Subscription";
    public const string COD_PROD_MELBELIX = "4184";
    public const string COD_PROD_CLOUD = "4185";
    public const string FILE_REG_FIRST_INSTALL_MELBELIX = @"SOFTWARE\Microsoft\Windows\MelbelixOEMInch23\DataInst";   // => CurrentUser
    public const string FILE_REG_PROGRAM_MELBELIX = @"Software\Melbelix Group\Norrimex023\CurrentVersion";         // => CurrentUser

    public const string FILE_REG_FIRST_INSTALL_CLOUD = @"SOFTWARE\Microsoft\Windows\MelbelixOEMCldInch23\DataInst"; // => CurrentUser
    public const string FILE_REG_PROGRAM_CLOUD = @"Software\Melbelix Group\Norrimex023Cld\CurrentVersion";                // => CurrentUser

    //==========================================================================
    //
    public const string LICENSE_SERVICE = "";

    //==========================================================================
    //
    internal static void RegSaveEmail(string csEmail) {
      // Null or empty input writes nothing, so an email saved earlier stays in place.
      if (string.IsNullOrEmpty(csEmail)) return;

      RegistryKey cKey;
      // CreateSubKey runs only when the key is missing; otherwise the existing key is opened
      // writable so SetValue can write to it.
      if (!ExistKeysRegistro(ANLIC_KEY)) {
        cKey = Registry.CurrentUser.CreateSubKey(ANLIC_KEY);
      }
      else {
        cKey = Registry.CurrentUser.OpenSubKey(ANLIC_KEY, true);
      }
      cKey.SetValue(KEY_QMAIL, csEmail);
    }
    //==========================================================================
    //
    internal static string RegGetEmail() {
      try {
        if (!ExistKeysRegistro(ANLIC_KEY)) return string.Empty;
        RegistryKey cKey = Registry.CurrentUser.OpenSubKey(ANLIC_KEY, true);
        // If the key exists but has no QMail value, GetValue returns null and ToString throws. The
        // catch below turns that into an empty string, as it does for any other registry failure.
        string csEmail = cKey.GetValue(KEY_QMAIL).ToString();
        return csEmail;
      }
      catch (Exception) {
        return string.Empty;
      }
    }

    //==========================================================================
    //
    public static bool IsMelbelix() {
      // Returns false instead of throwing when no check has run yet.
      if (!ActiveVersion.HasValue) return false;
      return ActiveVersion.Value == eActiveVersion.Melbelix;
    }
    //==========================================================================
    //
    public static bool IsMelbelixCloud() {
      if (!ActiveVersion.HasValue) return false;
      return ActiveVersion.Value == eActiveVersion.MelbelixCloud;
    }

    //==========================================================================
    //
    public static bool CheckActivation() {
      // Both fields are set before the check. On failure ActiveVersion stays Melbelix, so a
      // following ShowActivationForm targets this edition.
      m_eCurrentProve = eActiveVersion.Melbelix;

      ActiveVersion = eActiveVersion.Melbelix;
      return _isActiveMelbelix();
    }
    //==========================================================================
    //
    public static bool CheckActivationSub() {
      // Uses the same product code and registry paths as CheckActivation; only the edition stored
      // in ActiveVersion differs.
      m_eCurrentProve = eActiveVersion.MelbelixSub;

      ActiveVersion = eActiveVersion.MelbelixSub;
      return _isActiveMelbelixSub();
    }
    //==========================================================================
    //
    public static bool CheckActivationCloud() {
      m_eCurrentProve = eActiveVersion.MelbelixCloud;

      ActiveVersion = eActiveVersion.MelbelixCloud;
      return _isActiveCloud();
    }
    //==========================================================================
    //
    public static bool CheckActivationCloudSub() {
      m_eCurrentProve = eActiveVersion.MelbelixCloudSub;

      ActiveVersion = eActiveVersion.MelbelixCloudSub;
      return _isActiveCloudSub();
    }

    //==========================================================================
    //
    private static bool _isActiveMelbelix() {
      // The service object is built with its second argument false, which is the slot
      // CheckDateActivation fills with bCheckSentinelKey, and it receives the edition's
      // first-install and program paths. ActiveVersion is overwritten only on success, so on
      // failure it keeps the value the caller set.
      PelvidorLicServiceSupp cLic = new PelvidorLicServiceSupp(COD_PROD_MELBELIX, false);
      bool bRet = cLic.IsEnabled(FILE_REG_FIRST_INSTALL_MELBELIX, FILE_REG_PROGRAM_MELBELIX);
      if (bRet) ActiveVersion = eActiveVersion.Melbelix;
      return bRet;
    }
    //==========================================================================
    //
    private static bool _isActiveMelbelixSub() {
      // Same code and paths as the standard check above; on success ActiveVersion becomes the
      // subscription edition instead.
      PelvidorLicServiceSupp cLic = new PelvidorLicServiceSupp(COD_PROD_MELBELIX, false);
      bool bRet = cLic.IsEnabled(FILE_REG_FIRST_INSTALL_MELBELIX, FILE_REG_PROGRAM_MELBELIX);
      if (bRet) ActiveVersion = eActiveVersion.MelbelixSub;
      return bRet;
    }
    //==========================================================================
    //
    private static bool _isActiveCloud() {
      PelvidorLicServiceSupp cLic = new PelvidorLicServiceSupp(COD_PROD_CLOUD, false);
      bool bRet = cLic.IsEnabled(FILE_REG_FIRST_INSTALL_CLOUD, FILE_REG_PROGRAM_CLOUD);
      if (bRet) ActiveVersion = eActiveVersion.MelbelixCloud;
      return bRet;
    }
    //==========================================================================
    //
    private static bool _isActiveCloudSub() {
      // Cloud counterpart of the subscription check: it uses the cloud code and paths and sets the
      // cloud subscription edition on success.
      PelvidorLicServiceSupp cLic = new PelvidorLicServiceSupp(COD_PROD_CLOUD, false);
      bool bRet = cLic.IsEnabled(FILE_REG_FIRST_INSTALL_CLOUD, FILE_REG_PROGRAM_CLOUD);
      if (bRet) ActiveVersion = eActiveVersion.MelbelixCloudSub;
      return bRet;
    }

    //==========================================================================
    //
    public static bool ShowActivationForm() {
      string csCodeProd = string.Empty;
      string csProgramName = string.Empty;
      string csRegFirstInstall = string.Empty;
      string csRegProgram = string.Empty;

      // With no earlier check, the dialog targets the standard edition. This also leaves
      // ActiveVersion non-null for the edition queries that follow.
      if(!ActiveVersion.HasValue) ActiveVersion = eActiveVersion.Melbelix;

      m_eCurrentProve = ActiveVersion.Value;
      // Maps the edition to its product code, display name and registry paths. For example, the
      // cloud subscription edition gets the cloud code and cloud paths with the cloud subscription
      // name.
      switch(m_eCurrentProve) {
        case eActiveVersion.Melbelix:
          csCodeProd = COD_PROD_MELBELIX;
          csProgramName = MELBELIX;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_MELBELIX;
          csRegProgram = FILE_REG_PROGRAM_MELBELIX;
          break;

        case eActiveVersion.MelbelixSub:
          csCodeProd = COD_PROD_MELBELIX;
          csProgramName = MELBELIX_SUB;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_MELBELIX;
          csRegProgram = FILE_REG_PROGRAM_MELBELIX;
          break;

        case eActiveVersion.MelbelixCloud:
          csCodeProd = COD_PROD_CLOUD;
          csProgramName = MELBELIX_CLOUD;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
          csRegProgram = FILE_REG_PROGRAM_CLOUD;
          break;

        case eActiveVersion.MelbelixCloudSub:
          csCodeProd = COD_PROD_CLOUD;
          csProgramName = MELBELIX_CLOUD_SUB;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
          csRegProgram = FILE_REG_PROGRAM_CLOUD;
          break;

        default:
          throw new InvalidOperationException();
      }
      // bIgnoreInitialCheck is true, so the dialog is shown even when a license is already valid.
      // bAllowDemo is false and goes to two constructor arguments of ActivationFrm.
      return _onCheckActivation(csCodeProd, csProgramName, csRegFirstInstall, csRegProgram, true, false);
    }
    //==========================================================================
    //
    public static bool ShowActivationForm(string csSerialCode) {
      // Same mapping as the parameterless overload; the only difference is that the serial is
      // passed on so activation can run without showing the dialog.
      string csCodeProd = string.Empty;
      string csProgramName = string.Empty;
      string csRegFirstInstall = string.Empty;
      string csRegProgram = string.Empty;

      if(!ActiveVersion.HasValue) ActiveVersion = eActiveVersion.Melbelix;

      m_eCurrentProve = ActiveVersion.Value;
      switch(m_eCurrentProve) {
        case eActiveVersion.Melbelix:
          csCodeProd = COD_PROD_MELBELIX;
          csProgramName = MELBELIX;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_MELBELIX;
          csRegProgram = FILE_REG_PROGRAM_MELBELIX;
          break;

        case eActiveVersion.MelbelixSub:
          csCodeProd = COD_PROD_MELBELIX;
          csProgramName = MELBELIX_SUB;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_MELBELIX;
          csRegProgram = FILE_REG_PROGRAM_MELBELIX;
          break;

        case eActiveVersion.MelbelixCloud:
          csCodeProd = COD_PROD_CLOUD;
          csProgramName = MELBELIX_CLOUD;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
          csRegProgram = FILE_REG_PROGRAM_CLOUD;
          break;

        case eActiveVersion.MelbelixCloudSub:
          csCodeProd = COD_PROD_CLOUD;
          csProgramName = MELBELIX_CLOUD_SUB;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
          csRegProgram = FILE_REG_PROGRAM_CLOUD;
          break;

        default:
          throw new InvalidOperationException();
      }
      return _onCheckActivation(csCodeProd, csProgramName, csRegFirstInstall, csRegProgram, csSerialCode, true, false);
    }

    //==========================================================================
    //
    private static bool _onCheckActivation(string csCodeProd,
                           string csProgramName,
                           string csRegFirstInstall,
                           string csRegProgram,
                           bool bIgnoreInitialCheck = false,
                           bool bAllowDemo = true) {
      try {
        // When the initial check is not skipped and either the standard or the cloud edition is
        // already licensed, no form is created and the method returns true.
        if (!bIgnoreInitialCheck && _checkActiveVersion()) {
          return true;
        }

        ActivationFrm cActivationForm = new ActivationFrm(
                                         csCodeProd,
                                         csProgramName,
                                         csRegFirstInstall,
                                         csRegProgram,
                                         bAllowDemo,
                                         bAllowDemo,
                                         true) { TopMost = true };
        // Applies the edition mapping again, from m_eCurrentProve, to the form's properties and
        // label, and sets SilentServiceResult to false.
        _setActivationParameters(cActivationForm, m_eCurrentProve, false);
        cActivationForm.OnSoftwareActivationCompleted += cActivationForm_OnSoftwareActivationCompleted;
        cActivationForm.ShowDialog();

        // Tries the standard edition first, then cloud. ActiveVersion can change to Melbelix or
        // MelbelixCloud, never to a subscription edition.
        _checkActiveVersion();
        // The result comes from the form's BValid, not from the re-check above; the re-check only
        // updates ActiveVersion.
        return cActivationForm.BValid;
      }
      catch (Exception ex) {
        throw ex;
      }
    }
    //==========================================================================
    //
    private static bool _onCheckActivation(string csCodeProd,
                             string csProgramName,
                             string csRegFirstInstall,
                             string csRegProgram,
                             string csSerialCode,
                             bool bIgnoreInitialCheck = false,
                             bool bAllowDemo = true) {
      try {
        if(!bIgnoreInitialCheck && _checkActiveVersion()) {
              return true;
           }

        ActivationFrm cActivationForm;
        // In this overload the form is set up but ShowDialog is never called. It supplies
        // CheckSentinelKey and Cmd for the request below and BValid for the fallback result.
        cActivationForm = new ActivationFrm(csCodeProd,
                                            csProgramName,
                                            csRegFirstInstall, csRegProgram,
                                            bAllowDemo,
                                            bAllowDemo,
                                            true);

        _setActivationParameters(cActivationForm, m_eCurrentProve, false);
        cActivationForm.OnSoftwareActivationCompleted += cActivationForm_OnSoftwareActivationCompleted;

        // Unlike the license checks, this service object is created with its second argument true.
        PelvidorLicServiceSupp cLic = new PelvidorLicServiceSupp(csCodeProd, true);
        // Cmd gets one of two fixed command codes: the first when the form asks for a sentinel-key
        // check and PelvidorSentinelKey.ExistKey() returns 0, the second in every other case.
        if(cActivationForm.CheckSentinelKey && PelvidorSentinelKey.ExistKey() == 0) {
           cActivationForm.Cmd = "8000";
              }
        else {
           cActivationForm.Cmd = "1000";
              }

        RegistryKey cKKey;
        RegistryKey cKProd;

        if(!ExistKeysRegistro(ANLIC_KEY)) {
           cKKey = Registry.CurrentUser.CreateSubKey(ANLIC_KEY);
           }
        else {
           cKKey = Registry.CurrentUser.OpenSubKey(ANLIC_KEY, true);
           }
        // The serial is saved under the shared key before any calculation, so it stays there even
        // if activation below fails.
        cKKey.SetValue("QSerial", csSerialCode);

        string csOutCode = "";
        // The service object derives the request code from the serial. When OnRequestCodeCalc
        // returns true, it has filled csOutCode through its ref argument.
        string csRequestCode = cLic.LicCalcCode(csSerialCode);
        if(cLic.OnRequestCodeCalc(csRequestCode, csSerialCode, cActivationForm.Cmd, ref csOutCode)) {
           // On success the serial and the returned code are written as QSerial and QOut under the
           // edition's program key, which is created if needed.
           if(!ExistKeysRegistro(csRegProgram)) {
              cKProd = Registry.CurrentUser.CreateSubKey(csRegProgram);
              }
           else {
              cKProd = Registry.CurrentUser.OpenSubKey(csRegProgram, true);
              }

           cKProd.SetValue("QSerial", csSerialCode);
           cKProd.SetValue("QOut", csOutCode);

           // Even after those values are written, the method returns false when
           // CheckDateActivation rejects the edition's paths with the sentinel-key flag on.
           if(!CheckDateActivation(csCodeProd, csRegFirstInstall, csRegProgram, true)) {
              return false;
                 }

           return true;
           }

        // Reached only when OnRequestCodeCalc returns false. ActiveVersion is refreshed as in the
        // dialog overload, and the BValid of the form that was never displayed is returned.
        _checkActiveVersion();
        return cActivationForm.BValid;
        }
      catch(Exception ex) {
        throw ex;
        }
    }
    //==========================================================================
    //
    public static bool GetManualRequestCodes(string csSerialCode, out List<string> cCodeList) {
      // Produces exactly two request codes for the same serial, standard product code first and
      // cloud second, and always returns true. Nothing is written to the registry.
      cCodeList = new List<string>();

      PelvidorLicServiceSupp cLic = new PelvidorLicServiceSupp(COD_PROD_MELBELIX, true);
      string csCode = cLic.LicCalcCode(csSerialCode);
      cCodeList.Add(csCode);

      cLic = new PelvidorLicServiceSupp(COD_PROD_CLOUD, true);
      csCode = cLic.LicCalcCode(csSerialCode);
      cCodeList.Add(csCode);

      return true;
    }
    //=========================================================================
    //
    public static bool CheckDateActivation(string csCodProd,
                               string csRegFirstInstall,
                               string csRegProgram,
                               bool bCheckSentinelKey) {
      try {
        PelvidorLicServiceSupp cLic = new PelvidorLicServiceSupp(csCodProd, bCheckSentinelKey);
        // Both checks use the same pair of registry paths. The method returns true only if
        // ChkDateInstall passes and IsLicScaduta reports false, and exceptions from either call
        // reach the caller.
        if (!cLic.ChkDateInstall(csRegFirstInstall,csRegProgram)) {
              return false;
           }

        if (cLic.IsLicScaduta(csRegFirstInstall,csRegProgram)) {
              return false;
           }
        }
      catch (Exception ex) {
        throw ex;
      }
      return true;
    }

    //==========================================================================
    //
    public static bool ExistKeysRegistro(string csKey) {
      try {
        RegistryKey cKKKey = null;
        // The key is opened with write access, so a key that exists but cannot be opened for
        // writing throws here instead of returning false. The handle is closed at once, and
        // callers open the key again themselves.
        cKKKey = Registry.CurrentUser.OpenSubKey(csKey, true);
        if (cKKKey == null) return false;
        cKKKey.Close();
      }
      catch (Exception ex) {
        throw ex;
      }
      return true;
    }
    //==========================================================================
    //
    static void cActivationForm_OnSoftwareActivationCompleted(object sender, SoftwareActivationEventArgs e) 
    {
      bool bRet = e.Success;
    }
    //==========================================================================
    //
    static void _setActivationParameters(ActivationFrm cActivationForm, eActiveVersion eVersion, bool bSilentServiceResult) {
      string csCodeProd = string.Empty;
      string csTitle = string.Empty;
      string csRegFirstInstall = string.Empty;
      string csRegProgram = string.Empty;

      // Same edition mapping as ShowActivationForm, but an unknown value throws
      // ArgumentOutOfRangeException rather than InvalidOperationException.
      switch (eVersion) {
        case eActiveVersion.Melbelix:
          csCodeProd = COD_PROD_MELBELIX;
          csTitle = MELBELIX;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_MELBELIX;
          csRegProgram = FILE_REG_PROGRAM_MELBELIX;
          break;

        case eActiveVersion.MelbelixSub:
          csCodeProd = COD_PROD_MELBELIX;
          csTitle = MELBELIX_SUB;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_MELBELIX;
          csRegProgram = FILE_REG_PROGRAM_MELBELIX;
          break;

        case eActiveVersion.MelbelixCloud:
          csCodeProd = COD_PROD_CLOUD;
          csTitle = MELBELIX_CLOUD;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
          csRegProgram = FILE_REG_PROGRAM_CLOUD;
          break;

        case eActiveVersion.MelbelixCloudSub:
          csCodeProd = COD_PROD_CLOUD;
          csTitle = MELBELIX_CLOUD_SUB;
          csRegFirstInstall = FILE_REG_FIRST_INSTALL_CLOUD;
          csRegProgram = FILE_REG_PROGRAM_CLOUD;
          break;

        default:
          throw new ArgumentOutOfRangeException("eVersion");
      }

      cActivationForm.RegFirstInstall = csRegFirstInstall;
      cActivationForm.RegProgram = csRegProgram;
      cActivationForm.CodProd = csCodeProd;
      cActivationForm.ProgramName = csTitle;
      cActivationForm.SetLabelProgramName(csTitle);
      cActivationForm.SilentServiceResult = bSilentServiceResult;
    }
    //==========================================================================
    //
    private static bool _checkActiveVersion() {
      // Short-circuits, so the cloud check runs only when the standard check fails. Each
      // successful check overwrites ActiveVersion with its own non-subscription edition, so a
      // subscription edition is never selected here.
      return _isActiveMelbelix() || _isActiveCloud();
    }
    /// <summary>
    /// Returns OK or Error. On Error, csError holds the message of the exception that stopped the
    /// flow; on OK it stays "Success".
    /// </summary>
    public static StatuseStatus ActiveMelbelix(string csEmail, string csPassword, out string csError) {
      csError = "Success";
      try {
        // Every failure inside the try, including a null password reaching Trim, is caught below,
        // so the caller gets a status instead of an exception.
        if (!LicenseMngr.CheckInternetConnection()) {
          throw new Exception("No Internet access");
        }
        // The password is trimmed before login but the email is passed unchanged. A null result or
        // an Oid of zero or less counts as a failed login.
        var cPerson = MapService.GetClienteByLogin(csEmail, csPassword.Trim());
        if (cPerson == null || cPerson.Oid <= 0) {
          throw new Exception("Invalid Login!");
        }

        // The serial that comes back with the login is trimmed and used for both activation
        // attempts below.
        var strSerial = cPerson.Serial;
        if (string.IsNullOrEmpty(strSerial)) {
          throw new Exception("Invalid serial!");
        }
        // Order of attempts: standard check, standard activation with the serial, cloud check,
        // then activation again. By then CheckActivationCloud has set ActiveVersion to
        // MelbelixCloud, so the second attempt targets the cloud edition.
        if (!CheckActivation()) {
          if (!ShowActivationForm(strSerial.Trim())) {
            if (!CheckActivationCloud()) {
              if (!ShowActivationForm(strSerial.Trim()))
                throw new Exception("No license for you!");
            }
            else {
              return StatuseStatus.OK;
            }
          }
          else {
            return StatuseStatus.OK;
          }
        }
        else {
          return StatuseStatus.OK;
        }
      }
      catch (Exception ex) {
        // The exception message becomes csError; for example, a login that returns no serial
        // yields "Invalid serial!".
        csError = ex.Message;
        return StatuseStatus.Error;
      }
      return StatuseStatus.OK;
    }
  }
}
//============================================================================
