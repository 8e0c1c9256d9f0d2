/*
 * A WPF dialog that, once loaded, copies ImageFile to a numbered sibling file and passes both
 * paths to AnGdalNet.CreateCopy on a BackgroundWorker thread. Progress reported by that call is
 * marshalled back to the window's dispatcher, where it advances an AutoCAD ProgressMeter and
 * writes a percentage to the command line. The dialog closes itself with DialogResult true when
 * the call returns 0. If the worker throws, it shows the message and closes with false. ImageFile
 * must be set before the window loads.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Norrimex
{
    /// <summary>
    /// Interaction logic for AnOrthoPhotoUncDlg.xaml
    /// </summary>
    public partial class AnOrthoPhotoUncDlg : Window
    {
        /// <summary>
        /// Flag for RemoveMenu meaning the item is identified by its position rather than its
        /// command id.
        /// </summary>
        private const int MF_BYPOSITION = 0x400;

        [DllImport("User32")]
        public static extern int RemoveMenu(IntPtr hMenu, Int32 nPosition, Int32 wFlags);

        [DllImport("User32")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("User32")]
        public static extern int GetMenuItemCount(IntPtr hWnd);

        private string m_csImageFile;
        public string ImageFile
        {
            get { return m_csImageFile; }
            set { m_csImageFile = value; }
        }

        private Autodesk.AutoCAD.Runtime.ProgressMeter m_cProg = new Autodesk.AutoCAD.Runtime.ProgressMeter();
        public AnOrthoPhotoUncDlg()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Removes the last entry of the window's system menu. The window handle must already
        /// exist, because WindowInteropHelper.Handle is zero before the window's native handle is
        /// created.
        /// </summary>
        public void RemoveCloseButton()
        {
            try
            {
                System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(this);

                IntPtr hMenu = GetSystemMenu(wih.Handle, false);
                int n = GetMenuItemCount(hMenu);
                RemoveMenu(hMenu, (n - 1), MF_BYPOSITION);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }        

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {            
            DialogResult = true;
            Close();
        }

        public void DoEvents()
        {

            // A nested dispatcher frame runs until the background-priority ExitFrame callback
            // executes. Every queued item of higher priority, such as rendering and input, is
            // therefore processed before this returns.
            DispatcherFrame frame = new DispatcherFrame();

            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,

            new DispatcherOperationCallback(ExitFrame), frame);

            Dispatcher.PushFrame(frame);
        }

        public Object ExitFrame(Object f)
        {
            ((DispatcherFrame)f).Continue = false;            
            return null;
        }

        delegate int GDALProgressFunc(double dfComplete, string pszMessage, IntPtr pProgressArg);       

        /// <summary>
        /// Called by the conversion through the delegate. Returning 1 lets it continue, and under
        /// GDAL's progress convention the 0 returned on an exception asks it to stop.
        /// </summary>
        private int OnGDALProgressFunc(double dfComplete, string pszMessage, IntPtr pProgressArg)
        {
            try
            {
                // A complete report only stops the meter and prints no final percentage. Any other
                // call steps the meter once, whatever the fraction, and prints the truncated
                // percentage: 0.256 prints 25%.
                if (dfComplete == 1.0)
                {
                    Dispatcher.Invoke(new Action(() => m_cProg.Stop()));
                    return 1;
                }
                Dispatcher.Invoke(new Action(() =>
                {
                    m_cProg.MeterProgress();
                    Program.PromptMng.EditorWriteMessage(((int)(dfComplete*100)).ToString() + "%");
                    DoEvents();
                }));
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private void ProcessOrthoPhoto()
        {
            string csExt = System.IO.Path.GetExtension(ImageFile);

            // The copy is named after the image with a _1 suffix. If that file exists, the last
            // underscore segment of the _1 name is always "1", so the name moves to _2. File.Copy
            // overwrites any file already at the chosen path.
            string csFileCopyPath = System.IO.Path.GetDirectoryName(ImageFile) + @"\" + System.IO.Path.GetFileNameWithoutExtension(ImageFile) + "_1" + csExt;
            if (System.IO.File.Exists(csFileCopyPath))
            {
                string[] arFileName = System.IO.Path.GetFileNameWithoutExtension(csFileCopyPath).Split('_');
                int nLen = arFileName.Count();
                int nProg = System.Convert.ToInt16(arFileName[nLen - 1]);
                nProg++;
                csFileCopyPath = System.IO.Path.GetDirectoryName(ImageFile) + @"\" + System.IO.Path.GetFileNameWithoutExtension(ImageFile) + "_" + nProg.ToString() + csExt;
            }

            System.IO.File.Copy(ImageFile, csFileCopyPath, true);

            // Holding the delegate in a local for the whole synchronous CreateCopy call keeps it
            // from being collected while the call can still invoke it.
            GDALProgressFunc prFunc = new GDALProgressFunc(OnGDALProgressFunc);
            Dispatcher.Invoke(new Action(() => { m_cProg.Start("Conversion in progress"); m_cProg.SetLimit(100); }));
            int nRes=AnGdalNet.AnGdalNet.CreateCopy(csFileCopyPath, ImageFile, 1, prFunc);
            DoEvents();

            // A non-zero result leaves the dialog open. Only an exception reaches the error branch
            // of RunWorkerCompleted.
            if (nRes==0)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    DialogResult = true;
                    Close();
                }));
            }
        }

        /// <summary>
        /// The conversion runs on a worker thread once the window has loaded. DialogResult and
        /// Close are then called through the dispatcher on the UI thread.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            BackgroundWorker _backGroundWorker = new BackgroundWorker();
            _backGroundWorker.DoWork += (obj, evt) =>
            {
                ProcessOrthoPhoto();
            };
            _backGroundWorker.RunWorkerCompleted += (obj, evt) =>
            {
                if (evt.Error != null)
                {
                    MessageBox.Show(evt.Error.Message);
                    DialogResult = false;
                    Close();
                }
            };
            _backGroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Pressing Enter in the text box acts like the OK button.
        /// </summary>
        private void m_txtValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                m_btnOk_Click(null, null);
            }
        }
    }
}
