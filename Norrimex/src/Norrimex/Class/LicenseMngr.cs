// Licence helpers of the Norrimex licence dialogs and of License2018Mngr/License2020Mngr, written
// from their callers: the connection test before a login, and the reset of the stored licence
// before a new one is requested.
using System;
using System.Net.Sockets;
using Microsoft.Win32;
using SupportLibrary;

namespace Norrimex.Class
{
    public static class LicenseMngr
    {
        /// <summary>
        /// True when the customer service (LicUtility.MapService.ServiceUrl) accepts a connection
        /// within three seconds.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            try
            {
                Uri cUri = new Uri(LicUtility.MapService.ServiceUrl);
                using (TcpClient cClient = new TcpClient())
                {
                    return cClient.ConnectAsync(cUri.Host, cUri.Port).Wait(3000) && cClient.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the stored licence (serial and activation code) of both editions, so that the
        /// login dialog can request a new one. The first-install keys stay.
        /// </summary>
        public static bool ResetLicense()
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(License2020Mngr.FILE_REG_PROGRAM_MELBELIX, false);
                Registry.CurrentUser.DeleteSubKeyTree(License2020Mngr.FILE_REG_PROGRAM_CLOUD, false);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
