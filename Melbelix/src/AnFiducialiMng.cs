/*
 * Wraps the AnTalteviaService lookups and turns any exception into a false result. Only the list
 * lookup shows the error message to the user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melbelix
{
    class AnFiducialiMng
    {

        public bool GetLatLongListByName(string csPFName , out List<PF> cPFList)
         {
            // Stays null if the service call throws before assigning it.
            cPFList = null;
            try
            {
                return AnTalteviaService.GetListOfPFByName(csPFName, out cPFList);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return false;
            }
        }

        public bool GetLatLongByName(string csPFName, out double dLatitude, out double dLongitude)
        {
            dLatitude = 0.0;
            dLongitude = 0.0;
            try
            {
                string csLat = "", csLong = "";
                bool bEsito = AnTalteviaService.GetLocationByName(csPFName, ref csLat, ref csLong);

                // These conversions run even when the lookup returned false. In that case they
                // read whatever strings the service left, which are empty if it set none.
                dLatitude = AnUtil.ConvertToDouble(csLat);
                dLongitude = AnUtil.ConvertToDouble(csLong);
                return bEsito;
            }
            catch
            {
                return false;
            }
        }

        public bool VerifyConnection()
        {
            try
            {
                string Lat = string.Empty;
                string Long = string.Empty;
                // Looks up a fixed three-part name. Any exception, such as a network failure,
                // gives false.
                return AnTalteviaService.GetLocationByName("PF01/0000/A220", ref Lat, ref Long);
            }
            catch
            {
                return false;
            }
        }
    }
}
