/*
 * Holds the serial line settings, namely port names, baud rate, parity, data bits and stop bits,
 * with defaults of 9600 baud, 8 data bits and AnStopBits.Uno. It also supplies the lists a
 * settings screen can offer: port names read fresh from the system on each get, a baud-rate
 * BindingList rebuilt on each get, and data-bit sizes 5 to 8. AnSerialPortManager reads these
 * values when it opens its ports and GetSettingsString puts them in one line of text.
 */
using System;
using System.IO.Ports;
using System.ComponentModel;

namespace Norrimex
{
    public class AnSerialSettings : INotifyPropertyChanged
    {
        #region Evento
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion


        #region Local Variables
        private string m_csPortName = "";
        private string m_csPortNameOut = "";
        private int m_nBaudRate = 9600;
        /// <summary>
        /// Left at the enum's default (zero) value unless set.
        /// </summary>
        private AnParity m_eParity;
        private int n_nDataBits = 8;
        private AnStopBits m_eStopBits = AnStopBits.Uno;

        /// <summary>
        /// The same BindingList instance is cleared and refilled rather than replaced, so a control
        /// bound to it sees the changes.
        /// </summary>
        private BindingList<int> m_cBaudRateCollection = new BindingList<int>();
	    /// <summary>
	    /// Each get of PortNameCollection overwrites this array, so a value given to the setter
	    /// lasts only until the next read.
	    /// </summary>
	    private string[] m_cPortNameCollection; 
        private int[] m_cDataBitsCollection = new int[] { 5, 6, 7, 8 };
        #endregion


        #region AccessPropery
        public string PortName
        {
            get { return m_csPortName; }
            set { m_csPortName = value; }
        }
        public string PortNameOut
        {
            get { return m_csPortNameOut; }
            set { m_csPortNameOut = value; }
        }
        /// <summary>
        /// get/set nBaudRate
        /// </summary>
        public int BaudRate
        {
            get { return m_nBaudRate; }
            set { m_nBaudRate = value; }
        }

        /// <summary>
        /// get/set Parity
        /// </summary>
        public AnParity Parity
        {
            get { return m_eParity; }
            set { m_eParity = value; }
        }
        /// <summary>
        /// get/set nDataBits
        /// </summary>
        public int DataBits
        {
            get { return n_nDataBits; }
            set { n_nDataBits = value; }
        }

        /// <summary>
        /// get/set eStopBits
        /// </summary>
        public AnStopBits StopBits
        {
            get { return m_eStopBits; }
            set { m_eStopBits =value; }
        }


        /// <summary>
        /// Re-queries the system on every read and trims one trailing non-digit character from a
        /// name, e.g. "COM12a" becomes "COM12"; names ending in a digit stay as they are.
        /// </summary>
        public string[] PortNameCollection
        {
            get {
                m_cPortNameCollection = SerialPort.GetPortNames();
                for (int i = 0; i < m_cPortNameCollection.Length; i++)
                {
                    string csStr = m_cPortNameCollection[i];
                    // Empty names are skipped, since they have no last character to test.
                    if (csStr.Length > 0)
                    {
                        if (!AnUtility.IsNumeric(csStr[csStr.Length - 1].ToString()))
                        {
                            csStr = csStr.Substring(0, csStr.Length - 1); 
                            m_cPortNameCollection[i] = csStr;
                        }
                    }
                }
                return m_cPortNameCollection;
            }
            set { m_cPortNameCollection = value; }
        }

        public BindingList<int> BaudRateCollection
        {
            get{
               // Each read rebuilds the full fixed list, discarding any list built from a
               // capability mask.
               UpdateBaudRateCollection();
               return m_cBaudRateCollection;
            }
        } 
        public int[] DataBitsCollection
        {
            get { return m_cDataBitsCollection; }
            set { m_cDataBitsCollection = value; }
        } 


        #endregion

        #region Costruttori

        public AnSerialSettings()
        {
           
        }

        /// <summary>
        /// PortNameOut is not a parameter and stays an empty string, so no output port is opened
        /// from these settings.
        /// </summary>
        public AnSerialSettings(string csPortName, int nBaudRate, AnParity eParity, int nDataBits, AnStopBits eStopBits)
        {
            this.m_csPortName = csPortName;
            this.m_nBaudRate = nBaudRate;
            this.m_eParity = eParity;
            this.n_nDataBits = nDataBits;
            this.m_eStopBits = eStopBits;
        }
        #endregion


        #region Metodi Pubblici

        /// <summary>
        /// Fixed list of thirteen rates from 1200 to 128000 in ascending order.
        /// </summary>
        public void UpdateBaudRateCollection()
        {
            m_cBaudRateCollection.Clear();
            m_cBaudRateCollection.Add(1200);
            m_cBaudRateCollection.Add(1800);
            m_cBaudRateCollection.Add(2400);
            m_cBaudRateCollection.Add(4800);
            m_cBaudRateCollection.Add(7200);
            m_cBaudRateCollection.Add(9600);
            m_cBaudRateCollection.Add(14400);
            m_cBaudRateCollection.Add(19200);
            m_cBaudRateCollection.Add(38400);
            m_cBaudRateCollection.Add(56000);
            m_cBaudRateCollection.Add(57600);
            m_cBaudRateCollection.Add(115200);
            m_cBaudRateCollection.Add(128000);
        }

        /// <summary>
        /// Adds one rate for each bit set in the mask; for example 0x20840 has bits 0x40, 0x800 and
        /// 0x20000 set, which gives 1200, 9600 and 115200.
        /// </summary>
        public void UpdateBaudRateCollection(int possibleBaudRates)
        {
            m_cBaudRateCollection.Clear();

            if ((possibleBaudRates & 0x40) > 0)
                m_cBaudRateCollection.Add(1200);
            if ((possibleBaudRates & 0x80) > 0)
                m_cBaudRateCollection.Add(1800);
            if ((possibleBaudRates & 0x100) > 0)
                m_cBaudRateCollection.Add(2400);
            if ((possibleBaudRates & 0x200) > 0)
                m_cBaudRateCollection.Add(4800);
            if ((possibleBaudRates & 0x400) > 0)
                m_cBaudRateCollection.Add(7200);
            if ((possibleBaudRates & 0x800) > 0)
                m_cBaudRateCollection.Add(9600);
            if ((possibleBaudRates & 0x1000) > 0)
                m_cBaudRateCollection.Add(14400);
            if ((possibleBaudRates & 0x2000) > 0)
                m_cBaudRateCollection.Add(19200);
            if ((possibleBaudRates & 0x4000) > 0)
                m_cBaudRateCollection.Add(38400);
            if ((possibleBaudRates & 0x8000) > 0)
                m_cBaudRateCollection.Add(56000);
            // The three highest rates use bits in reverse order (0x40000, 0x20000, 0x10000), yet
            // the list stays in ascending rate order.
            if ((possibleBaudRates & 0x00040000) > 0)
                m_cBaudRateCollection.Add(57600);
            if ((possibleBaudRates & 0x00020000) > 0)
                m_cBaudRateCollection.Add(115200);
            if ((possibleBaudRates & 0x00010000) > 0)
                m_cBaudRateCollection.Add(128000);
        }


        /// <summary>
        /// Restituisce la stringa con tutti i settaggi seriali
        /// </summary>
        /// <returns></returns>
        public String GetSettingsString()
        {
            // The order is port, baud rate, stop bits, parity, data bits, with enums written by
            // name, e.g. "COM1, 9600, Uno, " then the parity name, ", 8".
            return this.PortName + ", " + this.BaudRate.ToString() + ", " + this.StopBits.ToString() + ", " + this.Parity.ToString() + ", " + this.DataBits.ToString();
        }
        #endregion
    }
}
