namespace GeoCalc
{
    partial class GcMainFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GcMainFrm));
            this.m_cLinkGeoUTM = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_lblTitolo = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_linkFileFormat = new System.Windows.Forms.LinkLabel();
            this.m_linkFilesConvert = new System.Windows.Forms.LinkLabel();
            this.m_linkConvertFilesTfw = new System.Windows.Forms.LinkLabel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.m_linkWGS84Cass = new System.Windows.Forms.LinkLabel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.m_linkCassWGS84 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.m_cLinkCartToGeo = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_cLinkGesDec = new System.Windows.Forms.LinkLabel();
            this.m_cLinkGeoGauss = new System.Windows.Forms.LinkLabel();
            this.m_cLinkGaussGeo = new System.Windows.Forms.LinkLabel();
            this.m_cLinkUTMGeo = new System.Windows.Forms.LinkLabel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.m_BtnClose = new System.Windows.Forms.Button();
            this.m_cPnlMain = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cLinkGeoUTM
            // 
            this.m_cLinkGeoUTM.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_cLinkGeoUTM.BackColor = System.Drawing.Color.Gainsboro;
            this.m_cLinkGeoUTM.DisabledLinkColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.m_cLinkGeoUTM, "m_cLinkGeoUTM");
            this.m_cLinkGeoUTM.ForeColor = System.Drawing.Color.White;
            this.m_cLinkGeoUTM.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_cLinkGeoUTM.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_cLinkGeoUTM.Name = "m_cLinkGeoUTM";
            this.m_cLinkGeoUTM.TabStop = true;
            this.m_cLinkGeoUTM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_cLinkGeoUTM_LinkClicked);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.m_lblTitolo);
            this.panel1.Name = "panel1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // m_lblTitolo
            // 
            resources.ApplyResources(this.m_lblTitolo, "m_lblTitolo");
            this.m_lblTitolo.ForeColor = System.Drawing.Color.Black;
            this.m_lblTitolo.Name = "m_lblTitolo";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.m_linkFileFormat);
            this.panel2.Controls.Add(this.m_linkFilesConvert);
            this.panel2.Controls.Add(this.m_linkConvertFilesTfw);
            this.panel2.Controls.Add(this.panel11);
            this.panel2.Controls.Add(this.m_linkWGS84Cass);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.m_linkCassWGS84);
            this.panel2.Controls.Add(this.linkLabel2);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.m_cLinkCartToGeo);
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.m_cLinkGesDec);
            this.panel2.Controls.Add(this.m_cLinkGeoGauss);
            this.panel2.Controls.Add(this.m_cLinkGaussGeo);
            this.panel2.Controls.Add(this.m_cLinkUTMGeo);
            this.panel2.Controls.Add(this.m_cLinkGeoUTM);
            this.panel2.Name = "panel2";
            // 
            // m_linkFileFormat
            // 
            this.m_linkFileFormat.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_linkFileFormat.BackColor = System.Drawing.Color.Gainsboro;
            this.m_linkFileFormat.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_linkFileFormat, "m_linkFileFormat");
            this.m_linkFileFormat.ForeColor = System.Drawing.Color.White;
            this.m_linkFileFormat.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_linkFileFormat.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_linkFileFormat.Name = "m_linkFileFormat";
            this.m_linkFileFormat.TabStop = true;
            this.m_linkFileFormat.Tag = "0";
            this.m_linkFileFormat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkFileFormat_LinkClicked);
            // 
            // m_linkFilesConvert
            // 
            this.m_linkFilesConvert.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_linkFilesConvert.BackColor = System.Drawing.Color.Gainsboro;
            this.m_linkFilesConvert.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_linkFilesConvert, "m_linkFilesConvert");
            this.m_linkFilesConvert.ForeColor = System.Drawing.Color.White;
            this.m_linkFilesConvert.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_linkFilesConvert.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_linkFilesConvert.Name = "m_linkFilesConvert";
            this.m_linkFilesConvert.TabStop = true;
            this.m_linkFilesConvert.Tag = "0";
            this.m_linkFilesConvert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkFilesConvert_LinkClicked);
            // 
            // m_linkConvertFilesTfw
            // 
            this.m_linkConvertFilesTfw.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_linkConvertFilesTfw.BackColor = System.Drawing.Color.Gainsboro;
            this.m_linkConvertFilesTfw.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_linkConvertFilesTfw, "m_linkConvertFilesTfw");
            this.m_linkConvertFilesTfw.ForeColor = System.Drawing.Color.White;
            this.m_linkConvertFilesTfw.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_linkConvertFilesTfw.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_linkConvertFilesTfw.Name = "m_linkConvertFilesTfw";
            this.m_linkConvertFilesTfw.TabStop = true;
            this.m_linkConvertFilesTfw.Click += new System.EventHandler(this.m_linkConvertFilesTfw_Click);
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // m_linkWGS84Cass
            // 
            this.m_linkWGS84Cass.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_linkWGS84Cass.BackColor = System.Drawing.Color.Gainsboro;
            this.m_linkWGS84Cass.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_linkWGS84Cass, "m_linkWGS84Cass");
            this.m_linkWGS84Cass.ForeColor = System.Drawing.Color.White;
            this.m_linkWGS84Cass.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_linkWGS84Cass.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_linkWGS84Cass.Name = "m_linkWGS84Cass";
            this.m_linkWGS84Cass.TabStop = true;
            this.m_linkWGS84Cass.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkWGS84Cass_LinkClicked);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // m_linkCassWGS84
            // 
            this.m_linkCassWGS84.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_linkCassWGS84.BackColor = System.Drawing.Color.Gainsboro;
            this.m_linkCassWGS84.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_linkCassWGS84, "m_linkCassWGS84");
            this.m_linkCassWGS84.ForeColor = System.Drawing.Color.White;
            this.m_linkCassWGS84.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_linkCassWGS84.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_linkCassWGS84.Name = "m_linkCassWGS84";
            this.m_linkCassWGS84.TabStop = true;
            this.m_linkCassWGS84.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkCassWGS84_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.ActiveLinkColor = System.Drawing.Color.Silver;
            this.linkLabel2.BackColor = System.Drawing.Color.Gainsboro;
            this.linkLabel2.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.ForeColor = System.Drawing.Color.White;
            this.linkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel2.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // m_cLinkCartToGeo
            // 
            this.m_cLinkCartToGeo.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_cLinkCartToGeo.BackColor = System.Drawing.Color.Gainsboro;
            this.m_cLinkCartToGeo.DisabledLinkColor = System.Drawing.Color.CornflowerBlue;
            resources.ApplyResources(this.m_cLinkCartToGeo, "m_cLinkCartToGeo");
            this.m_cLinkCartToGeo.ForeColor = System.Drawing.Color.White;
            this.m_cLinkCartToGeo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_cLinkCartToGeo.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_cLinkCartToGeo.Name = "m_cLinkCartToGeo";
            this.m_cLinkCartToGeo.TabStop = true;
            this.m_cLinkCartToGeo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_cLinkCartToGeo_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.Silver;
            this.linkLabel1.BackColor = System.Drawing.Color.Gainsboro;
            this.linkLabel1.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.ForeColor = System.Drawing.Color.White;
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // m_cLinkGesDec
            // 
            this.m_cLinkGesDec.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_cLinkGesDec.BackColor = System.Drawing.Color.Gainsboro;
            this.m_cLinkGesDec.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_cLinkGesDec, "m_cLinkGesDec");
            this.m_cLinkGesDec.ForeColor = System.Drawing.Color.White;
            this.m_cLinkGesDec.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_cLinkGesDec.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_cLinkGesDec.Name = "m_cLinkGesDec";
            this.m_cLinkGesDec.TabStop = true;
            this.m_cLinkGesDec.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_cLinkGesDec_LinkClicked);
            // 
            // m_cLinkGeoGauss
            // 
            this.m_cLinkGeoGauss.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_cLinkGeoGauss.BackColor = System.Drawing.Color.Gainsboro;
            this.m_cLinkGeoGauss.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_cLinkGeoGauss, "m_cLinkGeoGauss");
            this.m_cLinkGeoGauss.ForeColor = System.Drawing.Color.White;
            this.m_cLinkGeoGauss.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_cLinkGeoGauss.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_cLinkGeoGauss.Name = "m_cLinkGeoGauss";
            this.m_cLinkGeoGauss.TabStop = true;
            this.m_cLinkGeoGauss.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_cLinkGeoGauss_LinkClicked);
            // 
            // m_cLinkGaussGeo
            // 
            this.m_cLinkGaussGeo.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_cLinkGaussGeo.BackColor = System.Drawing.Color.Gainsboro;
            this.m_cLinkGaussGeo.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_cLinkGaussGeo, "m_cLinkGaussGeo");
            this.m_cLinkGaussGeo.ForeColor = System.Drawing.Color.White;
            this.m_cLinkGaussGeo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_cLinkGaussGeo.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_cLinkGaussGeo.Name = "m_cLinkGaussGeo";
            this.m_cLinkGaussGeo.TabStop = true;
            this.m_cLinkGaussGeo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_cLinkGaussGeo_LinkClicked);
            // 
            // m_cLinkUTMGeo
            // 
            this.m_cLinkUTMGeo.ActiveLinkColor = System.Drawing.Color.Silver;
            this.m_cLinkUTMGeo.BackColor = System.Drawing.Color.Gainsboro;
            this.m_cLinkUTMGeo.DisabledLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_cLinkUTMGeo, "m_cLinkUTMGeo");
            this.m_cLinkUTMGeo.ForeColor = System.Drawing.Color.White;
            this.m_cLinkUTMGeo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_cLinkUTMGeo.LinkColor = System.Drawing.Color.FromArgb(73, 118, 177);
            this.m_cLinkUTMGeo.Name = "m_cLinkUTMGeo";
            this.m_cLinkUTMGeo.TabStop = true;
            this.m_cLinkUTMGeo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_cLinkUTMGeo_LinkClicked);
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel8.Name = "panel8";
            // 
            // m_BtnClose
            // 
            resources.ApplyResources(this.m_BtnClose, "m_BtnClose");
            this.m_BtnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_BtnClose.Name = "m_BtnClose";
            this.m_BtnClose.UseVisualStyleBackColor = false;
            this.m_BtnClose.Click += new System.EventHandler(this.m_BtnClose_Click);
            // 
            // m_cPnlMain
            // 
            resources.ApplyResources(this.m_cPnlMain, "m_cPnlMain");
            this.m_cPnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_cPnlMain.Name = "m_cPnlMain";
            // 
            // GcMainFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_BtnClose);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.m_cPnlMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GcMainFrm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.GcMainFrm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LinkLabel m_cLinkGeoUTM;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label m_lblTitolo;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button m_BtnClose;
        private System.Windows.Forms.LinkLabel m_cLinkUTMGeo;
        private System.Windows.Forms.LinkLabel m_cLinkGaussGeo;
        private System.Windows.Forms.LinkLabel m_cLinkGesDec;
        private System.Windows.Forms.LinkLabel m_cLinkGeoGauss;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.LinkLabel m_cLinkCartToGeo;
        private System.Windows.Forms.LinkLabel m_linkWGS84Cass;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.LinkLabel m_linkCassWGS84;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.LinkLabel m_linkConvertFilesTfw;
        private System.Windows.Forms.LinkLabel m_linkFilesConvert;
        private System.Windows.Forms.Panel m_cPnlMain;
        private System.Windows.Forms.LinkLabel m_linkFileFormat;
    }
}
