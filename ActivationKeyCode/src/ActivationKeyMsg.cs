// Texts of the activation dialog and of the licence-service replies, read from the Lang
// resources (Lang.resx) where Lang holds one; the rest are kept here.
using ActivationKeyCode.Lang;

namespace ActivationKeyCode
{
    /// <summary>
    /// Each getter returns either a Lang resource string, looked up on each call, or a fixed
    /// English text; the fixed texts stay the same whatever language Lang provides.
    /// </summary>
    public static class ActivationKeyMsg
    {
        public static string GetLabelCodeInfoTextUser() { return Lang.Lang.LBL_REQUEST_CODE; }
        public static string GetMessageTextUser() { return Lang.Lang.LBL_HEADER; }
        public static string GetSearchIndirizzoPrezzi() { return Lang.Lang.LBL_INTERNET_ACTIVATION; }
        public static string GetSerialNumberTextUser() { return Lang.Lang.LBL_SERIAL; }
        public static string GetLabelCodeCalcTextUser() { return Lang.Lang.LBL_ACTIVATION_CODE; }
        /// <summary>
        /// Shares LBL_INSERT_SERIAL with GetMessageInknownSerial, so changing that resource changes
        /// both the label and the message.
        /// </summary>
        public static string GetLabelInfoSki() { return Lang.Lang.LBL_INSERT_SERIAL; }
        public static string GetInformazioniContattareTextUser() { return "Contact information"; }
        public static string GetButtonInverseStateTextUser() { return Lang.Lang.LBL_TRANSFER_LICENSE; }
        public static string GetButtonCalcKeyTextUser() { return Lang.Lang.LBL_MANUAL_ACTIVATION; }
        public static string GetButtonUnlockTextUser() { return Lang.Lang.LBL_ACTIVATE; }
        public static string GetButtonExitTextUser() { return Lang.Lang.LBL_EXIT; }
        public static string GetRecoverTextUser() { return Lang.Lang.LBL_ACT_DEMO; }
        public static string GetMessageInknownSerial() { return Lang.Lang.LBL_INSERT_SERIAL; }
        /// <summary>
        /// Ends with a space, so text appended to it stays separated; without that space it is the
        /// same LBL_INVALID_CODE text that Typology12 returns.
        /// </summary>
        public static string GetMessageInvalidCode() { return Lang.Lang.LBL_INVALID_CODE + " "; }
        /// <summary>
        /// The expiry message is fixed English text, while the success and transfer messages next
        /// to it come from Lang.
        /// </summary>
        public static string GetMessageExpireDate1() { return "The licence has expired or the system date is not valid."; }
        public static string GetMessageUnlockingOk() { return Lang.Lang.LBL_SUCCESS_ACTIVE; }
        public static string GetMessageResetOk() { return Lang.Lang.LBL_TRANSFER_OK; }
        public static string GetLabelLicenseUnlimited() { return "Unlimited licence"; }
        public static string GetLabelLicenseTemporary() { return "Licence expires on"; }
    }

    /// <summary>
    /// Messages of the licence checks. TypologyN is the text of the licence service's status N
    /// (LicUtility.LicSupport.STATUS "Status-N").
    /// </summary>
    public static class LicMessages
    {
        /// <summary>
        /// InvalidCode and Typology10 return the same resource, LBL_INVALID_LIC_CODE, and Typology0
        /// returns LBL_SUCCESS_ACTIVE, the same text as ActivationKeyMsg.GetMessageUnlockingOk.
        /// </summary>
        public static string InvalidCode() { return Lang.Lang.LBL_INVALID_LIC_CODE; }
        /// <summary>
        /// Fixed English text, not taken from Lang; it ends with a colon and a space so a message
        /// can follow it directly.
        /// </summary>
        public static string ErrorPrefix() { return "Error: "; }
        public static string Typology0() { return Lang.Lang.LBL_SUCCESS_ACTIVE; }
        public static string Typology1() { return Lang.Lang.LBL_INCORRECT_SERIAL; }
        public static string Typology2() { return Lang.Lang.LBL_ACTIVATION_NOT_FOUND; }
        public static string Typology3() { return Lang.Lang.LBL_INCORRECT_PARAM; }
        public static string Typology4() { return Lang.Lang.LBL_NO_TRANSFER; }
        public static string Typology5() { return Lang.Lang.LBL_ERROR_CALC_LICENSE; }
        public static string Typology6() { return Lang.Lang.LBL_ERROR_SAVE_LICENSE; }
        public static string Typology7() { return Lang.Lang.LBL_ERROR_SAVE_FIELDS; }
        public static string Typology8() { return Lang.Lang.LBL_ALREADY_ACTIVATED; }
        public static string Typology9() { return Lang.Lang.LBL_ACTIVATION_IMPOSSIBLE; }
        public static string Typology10() { return Lang.Lang.LBL_INVALID_LIC_CODE; }
        public static string Typology11() { return Lang.Lang.LBL_IMPOSSIBLE_DEATIVATE; }
        public static string Typology12() { return Lang.Lang.LBL_INVALID_CODE; }
    }
}
