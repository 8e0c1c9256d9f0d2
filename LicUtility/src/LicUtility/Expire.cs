/*
 * Decides whether an evaluation period has run out. Callers set daysSelect and dateInstall before
 * evaluationVersion, because that setter immediately runs start, which for "ON" parses the install
 * date and computes the end date. Values set afterwards leave the end date unchanged. expireStatus
 * and daysRemaining compare today's date against that end date on every read, and errorStatus
 * reports a message for missing inputs. GetContenFile and SetContentFile read and create the file
 * at filePathName.
 */
using System;

namespace LicUtility
{
    class Expire
    { 
        /// <summary>
        /// Stays "NONE" until a check fails, and no code resets it afterwards.
        /// </summary>
        private string csErrors = "NONE";
        private string csEvaluationVersion = "OFF";
        private double m_dDaysSelect;
        private string m_dDateInstall;
        private TimeSpan m_tDaysRemaining;
        private DateTime m_cDateInstalled;  
        private DateTime m_cDateEnd;
        private string m_csPathFileName;
        private bool m_bStatus;
        
        public double daysSelect
            { set{m_dDaysSelect = value;}}

        public string GetContenFile()
        {
            // Lines are joined without their line breaks. A missing file makes the StreamReader
            // constructor throw.
            string contents = "";
            System.IO.StreamReader csReader = 
                new System.IO.StreamReader(m_csPathFileName);
            while (!csReader.EndOfStream)
            {    
                contents+= csReader.ReadLine();
            }
            csReader.Close();
            return contents;
        }

        public void SetContentFile(string csContent)
        {
             // Writes only when the file does not yet exist, and an existing file is left
             // untouched. UTF8Encoding(true) affects only GetPreamble, so the written bytes carry
             // no byte order mark. The new file is empty, so Read returns 0 and the content is
             // written.
             if (!System.IO.File.Exists(m_csPathFileName))
             {
                 using (System.IO.FileStream fs=System.IO.File.Create(m_csPathFileName))
                 {
                     Byte[] info =
                         new System.Text.UTF8Encoding(true).GetBytes(csContent);

                     // Add some information to the file.

                     if (fs.Read(info, 0, info.Length) == 0)
                     {
                         fs.Write(info, 0, info.Length);
                     }
                     fs.Flush();
                     fs.Close();
                 }
             }
        }

        public string filePathName
            {set{m_csPathFileName = value;}}

        public string dateInstall
            { set { m_dDateInstall = value; } }

        /// <summary>
        /// Recomputes validity on each read: true only when today is not before the install date
        /// and not after the end date.
        /// </summary>
        public Boolean expireStatus
        { get { compareDate(); return m_bStatus; } }

        public string errorStatus
        {
            get
            {
                errorCheck();
                return csErrors;
            }
        }

        public double daysRemaining
        {
            get
            {
                // Adds 1 so the end day itself counts: when today equals the end date the result
                // is 1. If start never computed an end date, m_cDateEnd is DateTime.MinValue and
                // the result is negative.
                m_tDaysRemaining = m_cDateEnd.Subtract(getCurrentDate());
                return m_tDaysRemaining.TotalDays+1;
            }
        }

        /// <summary>
        /// Checks run in order and each match overwrites csErrors, so the last failing one wins: an
        /// empty install date outranks zero days, which outranks OFF.
        /// </summary>
        private void errorCheck()
        {
            if (csEvaluationVersion != "ON" && csEvaluationVersion != "OFF" && csEvaluationVersion=="")
                csErrors = "EvaluationVersion Tag is not properly set!!!";
            if (csEvaluationVersion == "OFF")
                csErrors = "EvaluationVersion Tag property is set to OFF";
            if (m_dDaysSelect == 0)
                csErrors = "Expiration days cannot be zero or empty !!!";
            if (m_dDateInstall == "")
                csErrors = "Installation date is empty or null value !!!";
        }

        private void start()
        {  
            // Only "ON" with nonzero days and a nonempty date computes the end date; otherwise
            // only the error message is updated, and values other than ON and OFF do nothing.
            if (csEvaluationVersion == "ON")
            {
                if (m_dDaysSelect != 0 && m_dDateInstall != "")
                {
                    parseTheDate(m_dDateInstall);
                    getDateEnd();
                }
                else
                      errorCheck();
            }
             else if (csEvaluationVersion == "OFF")
                 errorCheck();
           
        }
        public string evaluationVersion
            { set { csEvaluationVersion = value; start();} }

        private void parseTheDate(string localdate)
        {
            try
            {
                m_cDateInstalled = System.DateTime.Parse(localdate);
            }
            catch (Exception e)
            {
              // A string that DateTime.Parse rejects leaves m_cDateInstalled unchanged and stores
              // the exception text as the error.
              csErrors = e.ToString();
            }
        }

        private DateTime getCurrentDate()
        {
            return System.DateTime.Today;
        }

        private void compareDate()
        {
            System.DateTime csEndDate, csTodays;
            bool bValid = false;
            csEndDate = m_cDateEnd;
            csTodays = getCurrentDate();

            if (csTodays <= csEndDate)
                bValid = true;
            if (csTodays < m_cDateInstalled)
                bValid = false;
            if (csTodays > csEndDate)
                bValid = false;

            m_bStatus = bValid;
        }

        private void getDateEnd()
        {
            // The loop leaves date at the install date plus (days - 1), so the install day counts
            // as day one: 30 days gives an end date 29 days after installation, and zero or
            // negative days give the install date itself.
            double i = 0;
            DateTime date = m_cDateInstalled.AddDays(i);
            for (; i < m_dDaysSelect; i++)
            {    
                  date =  m_cDateInstalled.AddDays(i);                
            }
            m_cDateEnd = date;
        }

    }
}
