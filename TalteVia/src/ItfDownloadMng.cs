/*
 * Downloads files over HTTP, reports failures to the user with message boxes and returns false
 * instead of throwing. DownloadZipFile fetches an archive through DownloadFile into taf.zip in the
 * target folder, extracts it there and deletes the archive. DownloadFile opens the response and
 * hands both streams to ReadWriteStream, which copies them in blocks while it updates the progress
 * bar created by the two-argument constructor. DownloadWebFile is a separate text path that copies
 * the remote content line by line with no progress display.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace TalteVia
{
    internal class ItfDownloadMng
    {
        /// <summary>
        /// Only the two-argument constructor creates this. With the parameterless constructor,
        /// callers must pass bProgress false, because ReadWriteStream calls Show on it otherwise.
        /// </summary>
        private ItfProgressBar m_cProgressBar = null;

        #region *** INIT ***
        //---------------------------------------------------------
        public ItfDownloadMng(string csName, string csFileName)
        {
            // The window title and its caption both read Download followed by csName.
            m_cProgressBar = new ItfProgressBar("Download " + csName, "Download " + csName, true, 100);
        }

        public ItfDownloadMng() {}

        #endregion

        /// <summary>
        /// Always asks for a progress bar, so it needs an instance made with the two-argument
        /// constructor. An extraction or delete error is caught here and shown as its message.
        /// </summary>
        public bool DownloadZipFile(string csUrlFile, string csFolderDestPath)
        {
            try
            {
                // Download remote zip file.
                string csF = csFolderDestPath + "\\taf.zip";
                if (!DownloadFile(csUrlFile, csFolderDestPath, csF, true))
                {
                    return false;
                }

                // decompress
                ItfUtil.DecompressZip(csF, csFolderDestPath);

                // cancello file inutilizzato
                File.Delete(csF);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        public bool DownloadFile(string csUrlFile, string csFolderDestPath, string csFilePath, bool bProgress)
        {
            // Declarations
            HttpWebResponse response = null;

            if (!Directory.Exists(csFolderDestPath))
            {
                Directory.CreateDirectory(csFolderDestPath);
            }

            // Initialize stream
            Stream readStream = null;

            try
            {
                // Vi permette l'utilizzo dell SSL
                ServicePointManager.Expect100Continue = true;
                // These ServicePointManager settings are process-wide and stay in force for later
                // requests: TLS 1.2 only, Expect100Continue on and a very high connection limit.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.DefaultConnectionLimit = 9999;
                // Declarations
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(csUrlFile);

                request.Method = "GET";
                request.AllowWriteStreamBuffering = true;
                request.AllowAutoRedirect = true;

                // GetResponse throws for connection errors and also for HTTP error statuses, so
                // both end in the same generic network message.
                response = (HttpWebResponse)request.GetResponse();
            }
            // Exception on failure
            catch
            {
                // Return failure
                MessageBox.Show("Connessione di rete fallita! Impossibile continuare");
                return false;
            }

            try
            {
                // Open and read stream
                if ((readStream = response.GetResponseStream()) != null)
                {
                    // Declarations
                    long nTotalBytes = response.ContentLength;
                    // A response without Content-Length reports -1. Since percentages are computed
                    // against the total, the download is refused before the destination file is
                    // touched.
                    if (nTotalBytes == -1)
                    {
                        return false;
                    }
                    // Any earlier file at csFilePath is removed first, so a failed copy after this
                    // point leaves no old copy behind.
                    if (File.Exists(csFilePath))
                    {
                        File.Delete(csFilePath);
                    }
                    // The write stream is closed by ReadWriteStream on success, and by the using
                    // block if the copy is cancelled or throws.
                    using (FileStream writeStream = new FileStream(csFilePath, FileMode.Create, FileAccess.Write))
                    {
                        // Read stream and write data
                        return ReadWriteStream(readStream, writeStream, nTotalBytes, bProgress);
                    }
                }

                // Return default
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
            finally
            {
                // Runs on every path after the response was obtained, including the early returns
                // and a cancelled copy.
                if (readStream != null)
                    readStream.Close();
                if (response != null)
                    response.Close();
            }
        }

        /// <summary>
        /// Copies a text resource opened by WebClient with the current user's default credentials.
        /// Each line is rewritten with WriteLine, so line endings follow the writer's newline and
        /// binary content is not kept intact.
        /// </summary>
        public bool DownloadWebFile(string csUrl, string csFileDest)
        {
            // Initialize stream
            Stream readStream = null;

            try
            {
                // Vi permette l'utilizzo dell SSL
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.DefaultConnectionLimit = 9999;

                // Declarations
                readStream = new WebClient { Credentials = CredentialCache.DefaultCredentials }.OpenRead(csUrl);
            }
            // Exception on failure
            catch (Exception ex)
            {
                // Return failure
                MessageBox.Show(ex.StackTrace);
                MessageBox.Show("Connessione di rete fallita! Impossibile continuare");
                MessageBox.Show(csUrl);
                return false;
            }

            try
            {
                // Declarations
                if (File.Exists(csFileDest))
                {
                    File.Delete(csFileDest);
                }
                StreamReader reader = new StreamReader(readStream);
                using (StreamWriter writer = new StreamWriter(csFileDest, false))
                {
                    // Actual Download
                    string csLine;
                    do
                    {
                        csLine = reader.ReadLine();
                        writer.WriteLine(csLine);
                    } while (csLine != null);

                    // Clean up
                    readStream.Close();
                    writer.Flush();
                    writer.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        //---------------------------------------------------------
        private bool ReadWriteStream(Stream readStream, Stream writeStream, long nTotalBytes, bool bProgress)
        {
            // Declarations
            int nBlockSize = 256;
            // Copies 256 bytes at a time and returns true only when the source reaches end of
            // stream; a cancel from the progress bar returns false.
            byte[] buffer = new byte[nBlockSize];

            // Read first block
            int nPreviousBytes = readStream.Read(buffer, 0, nBlockSize);

            double dDiv = 1048576.0;
            // Sizes are shown in Mb of 1048576 bytes, rounded to three decimals.
            double nTotalBytesConv = Math.Round(nTotalBytes / dDiv, 3);

            if (bProgress)
            {
                m_cProgressBar.Show();
            }

            // Block-by-block copy
            while (nPreviousBytes > 0)
            {
                if (bProgress && m_cProgressBar.CancelExecute)
                {
                    return false;
                }
                
                writeStream.Write(buffer, 0, nPreviousBytes);
                // writeStream.Length counts the bytes written so far, and the product is divided
                // as long integers. With 2097152 bytes expected and 524288 written, this gives 25,
                // shown as 0.5/2 Mb (25%).
                int percentComplete = Convert.ToInt32((writeStream.Length * 100) / nTotalBytes);
                double currentBytesConv = Math.Round((writeStream.Length / dDiv), 3);
                if (bProgress)
                {
                    m_cProgressBar.SetSubTitle((currentBytesConv) + "/" + nTotalBytesConv + " Mb (" + percentComplete + "%)");
                    m_cProgressBar.SetProgressBarValue(percentComplete);
                    // DoEvents lets the progress window repaint and register a cancel click while
                    // the copy runs on the calling thread; the cancel is checked at the top of the
                    // next block.
                    Application.DoEvents();
                }

                nPreviousBytes = readStream.Read(buffer, 0, nBlockSize);
            }

            // Clean up
            readStream.Close();
            writeStream.Close();

            if (bProgress)
            {
                m_cProgressBar.Close();
            }
            return true;
        }
    }
}
