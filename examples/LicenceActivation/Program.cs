// Does Norrimex's part for the licence layer, calling what Norrimex calls: License2020Mngr (its
// checks, the activation form, the login and activation of AnLoginAndActiveDlg, with that
// dialog's e-mail check), and, for the queries nothing in the repository calls, MapService,
// norneVel, ACTKeyMng and EutronModule directly. The services are the loopback stand-in.
using System;
using ActivationKeyCode;
using LicenceServices;
using LicUtility;
using LicUtility.PelvaRia;
using Norrimex.Class.Utility;
using SupportLibrary;

namespace LicenceActivation
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            // With no argument the "check" job runs. An unknown job prints usage and returns 2,
            // while a rejected or failed login returns 1.
            string csJob = args.Length > 0 ? args[0] : "check";
            switch (csJob)
            {
                case "check":
                    // The four checks run and print one after another, and the job returns 0
                    // whatever they report.
                    Console.WriteLine("CheckActivation: " + License2020Mngr.CheckActivation());
                    Console.WriteLine("CheckActivationSub: " + License2020Mngr.CheckActivationSub());
                    Console.WriteLine("CheckActivationCloud: " + License2020Mngr.CheckActivationCloud());
                    Console.WriteLine("CheckActivationCloudSub: " + License2020Mngr.CheckActivationCloudSub());
                    return 0;
                case "form":
                    Console.WriteLine("ShowActivationForm: " + License2020Mngr.ShowActivationForm());
                    return 0;
                case "login":
                    // A missing email or password is passed as an empty string, which Login
                    // rejects with a message instead of failing on the index.
                    return Login(args.Length > 1 ? args[1] : string.Empty, args.Length > 2 ? args[2] : string.Empty);
                case "queries":
                    return Queries();
                default:
                    Console.WriteLine("usage: LicenceActivation.exe check | form | login EMAIL PASSWORD | queries");
                    return 2;
            }
        }

        // AnLoginAndActiveDlg.m_btmLogin_Click: ValidateForm's messages, then ActiveMelbelix.
        private static int Login(string csEmail, string csPassword)
        {
            // The checks run in order: blank email, badly formed email, then a password that is
            // blank after trimming. Each returns 1 before any LicenceServer is created.
            csEmail = csEmail.Trim();
            if (string.IsNullOrEmpty(csEmail)) { Console.WriteLine("Insert email!"); return 1; }
            if (!Utilities.IsValidEmail(csEmail)) { Console.WriteLine("Insert a valid email!"); return 1; }
            if (string.IsNullOrEmpty(csPassword.Trim())) { Console.WriteLine("Insert Password!"); return 1; }
            // The LicenceServer exists only inside the using block, so it is disposed after
            // ActiveMelbelix even if the call throws.
            using (new LicenceServer())
            {
                string csError;
                // The password is trimmed here as in the check above, so the value tested and the
                // value sent are the same.
                StatuseStatus eStatus = License2020Mngr.ActiveMelbelix(csEmail, csPassword.Trim(), out csError);
                Console.WriteLine("ActiveMelbelix: " + (eStatus == StatuseStatus.Error ? "Error" : eStatus.ToString()) + " - " + csError);
                // Only StatuseStatus.Error gives exit code 1; any other status gives 0.
                return eStatus == StatuseStatus.Error ? 1 : 0;
            }
        }

        /// <summary>
        /// Prints the call's result, "null" for a null result, or the exception's message, so one
        /// failing query does not stop the ones after it.
        /// </summary>
        private static void Show(string csName, Func<object> cCall)
        {
            try { Console.WriteLine(csName + ": " + (cCall() ?? "null")); }
            catch (Exception ex) { Console.WriteLine(csName + ": " + ex.Message); }
        }

        private static int Queries()
        {
            using (new LicenceServer())
            {
                Show("MapService.GetProductByCodAttivazione", () => MapService.GetProductByCodAttivazione("4184"));
                Show("MapService.GetClienteBySeriale", () => MapService.GetClienteBySeriale("0000-0000"));
                Show("MapService.GetClienteById", () => MapService.GetClienteById(1));
                Show("MapService.GetMainConfig", () => MapService.GetMainConfig());
                norneVel cEvriLix = new norneVel();
                string csMess;
                LicUtility.evriLix.ProductsObj cProducts;
                // The out values cProducts, cCliente, csLink and csMess are filled by the calls
                // inside the lambdas, but only each call's return value is printed.
                Show("norneVel.GetProdotti", () => cEvriLix.GetProdotti(out cProducts, out csMess));
                LicUtility.evriLix.ClienteObj cCliente;
                Show("norneVel.GetClienteBySeriale", () => cEvriLix.GetClienteBySeriale("0000-0000", out cCliente, out csMess));
                string csLink;
                Show("norneVel.GetLinkDownload", () => cEvriLix.GetLinkDownload(1, DateTime.Today, out csLink, out csMess));
                // ACTKeyMng and EutronModule.CheckActivation get the same two License2020Mngr file
                // constants.
                Show("ACTKeyMng.IsEnabled", () => new ACTKeyMng(License2020Mngr.FILE_REG_PROGRAM_MELBELIX, License2020Mngr.FILE_REG_FIRST_INSTALL_MELBELIX).IsEnabled());
                Show("MasterActivationKeyCode.EutronModule.CheckActivation", () => MasterActivationKeyCode.EutronModule.CheckActivation(0, 1,
                    new MPProduct(), License2020Mngr.FILE_REG_PROGRAM_MELBELIX, License2020Mngr.FILE_REG_FIRST_INSTALL_MELBELIX));
                Show("ActivationkeyCode.EutronModule.ChechKey", () => ActivationkeyCode.EutronModule.ChechKey(0, 1));
                Show("PelvidorSentinelKey.IsHardwareKeyActive", () => PelvidorSentinelKey.IsHardwareKeyActive("0000-0000", "4184", "0"));
            }
            // Returns 0 whatever the queries returned or threw.
            return 0;
        }
    }
}
