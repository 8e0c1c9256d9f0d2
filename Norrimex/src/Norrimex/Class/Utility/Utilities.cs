// E-mail check of the login dialog (AnLoginAndActiveDlg.ValidateForm).
using System;
using System.Net.Mail;

namespace Norrimex.Class.Utility
{
    public static class Utilities
    {
        /// <summary>
        /// True when csEmail is one plain address (local part, '@', domain) and nothing else.
        /// </summary>
        public static bool IsValidEmail(string csEmail)
        {
            if (string.IsNullOrEmpty(csEmail))
                return false;
            try
            {
                MailAddress cAddress = new MailAddress(csEmail);
                return cAddress.Address == csEmail && cAddress.Host.Contains(".");
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
