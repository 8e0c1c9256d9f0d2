/*
 * Starts the main form either as the application or as a modal dialog from a host. When a folder
 * is supplied, the static IsAnalist and AnalistFolder are set and any coordinate.dat in that
 * folder is deleted before the form opens. InitializeLanguage fixes the thread culture that number
 * parsing and formatting elsewhere depend on.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace GeoCalc
{
    public class Program
    {
        public static GcMainFrm MainFrm = null;

        public static string AnalistFolder = @"c:\norrimex002";
        public static bool IsAnalist = false;

        private static List<GcPunto> m_cPuntiNotiList = new List<GcPunto>();

        [STAThread]
        static void Main(string[] Args)
        {
            // Any first command-line argument switches on this mode and becomes the folder.
            if (Args.Length >= 1)
            {
                IsAnalist = true;
                AnalistFolder = Args[0];

                //Rimuovo il file coordinate.dat
                string csTempFile = AnalistFolder + @"\coordinate.dat";
                if (System.IO.File.Exists(csTempFile))
                {
                    System.IO.File.Delete(csTempFile);
                }
            }

            Application.EnableVisualStyles();
            MainFrm = new GcMainFrm();
            Application.Run(MainFrm);
        }

        public static void StartGeoCalc(IWin32Window cOwner, string csAnalistFolder)
        {
            IsAnalist = true;
            AnalistFolder = csAnalistFolder;

            //Rimuovo il file coordinate.dat
            string csTempFile = AnalistFolder + @"\coordinate.dat";
            if (System.IO.File.Exists(csTempFile))
            {
                System.IO.File.Delete(csTempFile);
            }
            MainFrm = new GcMainFrm();
            MainFrm.SetAnalistState();
            MainFrm.ShowDialog(cOwner);
        }

        /// <summary>
        /// This overload leaves IsAnalist and AnalistFolder with whatever values they already held.
        /// </summary>
        public static void StartGeoCalc(IWin32Window cOwner, List<GcPunto> cPoints,GcConversionType cConvType)
        {
            MainFrm = new GcMainFrm();
            MainFrm.SetAnalistState2(cPoints,cConvType);
            MainFrm.ShowDialog(cOwner);
        }
        public static List<GcPunto> PuntiNotiList
        {
            get { return m_cPuntiNotiList; }
            set { m_cPuntiNotiList = value; }
        }
        public static void InitializeLanguage()
        {
            string Lingua = "it-IT";

            System.Globalization.CultureInfo c = new System.Globalization.CultureInfo(Lingua, false);

            // Numbers use "." as the decimal separator and have no grouping, so 1234567.5
            // formatted as "N2" gives "1234567.50", and "45.5" parses with double.TryParse.
            c.NumberFormat.NumberDecimalSeparator = ".";     // separatore decimale
            c.NumberFormat.NumberGroupSeparator = "";        // separatore gruppo
            // Applies only to "N" with no precision; explicit formats such as "N0" and "N2" are
            // unaffected.
            c.NumberFormat.NumberDecimalDigits = 6;


            System.Threading.Thread.CurrentThread.CurrentCulture = c; //usa la nuova cultura
            System.Threading.Thread.CurrentThread.CurrentUICulture = c; //usa la nuova cultura
        }
    }
}
