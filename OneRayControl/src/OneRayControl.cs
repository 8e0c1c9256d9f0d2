/*
 * Hosts a OneRayWrap inside a WinForms user control and relays sizing, painting and mouse input to
 * it. Create builds the wrap, applies the plugin path if one was set, and passes the control's
 * window handle and size to Init. The event overrides do nothing until then because each checks
 * the field for null. Most public members call straight through to the wrap without that check, so
 * they need Create to have run first.
 */
using System;
using System.Windows.Forms;
using OneGeomLib;

namespace OneRayControl
{
    public partial class OneRayControl : UserControl
    {
        /// <summary>
        /// Null until Create runs; every other member reads it.
        /// </summary>
        private OneRayWrap m_cOneRay = null;
        public OneRayWrap OneRayWrap { get { return m_cOneRay; } }

        /// <summary>
        /// Only Create reads this, so it must be set before Create to have any effect; an empty
        /// value means no plugin path is passed.
        /// </summary>
        private string m_csPluginPath = "";
        public string PluginPath  { set { m_csPluginPath = value; } }

        public OneRayControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a new wrap on each call and replaces any earlier one in the field. Reading
        /// this.Handle creates the window handle if it does not exist yet. On failure the message
        /// is shown to the user and the exception still reaches the caller.
        /// </summary>
        public void Create(int nWidth, int nHeight, int nVal)
        {
            try
            {
                m_cOneRay = new OneRayWrap();
                // The path is applied before Init is called.
                if (!string.IsNullOrEmpty(m_csPluginPath))
                {
                    m_cOneRay.SetPluginPath(m_csPluginPath);
                }
                m_cOneRay.Init(this.Handle, nWidth, nHeight, nVal);
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            }
            catch(System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Calls Paint directly after ZoomExt, so the new view is drawn without waiting for a paint
        /// message.
        /// </summary>
        public void ZoomExt()
        {
            m_cOneRay.ZoomExt();
            m_cOneRay.Paint();
        }

        public int GetVer()
        {
            return m_cOneRay.GetVer();
        }

        public int SetFilter(string csFilter)
        {
            return m_cOneRay.SetFilter(csFilter);
        }

        public int PenSize
        {
            get { return m_cOneRay.PenSize; }
            set { m_cOneRay.PenSize = value; }
        }

        public int PenColor
        {
            get { return m_cOneRay.PenColor; }
            set { m_cOneRay.PenColor = value; }
        }

        public void ShowHiddenObject()
        {
            m_cOneRay.ShowHiddenObjects();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Resizes that happen before Create are skipped here rather than reaching a null wrap.
            if(m_cOneRay != null)
            {
                m_cOneRay.Resize(this.Width, this.Height);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (m_cOneRay != null)
            {
                m_cOneRay.Resize(this.Width, this.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            if (m_cOneRay != null)
            {
                m_cOneRay.Paint();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (m_cOneRay != null)
            {
                m_cOneRay.MouseMove(e.X, e.Y);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Buttons are coded 1 for left, 2 for right and 3 for middle; any other button, such
            // as XButton1, is sent as 0. The double-click and button-up handlers use the same
            // mapping.
            int nButton = 0;
            if (e.Button == MouseButtons.Left) nButton = 1;
            else if (e.Button == MouseButtons.Right) nButton = 2;
            else if (e.Button == MouseButtons.Middle) nButton = 3;

            if (m_cOneRay != null)
            {
                m_cOneRay.MouseDown(nButton, e.X, e.Y);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            int nButton = 0;
            if (e.Button == MouseButtons.Left) nButton = 1;
            else if (e.Button == MouseButtons.Right) nButton = 2;
            else if (e.Button == MouseButtons.Middle) nButton = 3;

            if (m_cOneRay != null)
            {
                m_cOneRay.MouseDblCick(nButton, e.X, e.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            int nButton = 0;
            if (e.Button == MouseButtons.Left) nButton = 1;
            else if (e.Button == MouseButtons.Right) nButton = 2;
            else if (e.Button == MouseButtons.Middle) nButton = 3;

            if (m_cOneRay != null)
            {
                m_cOneRay.MouseUp(nButton, e.X, e.Y);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (m_cOneRay != null)
            {
                // Delta is passed unchanged, so one wheel notch usually arrives as 120 or -120.
                m_cOneRay.MouseWheel(e.Delta, e.X, e.Y);
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////
        //Special Scene Graph Functions
        /////////////////////////////////////////////////////////////////////////////////////
        public OneStatus NodeLightAdd(UIntPtr hLight)
        {
            return m_cOneRay.NodeLightAdd(hLight);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Unlike the other pass-through members, this one tolerates a missing wrap and returns
        /// UIntPtr.Zero instead.
        /// </summary>
        public UIntPtr NodeLightGet(string csName)
        {
            if (m_cOneRay == null) return UIntPtr.Zero;

            return m_cOneRay.NodeLightGet(csName);
        }
    }
}
