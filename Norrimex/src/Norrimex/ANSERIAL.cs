/*
 * Opens a serial port with the settings held in an AnSerialSettings object, gathers incoming text
 * through the port's DataReceived event and turns a finished reply into three numbers raised
 * through MeasureCompletedDataRecieved. StartListening must run first: it builds the port,
 * attaches the handler and resets the parse state m_nStato and the gathered text m_csDataCorr.
 * Each received chunk goes to AnLeicaMng.LeicaFlexDataReceivedMng, which updates those two fields
 * by ref. On COMPLETED or ERROR the handler calls StopListening, so each new measurement needs
 * another StartListening. SendData writes requests on the same port, and a second port is opened
 * only when PortNameOut is set.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.ComponentModel;

namespace Norrimex
{
    #region Struttura Dati Evento

    /// <summary>
    /// Carries the three values parsed from one completed reply, in the order of its
    /// comma-separated fields.
    /// </summary>
    public class SerialDataEventArgs : EventArgs
    {
        public double AngleH;
        public double AngleV;
        public double DistIncl;

        public SerialDataEventArgs(double dAngleH, double dAngleV, double dDistIncl)
        {
            this.AngleH = dAngleH;
            this.AngleV = dAngleV;
            this.DistIncl = dDistIncl;
        }
    }
    #endregion

    public class AnSerialPortManager : IDisposable
    {
        #region Variabili Locali

        		private SerialPort m_cSerialPort; 
		private SerialPort m_cSerialPortOut; 
        /// <summary>
        /// Parse state handed by ref to LeicaFlexDataReceivedMng, so it survives from one
        /// DataReceived call to the next; StartListening sets it back to 0.
        /// </summary>
        private int m_nStato = 0;
        /// <summary>
        /// Kept with m_cEventInvoker so that MeasureCompletedDataRecievedEndInvoke can wait for the
        /// last asynchronous event call.
        /// </summary>
        private IAsyncResult m_cEventResult;  
        byte[] m_cBuffer = new byte[50];    // Buffer dati seriale
        private string m_cLatestRecieved = string.Empty;
        private EventHandler<SerialDataEventArgs> m_cEventInvoker;
        private AnSerialSettings m_cCurrentSerialSettings = new AnSerialSettings();
        /// <summary>
        /// Reply text gathered across chunks by the parser; after COMPLETED it holds the
        /// comma-separated values, after ERROR the text shown in the message.
        /// </summary>
        private string m_csDataCorr = "";

        #endregion
        
        /// <summary>
        /// Fills the port list from the system and picks the first name as the default port; if no
        /// port is found, PortName keeps its empty default.
        /// </summary>
        public AnSerialPortManager()
        {
            m_cCurrentSerialSettings.PortNameCollection = SerialPort.GetPortNames();

            m_cCurrentSerialSettings.PropertyChanged += new PropertyChangedEventHandler(_currentSerialSettings_PropertyChanged);
            if (m_cCurrentSerialSettings.PortNameCollection.Length > 0)
                m_cCurrentSerialSettings.PortName = m_cCurrentSerialSettings.PortNameCollection[0];
        }


        ~AnSerialPortManager()
        {
            Dispose(false);
        }

        /// <summary>
        /// Properties
        /// </summary>
        public SerialPort SerialPort
        {
            get { return m_cSerialPort; }
            set { m_cSerialPort = value; }
        }
        public SerialPort SerialPortOut
        {
            get { return m_cSerialPortOut; }
            set { m_cSerialPortOut = value; }
        }

        public event EventHandler<SerialDataEventArgs> MeasureCompletedDataRecieved;



        /// <summary>
        /// CurrentSerialSettings property: gets/sets the current settings for the serial port communications.
        /// </summary>
        public AnSerialSettings CurrentSerialSettings
        {
            get { return m_cCurrentSerialSettings; }
            set { m_cCurrentSerialSettings = value; }
        }


        /// <summary>
        /// Method to handle changes to individual serial settings.
        /// It is attached as a delegate in this class' constructor to the settings' PropertyChanged event.
        /// </summary>
        /// <param name="sender">The SerialSettings object that triggered the event.</param>
        /// <param name="e">What event happened.</param>
        void _currentSerialSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }


        #region Gestione interrupt

        /// <summary>
        /// Metodo di gestione interrupt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
           // ReadExisting returns only what is buffered now, so a reply may arrive split over
           // several calls; the parser joins the pieces.
           string cBuf = ReceiveData();

            if (string.IsNullOrEmpty(cBuf))
                return;

            // Gestione Buffer x GEOCOM
            AnErrorCode eRes = AnLeicaMng.LeicaFlexDataReceivedMng(cBuf, ref m_csDataCorr, ref m_nStato);
            if (eRes == AnErrorCode.ERROR)
            {
                Program.MessageBox("Errore: " + m_csDataCorr);
                // Closing the port here ends the session, so later data is ignored until
                // StartListening runs again.
                StopListening();
                return;
            }
            // Dati raccolti
            else if (eRes == AnErrorCode.COMPLETED)
            {
                StopListening();

                // Converte Risposta in Azimut e Zenit
                string[] strings = m_csDataCorr.Split(new char[] { ',' });
                // At least three fields are expected: horizontal angle, vertical angle, then
                // distance; for example "1.5,2.25,10" gives 1.5, 2.25 and 10.
                double dHo = AnUtility.ConvertToDouble(strings[0]);
                double dVo = AnUtility.ConvertToDouble(strings[1]);
                double dDist = AnUtility.ConvertToDouble(strings[2]);

                // Copying the event into a local first means the null check and the call use the
                // same handler list.
                EventHandler<SerialDataEventArgs> cHandler = MeasureCompletedDataRecieved;
                if (cHandler != null)
                {
                    // BeginInvoke runs the handlers on a thread-pool thread, so subscribers are
                    // not on the UI thread and this serial thread does not wait for them.
                    m_cEventInvoker = new EventHandler<SerialDataEventArgs>(cHandler.Invoke);
                    m_cEventResult = m_cEventInvoker.BeginInvoke(this, new SerialDataEventArgs(dHo, dVo, dDist), null, null);
                }
            }
         }

        /// <summary>
        /// This method completes the asynchronous MeasureCompletedDataRecieved operation.
        /// </summary>
        public void MeasureCompletedDataRecievedEndInvoke()
        {
            // Blocks until the last asynchronously raised event has finished; it does nothing if
            // no event has been raised yet.
            if (m_cEventResult != null)
                m_cEventInvoker.EndInvoke(m_cEventResult);
        }

        #endregion

        #region Metodi Serial
        /// <summary>
        /// Apre la seriale e comincia ad ascoltare per i dati
        /// </summary>
        public bool StartListening(out string csError)
        {
            try
            {
                m_nStato = 0;
                csError = "";
                m_csDataCorr = "";
                // A port left open from an earlier session is closed before a new one is built on
                // the settings.
                if (m_cSerialPort != null && m_cSerialPort.IsOpen)
                    m_cSerialPort.Close();

                // AnParity and AnStopBits are cast straight to the System.IO.Ports enums, so their
                // numeric values must match Parity and StopBits.
                m_cSerialPort = new SerialPort(m_cCurrentSerialSettings.PortName, m_cCurrentSerialSettings.BaudRate, (Parity)m_cCurrentSerialSettings.Parity, m_cCurrentSerialSettings.DataBits, (StopBits)m_cCurrentSerialSettings.StopBits);
                m_cSerialPort.Handshake = Handshake.None;
                m_cSerialPort.WriteTimeout = 5000;
                m_cSerialPort.Encoding = Encoding.GetEncoding(1254);
                m_cSerialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                m_cSerialPort.Open();
                if (!string.IsNullOrEmpty(m_cCurrentSerialSettings.PortNameOut))
                {
                    if (m_cSerialPortOut != null)
                        m_cSerialPortOut.Dispose();
                    // The output port uses only its name; baud rate and the other line settings
                    // are the SerialPort defaults.
                    m_cSerialPortOut = new SerialPort(m_cCurrentSerialSettings.PortNameOut);
                    m_cSerialPortOut.ReadTimeout = 1000;
                    if (!m_cSerialPortOut.IsOpen)
                        m_cSerialPortOut.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                // On any failure the receive handler is removed so a half-opened port raises no
                // events; the message goes back through csError.
                if (m_cSerialPort != null)
                    m_cSerialPort.DataReceived -= new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                csError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Stoppa il recieve e chiude la seriale
        /// </summary>
        public bool StopListening()
        {
            try
            {
                // Any exception, including one thrown when no port was ever created, is caught and
                // reported as false.
                m_cSerialPort.DataReceived -= new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                m_cSerialPort.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }


        private void UpdateBaudRateCollection()
        {
            m_cSerialPort = new SerialPort(m_cCurrentSerialSettings.PortName);
            m_cSerialPort.Open();
            Object commProp = m_cSerialPort.BaseStream.GetType().GetField("commProp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(m_cSerialPort.BaseStream);
            int dwSettableBaud = (int)commProp.GetType().GetField("dwSettableBaud", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(commProp);
            m_cSerialPort.Close();

            m_cCurrentSerialSettings.UpdateBaudRateCollection();
        }

        /// <summary>
        /// IDisposable implementation.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The handler is detached only on an explicit Dispose; the finalizer path (disposing
            // false) still closes and disposes both ports.
            if (disposing && m_cSerialPort != null)
                m_cSerialPort.DataReceived -= new SerialDataReceivedEventHandler(_serialPort_DataReceived);
            if (m_cSerialPort != null)
            {
                if (m_cSerialPort.IsOpen)
                    m_cSerialPort.Close();
                m_cSerialPort.Dispose();
            }
            if (m_cSerialPortOut != null)
            {
                if (m_cSerialPortOut.IsOpen)
                    m_cSerialPortOut.Close();
                m_cSerialPortOut.Dispose();
            }
        }

        /// <summary>
        /// Legge la seriale per qualsiasi tipo di messaggio Leica
        /// </summary>
        public string ReceiveData()
        {
            // Reads through the SerialPort property, so it uses whatever port StartListening built
            // or a caller assigned.
            return SerialPort.ReadExisting();
        }

        /// <summary>
        /// Invia una stringa via seriale
        /// </summary>
        /// <param name="csData"></param>
        /// <returns></returns>
        public bool SendData(string csData)
        {
            try
            {

                // Converte stringa
                byte[] cBuf = ConvertStringToBytes(csData);

                // Scrive su porta e svuota buffer
                SerialPort.Write(cBuf, 0, cBuf.Length);

                // A fixed 200 ms pause after each write delays the caller before the next send.
                Thread.Sleep(200);

                return true;
            }
            catch  (Exception ex)
            {
                // Errors are shown to the user and reported as false rather than thrown.
                Program.MessageBox(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Metodo di conversione da ASCII a stringa
        /// </summary>
        /// <param name="cBuf">buffer di caratteri ASCII </param>
        /// <returns></returns>
        public string ConvertBytesToString(byte[] cBuf)
        {
            char[] cDestCar = new char[cBuf.Length];

            for (int i = 0; i < cBuf.Length; i++)
            {
                // Each byte becomes the character with the same code, e.g. 0xE9 becomes U+00E9; no
                // code page is applied.
                cDestCar[i] = (char)cBuf[i];
            }
            return new string(cDestCar);
        }

        public byte[] ConvertStringToBytes(string cBuf)
        {
            // Output length equals the string length, one byte per character.
            byte[] cDestCar = new byte[cBuf.Length];

            for (int i = 0; i < cBuf.Length; i++)
            {
                cDestCar[i] = (byte)cBuf[i];
            }
            return cDestCar;
        }


#endregion
    }
}
