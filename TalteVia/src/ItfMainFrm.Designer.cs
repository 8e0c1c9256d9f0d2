namespace TalteVia
{
    partial class ItfMainFrm
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItfMainFrm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_cPnlMain = new TalteVia.GradientPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.m_lblTitolo = new System.Windows.Forms.Label();
            this.m_cPanel = new TalteVia.GradientPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.m_linkFindPFByCoord = new System.Windows.Forms.LinkLabel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.m_linkNewPF = new System.Windows.Forms.LinkLabel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.m_linkCreaMono = new System.Windows.Forms.LinkLabel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.m_linkFindMonografie = new System.Windows.Forms.LinkLabel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.m_linkPuntiNoti = new System.Windows.Forms.LinkLabel();
            this.m_linkClose = new System.Windows.Forms.LinkLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_linkFindMis = new System.Windows.Forms.LinkLabel();
            this.m_linkFindPF = new System.Windows.Forms.LinkLabel();
            this.panel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.m_cPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "edit-find_22x22.png");
            this.imageList1.Images.SetKeyName(1, "system-software-update_22x22.png");
            this.imageList1.Images.SetKeyName(2, "find_22x22.png");
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Gray;
            this.panel4.Controls.Add(this.label1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.m_cPnlMain);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // m_cPnlMain
            // 
            this.m_cPnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.m_cPnlMain.BorderWidth = 1;
            this.m_cPnlMain.ColorA = System.Drawing.Color.White;
            this.m_cPnlMain.ColorB = System.Drawing.Color.White;
            this.m_cPnlMain.ForeColor = System.Drawing.Color.White;
            this.m_cPnlMain.GradientFillStyle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            resources.ApplyResources(this.m_cPnlMain, "m_cPnlMain");
            this.m_cPnlMain.Name = "m_cPnlMain";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel5.Controls.Add(this.m_lblTitolo);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // m_lblTitolo
            // 
            resources.ApplyResources(this.m_lblTitolo, "m_lblTitolo");
            this.m_lblTitolo.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitolo.ForeColor = System.Drawing.Color.Black;
            this.m_lblTitolo.Name = "m_lblTitolo";
            // 
            // m_cPanel
            // 
            this.m_cPanel.BorderColor = System.Drawing.Color.White;
            this.m_cPanel.BorderWidth = 1;
            this.m_cPanel.ColorA = System.Drawing.Color.White;
            this.m_cPanel.ColorB = System.Drawing.Color.White;
            this.m_cPanel.Controls.Add(this.panel10);
            this.m_cPanel.Controls.Add(this.m_linkFindPFByCoord);
            this.m_cPanel.Controls.Add(this.panel9);
            this.m_cPanel.Controls.Add(this.m_linkNewPF);
            this.m_cPanel.Controls.Add(this.panel8);
            this.m_cPanel.Controls.Add(this.m_linkCreaMono);
            this.m_cPanel.Controls.Add(this.panel7);
            this.m_cPanel.Controls.Add(this.m_linkFindMonografie);
            this.m_cPanel.Controls.Add(this.panel6);
            this.m_cPanel.Controls.Add(this.m_linkPuntiNoti);
            this.m_cPanel.Controls.Add(this.m_linkClose);
            this.m_cPanel.Controls.Add(this.panel3);
            this.m_cPanel.Controls.Add(this.panel2);
            this.m_cPanel.Controls.Add(this.panel1);
            this.m_cPanel.Controls.Add(this.m_linkFindMis);
            this.m_cPanel.Controls.Add(this.m_linkFindPF);
            this.m_cPanel.GradientFillStyle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            resources.ApplyResources(this.m_cPanel, "m_cPanel");
            this.m_cPanel.Name = "m_cPanel";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // m_linkNewPF
            // 
            this.m_linkNewPF.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkNewPF.BackColor = System.Drawing.Color.White;
            this.m_linkNewPF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_linkNewPF.DisabledLinkColor = System.Drawing.Color.White;
            resources.ApplyResources(this.m_linkNewPF, "m_linkNewPF");
            this.m_linkNewPF.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkNewPF.ImageList = this.imageList1;
            this.m_linkNewPF.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_linkNewPF.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkNewPF.Name = "m_linkNewPF";
            this.m_linkNewPF.TabStop = true;
            this.m_linkNewPF.UseCompatibleTextRendering = true;
            this.m_linkNewPF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkNewPF_LinkClicked);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // m_linkCreaMono
            // 
            this.m_linkCreaMono.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkCreaMono.BackColor = System.Drawing.Color.White;
            this.m_linkCreaMono.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_linkCreaMono.DisabledLinkColor = System.Drawing.Color.White;
            resources.ApplyResources(this.m_linkCreaMono, "m_linkCreaMono");
            this.m_linkCreaMono.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkCreaMono.ImageList = this.imageList1;
            this.m_linkCreaMono.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_linkCreaMono.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkCreaMono.Name = "m_linkCreaMono";
            this.m_linkCreaMono.TabStop = true;
            this.m_linkCreaMono.UseCompatibleTextRendering = true;
            this.m_linkCreaMono.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkCreaMono_LinkClicked);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // m_linkFindMonografie
            // 
            this.m_linkFindMonografie.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindMonografie.BackColor = System.Drawing.Color.White;
            this.m_linkFindMonografie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_linkFindMonografie.DisabledLinkColor = System.Drawing.Color.White;
            resources.ApplyResources(this.m_linkFindMonografie, "m_linkFindMonografie");
            this.m_linkFindMonografie.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindMonografie.ImageList = this.imageList1;
            this.m_linkFindMonografie.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_linkFindMonografie.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindMonografie.Name = "m_linkFindMonografie";
            this.m_linkFindMonografie.TabStop = true;
            this.m_linkFindMonografie.UseCompatibleTextRendering = true;
            this.m_linkFindMonografie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkFindMonografie_LinkClicked);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // m_linkPuntiNoti
            // 
            this.m_linkPuntiNoti.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkPuntiNoti.BackColor = System.Drawing.Color.White;
            this.m_linkPuntiNoti.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_linkPuntiNoti.DisabledLinkColor = System.Drawing.Color.White;
            resources.ApplyResources(this.m_linkPuntiNoti, "m_linkPuntiNoti");
            this.m_linkPuntiNoti.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkPuntiNoti.ImageList = this.imageList1;
            this.m_linkPuntiNoti.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_linkPuntiNoti.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkPuntiNoti.Name = "m_linkPuntiNoti";
            this.m_linkPuntiNoti.TabStop = true;
            this.m_linkPuntiNoti.UseCompatibleTextRendering = true;
            this.m_linkPuntiNoti.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkPuntiNoti_LinkClicked);
            // 
            // m_linkClose
            // 
            this.m_linkClose.ActiveLinkColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_linkClose, "m_linkClose");
            this.m_linkClose.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_linkClose.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkClose.Name = "m_linkClose";
            this.m_linkClose.TabStop = true;
            this.m_linkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkClose_LinkClicked);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // m_linkFindMis
            // 
            this.m_linkFindMis.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindMis.BackColor = System.Drawing.Color.White;
            this.m_linkFindMis.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_linkFindMis.DisabledLinkColor = System.Drawing.Color.White;
            resources.ApplyResources(this.m_linkFindMis, "m_linkFindMis");
            this.m_linkFindMis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindMis.ImageList = this.imageList1;
            this.m_linkFindMis.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_linkFindMis.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindMis.Name = "m_linkFindMis";
            this.m_linkFindMis.TabStop = true;
            this.m_linkFindMis.UseCompatibleTextRendering = true;
            this.m_linkFindMis.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkFindMis_LinkClicked);
            // 
            // m_linkFindPF
            // 
            this.m_linkFindPF.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindPF.BackColor = System.Drawing.Color.White;
            this.m_linkFindPF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_linkFindPF.DisabledLinkColor = System.Drawing.Color.White;
            resources.ApplyResources(this.m_linkFindPF, "m_linkFindPF");
            this.m_linkFindPF.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindPF.ImageList = this.imageList1;
            this.m_linkFindPF.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_linkFindPF.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindPF.Name = "m_linkFindPF";
            this.m_linkFindPF.UseCompatibleTextRendering = true;
            this.m_linkFindPF.Click += new System.EventHandler(this.m_linkFindPF_Click);
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // m_linkFindPFByCoord
            // 
            this.m_linkFindPFByCoord.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindPFByCoord.BackColor = System.Drawing.Color.White;
            this.m_linkFindPFByCoord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_linkFindPFByCoord.DisabledLinkColor = System.Drawing.Color.White;
            resources.ApplyResources(this.m_linkFindPFByCoord, "m_linkFindPFByCoord");
            this.m_linkFindPFByCoord.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindPFByCoord.ImageList = this.imageList1;
            this.m_linkFindPFByCoord.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_linkFindPFByCoord.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.m_linkFindPFByCoord.Name = "m_linkFindPFByCoord";
            this.m_linkFindPFByCoord.TabStop = true;
            this.m_linkFindPFByCoord.UseCompatibleTextRendering = true;
            this.m_linkFindPFByCoord.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkFindPFByCoord_LinkClicked);
            // 
            // ItfMainFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.m_cPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ItfMainFrm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ItfMainFrm_Load);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.m_cPanel.ResumeLayout(false);
            this.m_cPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.LinkLabel m_linkFindPF;
        private System.Windows.Forms.ImageList imageList1;
        private GradientPanel m_cPnlMain;
        private System.Windows.Forms.LinkLabel m_linkFindMis;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.LinkLabel m_linkClose;
        protected GradientPanel m_cPanel;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label m_lblTitolo;
        private System.Drawing.Color m_cColorEnable = System.Drawing.Color.FromArgb(232, 232, 232);
        private System.Drawing.Color m_cColorDisable = System.Drawing.Color.White;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.LinkLabel m_linkPuntiNoti;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.LinkLabel m_linkFindMonografie;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.LinkLabel m_linkCreaMono;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.LinkLabel m_linkNewPF;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.LinkLabel m_linkFindPFByCoord;

    }
}
