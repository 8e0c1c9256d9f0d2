/*
 * Keeps Program.PuntiNotiList as an XML-serialized List<GcPunto>. It reads the per-user file when
 * that exists and otherwise the copy next to the assembly, and it writes only to the per-user
 * file. Both methods report errors in a message box and return false, and a failed load leaves an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GeoCalc
{
    /// <summary>
    /// Keeps the known points (Cassini origins) of Program.PuntiNotiList in an XML file in the
    /// user's folder. Until the user saves a list, the one shipped beside GeoCalc.exe is read.
    /// </summary>
    public static class GcRepositoryMng
    {
        /// <summary>
        /// Lives under the roaming application-data folder; the file next to the assembly is only
        /// read, never written.
        /// </summary>
        public static string FilePuntiNoti = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "Melbelix Group", "GeoCalc", "PuntiNoti.xml");

        public static bool LoadPuntiNoti()
        {
            string csFile = FilePuntiNoti;
            if (!File.Exists(csFile))
                csFile = Path.Combine(Path.GetDirectoryName(typeof(GcRepositoryMng).Assembly.Location), "PuntiNoti.xml");
            // When neither file exists, the list becomes empty and the method returns false
            // without a message.
            if (!File.Exists(csFile))
            {
                Program.PuntiNotiList = new List<GcPunto>();
                return false;
            }
            try
            {
                using (StreamReader cReader = new StreamReader(csFile))
                    Program.PuntiNotiList = (List<GcPunto>)new XmlSerializer(typeof(List<GcPunto>)).Deserialize(cReader);
            }
            catch (Exception cEx)
            {
                MessageBox.Show("Attenzione errore nella lettura dei punti noti: " + cEx.Message);
                Program.PuntiNotiList = new List<GcPunto>();
                return false;
            }
            return true;
        }

        public static bool SavePuntiNoti()
        {
            try
            {
                // Creates the folders on the first save; when they already exist this does
                // nothing.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePuntiNoti));
                // The StreamWriter overwrites the whole file with the current list.
                using (StreamWriter cWriter = new StreamWriter(FilePuntiNoti))
                    new XmlSerializer(typeof(List<GcPunto>)).Serialize(cWriter, Program.PuntiNotiList);
            }
            catch (Exception cEx)
            {
                MessageBox.Show("Attenzione errore nel salvataggio dei punti noti: " + cEx.Message);
                return false;
            }
            return true;
        }
    }
}
