/*
 * Drives one measurement from a serial-connected instrument into the survey drawing, and can chain
 * measured points into a polyline contour. StartMeasure, called directly or through StartDrawPoly
 * or DrawPolyline, first stores the point name, comment, prism height and station in fields. It
 * then reapplies the saved port settings, restarts listening and sends a request. The reply
 * arrives later through the serial manager's MeasureCompletedDataRecieved event, and its handler
 * reads those stored fields to add the point. The polyline fields are kept between measurements,
 * so successive replies extend the same contour until ClosePolyline or ResetPoly clears them.
 */
using DalneRex;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Threading;

namespace Norrimex
{
    public class AnComunicationDataMng
    {
        public AnSerialPortManager SerialPortManager
        {
            get { return m_spManager; }
            set { m_spManager = value; }
        }
        private string m_csPointName = "";
        private string m_csCommento = "";
        /// <summary>
        /// Static, so the property above and every instance share one manager; each constructor
        /// call replaces it with a new manager and subscribes this instance's handler to it.
        /// </summary>
        private static AnSerialPortManager m_spManager;
        /// <summary>
        /// Holds the delegate that is attached to the manager's event; it is always null when the
        /// constructor checks it, so the subscription always happens there.
        /// </summary>
        private EventHandler<SerialDataEventArgs> cMeasureCompletedDataRecieved = null;
        private AnStationCel m_cStationCelSel;
        /// <summary>
        /// When true, the next measurement reply is also appended to the polyline.
        /// </summary>
        private bool m_bIsDrawPoly;
        private Int64 m_nPolyId;
        /// <summary>
        /// Points measured for the current polyline, in measurement order; null until ResetPoly
        /// first runs.
        /// </summary>
        ObservableCollection<AnGlobalPoint> m_cPointsPoly;

        /// <summary>
        /// Contour built from m_cPointsPoly; null until the second point of a polyline is measured,
        /// and null again after ResetPoly.
        /// </summary>
        private AnPolygon m_cPolyContorno = null;

        private double m_dHPrisma;
        public AnComunicationDataMng()
        {
            m_spManager = new AnSerialPortManager();

            if (cMeasureCompletedDataRecieved == null)
            {
                cMeasureCompletedDataRecieved = new EventHandler<SerialDataEventArgs>(SpManagerMeasureCompletedDataRecieved);
                m_spManager.MeasureCompletedDataRecieved += cMeasureCompletedDataRecieved;
            }
        }
        /// <summary>
        /// Compares names without regard to case against the port names the serial manager lists,
        /// so "com3" matches "COM3".
        /// </summary>
        public bool ExistPortName(string csPortName)
        {
            foreach (string s in m_spManager.CurrentSerialSettings.PortNameCollection)
            {
                if (s.ToUpper() == csPortName.ToUpper())
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Only saves the port choice and line parameters; nothing is applied to the port until
        /// SetSerialSettings runs.
        /// </summary>
        public void SaveSerialSettings(string csPortName,string csPortOut, int nBoundRate, int nBitStop, int nDataBits, int nParity)
        {
            Properties.RealTimeSettings.Default.g_csPortName = csPortName;
            Properties.RealTimeSettings.Default.g_csPortNameWrite = csPortOut;
            Properties.RealTimeSettings.Default.g_nBoundRate = nBoundRate;
            Properties.RealTimeSettings.Default.g_nStopBits = nBitStop;
            Properties.RealTimeSettings.Default.g_nDataBits = nDataBits;
            Properties.RealTimeSettings.Default.g_nParity = nParity;
            Properties.RealTimeSettings.Default.Save();
        }
        public bool SetSerialSettings()
        {
            string csPortName = Properties.RealTimeSettings.Default.g_csPortName;
            if (!ExistPortName(csPortName))
            {
                Program.MessageBox("Attenzione nome porta " + csPortName + " non trovato.");
                return false;
            }
            m_spManager.CurrentSerialSettings.PortName = csPortName;
            m_spManager.CurrentSerialSettings.BaudRate = Properties.RealTimeSettings.Default.g_nBoundRate;
            // Parity and stop bits are saved as integers and cast back to the enum types, so the
            // saved numbers must match those enums' values.
            m_spManager.CurrentSerialSettings.Parity = (AnParity)Properties.RealTimeSettings.Default.g_nParity;
            m_spManager.CurrentSerialSettings.DataBits = Properties.RealTimeSettings.Default.g_nDataBits;
            m_spManager.CurrentSerialSettings.StopBits = (AnStopBits)Properties.RealTimeSettings.Default.g_nStopBits;
            string csPortNameOut = Properties.RealTimeSettings.Default.g_csPortNameWrite;
            // The output port is set only when it is named, differs from the input port and
            // exists; otherwise PortNameOut keeps its previous value and the method still returns
            // true.
            if (!string.IsNullOrEmpty(csPortNameOut) && csPortNameOut != csPortName && ExistPortName(csPortNameOut))
                m_spManager.CurrentSerialSettings.PortNameOut = csPortNameOut;
            return true;
        }
        /// <summary>
        /// Creates a new job and returns false if either the file step or the creation of the first
        /// empty station fails.
        /// </summary>
        public bool NewLavoro()
        {
            if (!AnMenuController.FileNew())
                return false;
            // Drawing sizes and flags are reset and saved before Program.InitProperty is called;
            // if the station step then fails, these defaults stay saved.
            Properties.Settings.Default.IsDislivello = false;
            Properties.Settings.Default.RadiusCerchiStazioni = 0.2;
            Properties.Settings.Default.HeightTestiStazioni = 0.2;
            Properties.Settings.Default.RadiusCerchiPunti = 0.1;
            Properties.Settings.Default.HeightTestiPunti = 0.1;
            Properties.Settings.Default.RadiusCerchiPF = 0.2;
            Properties.Settings.Default.HeightTestiPF = 0.2;
            Properties.Settings.Default.HeightTestiQuote = 0.1;
            Properties.Settings.Default.Save();
            Program.InitProperty();
            string csCapo;
            if (!AnMenuController.InsertStationCelEmpty(new List<AnData>(),out csCapo)) //se no se chiudo finestra stazioni il programma non da un errore
                return false;
            // Reached only once the first station exists; its returned name becomes the reference
            // point, with elevation 0.
            Properties.Settings.Default.IsElabPianoQ = true;
            Properties.Settings.Default.Caposaldo = csCapo;
            Properties.Settings.Default.QuotaCaposaldo = 0;
            Properties.Settings.Default.Save();
            return true;
        }
        /// <summary>
        /// Returns true only when the request was sent; the point itself is added later by
        /// SpManagerMeasureCompletedDataRecieved, which uses the values stored here.
        /// </summary>
        public bool StartMeasure(string csPointName,string csComm, double dHprisma, AnStationCel cStationCel)
        {
            try
            {
                m_csPointName = csPointName;
                m_csCommento = csComm;
                m_dHPrisma = dHprisma;
                // Cleared on every call so a plain measurement never extends a polyline; the
                // polyline methods set it again only after this method succeeds.
                m_bIsDrawPoly = false;
                m_cStationCelSel = cStationCel;
                if (!SetSerialSettings())
                    return false;
                // Listening is stopped before it is started again, so the settings just applied
                // take effect on a reopened port.
                m_spManager.StopListening();
                string csErrMsg;
                if (!m_spManager.StartListening(out csErrMsg))
                {
                    Program.MessageBox(csErrMsg);
                    return false;
                }

                // The request is "a" followed by CR LF, and the method returns whatever SendData
                // reports.
                return m_spManager.SendData("a" + "\r\n");                
            }
            catch (Exception ex)
            {
                Program.MessageBox(ex.Message);
                return false;
            }
            
        }
        private void ResetPoly()
        {
            m_cPolyContorno = null;
            m_nPolyId = 0;
            m_cPointsPoly = new ObservableCollection<AnGlobalPoint>();
        }
        /// <summary>
        /// Starts a new polyline: earlier points and any contour are discarded before the first
        /// measurement.
        /// </summary>
        public bool StartDrawPoly(string csPointName, string csComm, double dHprisma, AnStationCel cStationCel)
        {
            ResetPoly();
            if (!StartMeasure(csPointName, csComm, dHprisma, cStationCel))
                return false;
            m_bIsDrawPoly = true;
            return true;
        }
        /// <summary>
        /// Continues the current polyline and creates an empty one only if none exists, so each
        /// call adds one more measured point to the same contour.
        /// </summary>
        internal bool DrawPolyline(string csPointName, string csComm, double dHprisma, AnStationCel cStationCel)
        {
            if (m_cPointsPoly == null)
                ResetPoly();
            if (!StartMeasure(csPointName, csComm, dHprisma, cStationCel))
                return false;
            m_bIsDrawPoly = true;
            return true;
        }
        
        /// <summary>
        /// Must run on the UI thread; a call from another thread is posted again through the main
        /// palette's dispatcher and returns at once, and the posted call does the work.
        /// </summary>
        private void SpManagerMeasureCompletedDataRecieved(object sender, SerialDataEventArgs e)
        {
            if (Program.m_cMainPalette.Dispatcher.Thread != Thread.CurrentThread)
            {
                Program.m_cMainPalette.Dispatcher.BeginInvoke(new EventHandler<SerialDataEventArgs>(SpManagerMeasureCompletedDataRecieved), new object[] { sender, e });
                return;
            }                       

            double dAngleH = e.AngleH;
            double dAngleV = e.AngleV;
            double dDistInc = e.DistIncl;
            // A zero slope distance means no distance was measured, so a message is shown and
            // nothing is added.
            if (dDistInc == 0)
            {
                Program.MessageBox(LanguageRes.Language.msgDistInclinata);
                return;
            }
            string csNewPointName = m_csPointName;
            int nErrCode;
            double dX, dY, dZ;

            // The point is added under the requested name first, so the engine can compute its
            // coordinates for the proximity check below.
            Program.EngineMng.AddPointCel(m_cStationCelSel, csNewPointName, m_csCommento, dAngleH, dAngleV, dDistInc, m_dHPrisma);
            Program.EngineMng.GetCoord(csNewPointName, out dX, out dY, out dZ,out nErrCode);
            string csPointNameOld;
            double dXold, dYold, dZold;
            // Looks for another point within 0.025 of the new coordinates; if the user agrees to
            // reuse it, the new point is deleted and the existing point's name and coordinates are
            // used instead.
            if (DalneRex.Analist.GetPointNear3D(Program.EngineMng.m_hEngine, csNewPointName, dX, dY, dZ, 0.025, out csPointNameOld, out dXold, out dYold, out dZold))
            {
                if (Program.MessageBox(LanguageRes.Language.msgBatEsist1 + csPointNameOld + LanguageRes.Language.msgBatEsist2, true))
                {
                    Program.EngineMng.DeletePoint(csNewPointName);
                    csNewPointName = csPointNameOld;
                    dX = dXold;
                    dY = dYold;
                    dZ = dZold;
                }
            }           
            if (m_bIsDrawPoly)
            {                
                AnGlobalPoint cPoint = new AnGlobalPoint(csNewPointName, new AnPoint3d(dX, dY, dZ));
                m_cPointsPoly.Add(cPoint);
                // A contour needs two points: the first point is only stored, the second creates
                // the contour with InsertContorno, and the third and later points update it with
                // ModifyContorno using the full list.
                if (m_cPointsPoly.Count > 1)
                {
                    Program.PromptMng.DeleteEntity(m_nPolyId);
                    if (m_cPolyContorno == null)                    
                        m_cPolyContorno = Program.EngineMng.InsertContorno("", "", "", m_cPointsPoly,true);                    
                    else
                        Program.EngineMng.ModifyContorno(m_cPolyContorno, "", "", "", m_cPointsPoly);
                }
            }            
            Program.PromptMng.Regen();
            Program.InitializeControls();
        }
        /// <summary>
        /// Returns false when there is no contour yet (fewer than two points since the last reset)
        /// or closing fails; on success the polyline state is cleared so the next DrawPolyline
        /// starts a new one, and the drawing is redrawn.
        /// </summary>
        internal bool ClosePolyline()
        {
            if (m_cPolyContorno == null)
                return false;
            if (!Program.EngineMng.CloseContorno(m_cPolyContorno))
                return false;
            ResetPoly();
            Program.EngineMng.DrawLibretto(true,true,true);
            Program.InitializeControls();
            return true;
        }
    }
}
