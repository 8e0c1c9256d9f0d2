using System;
using System.IO.Compression;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

namespace TalteVia
{
    class ItfUtil
    {
        /// <summary>
        /// Entries with an empty Name are directory entries and only create the folder; existing
        /// files are overwritten.
        /// </summary>
        public static void DecompressZip(string csSrcFile, string csDestFolder)
        {
            // estrae tutto sovrascrivendo senza chiedere (come Shell32 CopyHere con 0x14)
            using (ZipArchive cZip = ZipFile.OpenRead(csSrcFile))
            {
                foreach (ZipArchiveEntry cEntry in cZip.Entries)
                {
                    string csDest = Path.Combine(csDestFolder, cEntry.FullName);
                    if (cEntry.Name == "")
                    {
                        Directory.CreateDirectory(csDest);
                        continue;
                    }
                    // Creates the parent folder even when the archive has no entry for that
                    // directory.
                    Directory.CreateDirectory(Path.GetDirectoryName(csDest));
                    cEntry.ExtractToFile(csDest, true);
                }
            }

        }
        //----------------------------------------------------------------
        /// <summary>
        /// ultimo indirizzo aperto nel browser
        /// </summary>
        public static string LastUrl { get; private set; }

        /// <summary>
        /// apre l'indirizzo nel browser: "explorer" su Windows, xdg-open altrove; senza browser
        /// resta l'indirizzo costruito (LastUrl)
        /// </summary>
        public static void OpenUrl(string csUrl)
        {
            // Set before launching so it keeps the address even when no browser starts; launch
            // errors are swallowed.
            LastUrl = csUrl;
            ProcessStartInfo cProcInfo = new ProcessStartInfo();
            cProcInfo.UseShellExecute = false;
            cProcInfo.FileName = Environment.OSVersion.Platform == PlatformID.Win32NT ? "explorer" : "xdg-open";
            // Quoted so an address with spaces reaches the browser as one argument.
            cProcInfo.Arguments = "\"" + csUrl + "\"";
            try
            {
                Process.Start(cProcInfo);
            }
            catch (Exception)
            {
            }
        }

        public static bool Decomprimi(string Origine, string Destinazione)
        {

            if (File.Exists(Origine) == false)
            {
                MessageBox.Show("File da decomprimere inestisistente");
                return false;
            }

            FileStream sourceFile = null;      /// Stream read from ccompressed file
            FileStream destFile = null;        /// Stream used to write decompressed data

            GZipStream zip = null;       /// Stream containing gzip compressed data
            byte[] toGunzip = null;      /// Buffer to hold compressed data

            try
            {
                sourceFile = new FileStream(Origine, FileMode.Open);
                // leaveOpen is true, so sourceFile has to be closed on its own in finally.
                zip = new GZipStream(sourceFile, CompressionMode.Decompress, true);

                ///
                /// Read last four bytes of file to get uncompressed size
                /// 
                /// This will always work as long as the original file size
                /// was less than 2 ^ 32
                /// 
                toGunzip = new byte[4];

                // A gzip file ends with the uncompressed size modulo 2^32 as four little-endian
                // bytes; BitConverter reads them in machine byte order.
                int n = (int)sourceFile.Length - 4;
                sourceFile.Position = n;
                sourceFile.Read(toGunzip, 0, 4);
                // The position goes back to 0 before GZipStream starts reading.
                sourceFile.Position = 0;


                ///
                /// Read gzip compressed data a chunk at a time and decompress it
                ///      
                byte[] destData = new byte[BitConverter.ToInt32(toGunzip, 0) + 100];
                int totalRead = 0;
                int bytes;
                int totalBytes = 0;
                while (true)
                {
                    bytes = zip.Read(destData, totalRead, 100);

                    // Read returns 0 only at the end of the stream.
                    if (0 == bytes) break;

                    totalRead += bytes;
                    // totalRead and totalBytes always stay equal.
                    totalBytes += bytes;
                }

                destFile = new FileStream(Destinazione, FileMode.Create);
                destFile.Write(destData, 0, totalBytes);
                destFile.Flush();
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Errore " + Ex.Message, "Funzione Decomprimi", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            finally
            {
                if (null != sourceFile) sourceFile.Close();

                if (null != zip) zip.Close();

                if (null != destFile) destFile.Close();
            }

            return true;
        }

        //--------------Verifica se una stringa 
        public static bool IsNumeric(string csExpression, out double retNum)
        {
            //SCARTO i numeri inglesi:
            CultureInfo culture = new CultureInfo("en-US");
            var fInfo = culture.NumberFormat;
            csExpression = csExpression.Replace(',', '.');
            return Double.TryParse(Convert.ToString(csExpression),
                System.Globalization.NumberStyles.Any,
                culture, out retNum);
        }
        //--------------Verifica se una stringa 
        public static bool IsNumeric(string csExpression)
        {
            //SCARTO i numeri inglesi:
            var fInfo = new CultureInfo("en-US").NumberFormat;
            csExpression = csExpression.Replace(',', '.');
            double retNum = 0;
            return Double.TryParse(Convert.ToString(csExpression),
                System.Globalization.NumberStyles.Any,
                fInfo, out retNum);
        }
        //-----------------Converte una stringhe in double
        public static double ConvertToDouble(string csExpression)
        {
            var fInfo = new CultureInfo("en-US").NumberFormat;
            csExpression = csExpression.Replace(',', '.');
            double retNum = 0;
            Double.TryParse(Convert.ToString(csExpression),
                System.Globalization.NumberStyles.Any,
                fInfo, out retNum);
            return retNum;
        }
    }
}
