using System;
using System.Windows.Forms;
using System.Drawing;

namespace ActivationKeyCode
{
    partial class ActivationFrm
    {
        /// <summary>
        /// Required variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null; //required variable

        /// <summary>
        /// Clean all used resurces.
        /// </summary>
        /// <param name="disposing">true se le componenti gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose( bool disposing ) //Clean all used resurces
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method
        /// Do not modify this method in the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationFrm));
            this.m_pnlHeader = new System.Windows.Forms.Panel();
            this.m_pbHeader = new System.Windows.Forms.PictureBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_lblProgName = new System.Windows.Forms.Label();
            this.m_txtUserKey = new System.Windows.Forms.TextBox();
            this.m_txtCalcKey = new System.Windows.Forms.TextBox();
            this.m_lblSerialNo = new System.Windows.Forms.Label();
            this.m_txtUserCode = new System.Windows.Forms.TextBox();
            this.m_lblUserCode = new System.Windows.Forms.Label();
            this.m_cmdSearchPrice = new System.Windows.Forms.Button();
            this.m_cmdInversePrice = new System.Windows.Forms.Button();
            this.m_cmdRecordLicenseData = new System.Windows.Forms.Button();
            this.m_cmdEsci = new System.Windows.Forms.Button();
            this.m_pnlUserCode = new System.Windows.Forms.Panel();
            this.m_lbCodeInfo = new System.Windows.Forms.Label();
            this.m_pnlClient = new System.Windows.Forms.Panel();
            this.m_cmdDemo = new System.Windows.Forms.Button();
            this.m_lbDemoExpireData = new System.Windows.Forms.Label();
            this.m_pbInformazioniContattare = new System.Windows.Forms.PictureBox();
            this.m_cmdInformazioniContattare = new System.Windows.Forms.Label();
            this.m_lblInfoSerial = new System.Windows.Forms.LinkLabel();
            this.m_lbInfoSerial = new System.Windows.Forms.Label();
            this.m_pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbHeader)).BeginInit();
            this.m_pnlUserCode.SuspendLayout();
            this.m_pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInformazioniContattare)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pnlHeader
            // 
            this.m_pnlHeader.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pnlHeader.Controls.Add(this.m_pbHeader);
            this.m_pnlHeader.Controls.Add(this.m_lblTitle);
            this.m_pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.m_pnlHeader.Name = "m_pnlHeader";
            this.m_pnlHeader.Size = new System.Drawing.Size(661, 76);
            this.m_pnlHeader.TabIndex = 0;
            // 
            // m_pbHeader
            // 
            this.m_pbHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pbHeader.BackColor = System.Drawing.Color.Transparent;
            this.m_pbHeader.ErrorImage = null;
            this.m_pbHeader.Image = ((System.Drawing.Image)(resources.GetObject("m_pbHeader.Image")));
            this.m_pbHeader.Location = new System.Drawing.Point(583, 5);
            this.m_pbHeader.Name = "m_pbHeader";
            this.m_pbHeader.Size = new System.Drawing.Size(64, 64);
            this.m_pbHeader.TabIndex = 1;
            this.m_pbHeader.TabStop = false;
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.Black;
            this.m_lblTitle.Location = new System.Drawing.Point(12, 19);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(225, 33);
            this.m_lblTitle.TabIndex = 0;
            this.m_lblTitle.Text = "LorleFen";
            // 
            // m_lblProgName
            // 
            this.m_lblProgName.AutoSize = true;
            this.m_lblProgName.Location = new System.Drawing.Point(128, 96);
            this.m_lblProgName.Name = "m_lblProgName";
            this.m_lblProgName.Size = new System.Drawing.Size(39, 13);
            this.m_lblProgName.TabIndex = 1;
            this.m_lblProgName.Text = "ProgN";
            // 
            // m_txtUserKey
            // 
            this.m_txtUserKey.Location = new System.Drawing.Point(173, 93);
            this.m_txtUserKey.Name = "m_txtUserKey";
            this.m_txtUserKey.Size = new System.Drawing.Size(316, 20);
            this.m_txtUserKey.TabIndex = 2;
            // 
            // m_txtCalcKey
            // 
            this.m_txtCalcKey.Location = new System.Drawing.Point(102, 16);
            this.m_txtCalcKey.Name = "m_txtCalcKey";
            this.m_txtCalcKey.Size = new System.Drawing.Size(316, 20);
            this.m_txtCalcKey.TabIndex = 4;
            // 
            // m_lblSerialNo
            // 
            this.m_lblSerialNo.AutoSize = true;
            this.m_lblSerialNo.Location = new System.Drawing.Point(14, 19);
            this.m_lblSerialNo.Name = "m_lblSerialNo";
            this.m_lblSerialNo.Size = new System.Drawing.Size(82, 13);
            this.m_lblSerialNo.TabIndex = 3;
            this.m_lblSerialNo.Text = "Serial number:";
            // 
            // m_txtUserCode
            // 
            this.m_txtUserCode.Location = new System.Drawing.Point(102, 49);
            this.m_txtUserCode.Name = "m_txtUserCode";
            this.m_txtUserCode.Size = new System.Drawing.Size(316, 20);
            this.m_txtUserCode.TabIndex = 6;
            // 
            // m_lblUserCode
            // 
            this.m_lblUserCode.AutoSize = true;
            this.m_lblUserCode.Location = new System.Drawing.Point(2, 52);
            this.m_lblUserCode.Name = "m_lblUserCode";
            this.m_lblUserCode.Size = new System.Drawing.Size(94, 13);
            this.m_lblUserCode.TabIndex = 5;
            this.m_lblUserCode.Text = "8CifreManScad:";
            // 
            // m_cmdSearchPrice
            // 
            this.m_cmdSearchPrice.BackColor = System.Drawing.Color.DarkOrange;
            this.m_cmdSearchPrice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_cmdSearchPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmdSearchPrice.ForeColor = System.Drawing.Color.White;
            this.m_cmdSearchPrice.Location = new System.Drawing.Point(502, 87);
            this.m_cmdSearchPrice.Name = "m_cmdSearchPrice";
            this.m_cmdSearchPrice.Size = new System.Drawing.Size(126, 31);
            this.m_cmdSearchPrice.TabIndex = 10;
            this.m_cmdSearchPrice.Text = "CercaRich";
            this.m_cmdSearchPrice.UseVisualStyleBackColor = false;
            this.m_cmdSearchPrice.Click += new System.EventHandler(this.m_cBtnAttInternet_Click);
            // 
            // m_cmdInversePrice
            // 
            this.m_cmdInversePrice.BackColor = System.Drawing.Color.DarkOrange;
            this.m_cmdInversePrice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_cmdInversePrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmdInversePrice.ForeColor = System.Drawing.Color.White;
            this.m_cmdInversePrice.Location = new System.Drawing.Point(348, 271);
            this.m_cmdInversePrice.Name = "m_cmdInversePrice";
            this.m_cmdInversePrice.Size = new System.Drawing.Size(124, 31);
            this.m_cmdInversePrice.TabIndex = 11;
            this.m_cmdInversePrice.Text = "InverseRich";
            this.m_cmdInversePrice.UseVisualStyleBackColor = false;
            this.m_cmdInversePrice.Click += new System.EventHandler(this.m_cmdInverse_Click);
            // 
            // m_cmdRecordLicenseData
            // 
            this.m_cmdRecordLicenseData.BackColor = System.Drawing.Color.DarkOrange;
            this.m_cmdRecordLicenseData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_cmdRecordLicenseData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmdRecordLicenseData.ForeColor = System.Drawing.Color.White;
            this.m_cmdRecordLicenseData.Location = new System.Drawing.Point(502, 138);
            this.m_cmdRecordLicenseData.Name = "m_cmdRecordLicenseData";
            this.m_cmdRecordLicenseData.Size = new System.Drawing.Size(126, 31);
            this.m_cmdRecordLicenseData.TabIndex = 12;
            this.m_cmdRecordLicenseData.Text = "CalcChiave";
            this.m_cmdRecordLicenseData.UseVisualStyleBackColor = false;
            this.m_cmdRecordLicenseData.Click += new System.EventHandler(this.m_cmdRecordLicenseData_Click);
            // 
            // m_cmdEsci
            // 
            this.m_cmdEsci.BackColor = System.Drawing.Color.DarkOrange;
            this.m_cmdEsci.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_cmdEsci.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmdEsci.ForeColor = System.Drawing.Color.White;
            this.m_cmdEsci.Location = new System.Drawing.Point(502, 271);
            this.m_cmdEsci.Name = "m_cmdEsci";
            this.m_cmdEsci.Size = new System.Drawing.Size(129, 31);
            this.m_cmdEsci.TabIndex = 13;
            this.m_cmdEsci.Text = "Esci";
            this.m_cmdEsci.UseVisualStyleBackColor = false;
            this.m_cmdEsci.Click += new System.EventHandler(this.m_cBtnEsci_Click);
            // 
            // m_pnlUserCode
            // 
            this.m_pnlUserCode.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlUserCode.Controls.Add(this.m_txtCalcKey);
            this.m_pnlUserCode.Controls.Add(this.m_lblSerialNo);
            this.m_pnlUserCode.Controls.Add(this.m_lblUserCode);
            this.m_pnlUserCode.Controls.Add(this.m_txtUserCode);
            this.m_pnlUserCode.Location = new System.Drawing.Point(71, 122);
            this.m_pnlUserCode.Name = "m_pnlUserCode";
            this.m_pnlUserCode.Size = new System.Drawing.Size(426, 81);
            this.m_pnlUserCode.TabIndex = 14;
            // 
            // m_lbCodeInfo
            // 
            this.m_lbCodeInfo.AutoSize = true;
            this.m_lbCodeInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbCodeInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lbCodeInfo.Location = new System.Drawing.Point(81, 20);
            this.m_lbCodeInfo.Name = "m_lbCodeInfo";
            this.m_lbCodeInfo.Size = new System.Drawing.Size(545, 36);
            this.m_lbCodeInfo.TabIndex = 15;
            this.m_lbCodeInfo.Text = "Se si conosce il codice inverire il otale delle cifre e confermare in caso contrar" +
    "io calcolare il codice";
            // 
            // m_pnlClient
            // 
            this.m_pnlClient.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_pnlClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pnlClient.Controls.Add(this.m_cmdDemo);
            this.m_pnlClient.Controls.Add(this.m_lbDemoExpireData);
            this.m_pnlClient.Controls.Add(this.m_pbInformazioniContattare);
            this.m_pnlClient.Controls.Add(this.m_cmdInformazioniContattare);
            this.m_pnlClient.Controls.Add(this.m_cmdInversePrice);
            this.m_pnlClient.Controls.Add(this.m_cmdRecordLicenseData);
            this.m_pnlClient.Controls.Add(this.m_cmdEsci);
            this.m_pnlClient.Controls.Add(this.m_lblInfoSerial);
            this.m_pnlClient.Controls.Add(this.m_lbInfoSerial);
            this.m_pnlClient.Controls.Add(this.m_lbCodeInfo);
            this.m_pnlClient.Controls.Add(this.m_pnlUserCode);
            this.m_pnlClient.Controls.Add(this.m_txtUserKey);
            this.m_pnlClient.Controls.Add(this.m_lblProgName);
            this.m_pnlClient.Controls.Add(this.m_cmdSearchPrice);
            this.m_pnlClient.Location = new System.Drawing.Point(0, 75);
            this.m_pnlClient.Name = "m_pnlClient";
            this.m_pnlClient.Size = new System.Drawing.Size(661, 320);
            this.m_pnlClient.TabIndex = 16;
            // 
            // m_cmdDemo
            // 
            this.m_cmdDemo.BackColor = System.Drawing.Color.DarkOrange;
            this.m_cmdDemo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_cmdDemo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmdDemo.ForeColor = System.Drawing.Color.White;
            this.m_cmdDemo.Location = new System.Drawing.Point(71, 271);
            this.m_cmdDemo.Name = "m_cmdDemo";
            this.m_cmdDemo.Size = new System.Drawing.Size(124, 31);
            this.m_cmdDemo.TabIndex = 22;
            this.m_cmdDemo.Text = "Ritorna in Demo";
            this.m_cmdDemo.UseVisualStyleBackColor = false;
            this.m_cmdDemo.Click += new System.EventHandler(this.m_cBtnCopyBufferCodCalc1_Click);
            // 
            // m_lbDemoExpireData
            // 
            this.m_lbDemoExpireData.AutoSize = true;
            this.m_lbDemoExpireData.ForeColor = System.Drawing.Color.DarkRed;
            this.m_lbDemoExpireData.Location = new System.Drawing.Point(58, 216);
            this.m_lbDemoExpireData.Name = "m_lbDemoExpireData";
            this.m_lbDemoExpireData.Size = new System.Drawing.Size(78, 13);
            this.m_lbDemoExpireData.TabIndex = 21;
            this.m_lbDemoExpireData.Text = "DemoExp:";
            // 
            // m_pbInformazioniContattare
            // 
            this.m_pbInformazioniContattare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pbInformazioniContattare.BackColor = System.Drawing.Color.Transparent;
            this.m_pbInformazioniContattare.ErrorImage = null;
            this.m_pbInformazioniContattare.Image = ((System.Drawing.Image)(resources.GetObject("m_pbInformazioniContattare.Image")));
            this.m_pbInformazioniContattare.Location = new System.Drawing.Point(11, 6);
            this.m_pbInformazioniContattare.Name = "m_pbInformazioniContattare";
            this.m_pbInformazioniContattare.Size = new System.Drawing.Size(64, 64);
            this.m_pbInformazioniContattare.TabIndex = 2;
            this.m_pbInformazioniContattare.TabStop = false;
            // 
            // m_cmdInformazioniContattare
            // 
            this.m_cmdInformazioniContattare.AutoSize = true;
            this.m_cmdInformazioniContattare.Location = new System.Drawing.Point(285, 238);
            this.m_cmdInformazioniContattare.Name = "m_cmdInformazioniContattare";
            this.m_cmdInformazioniContattare.Size = new System.Drawing.Size(204, 13);
            this.m_cmdInformazioniContattare.TabIndex = 18;
            this.m_cmdInformazioniContattare.Text = "informazioni da contattare per licenza";
            // 
            // m_lblInfoSerial
            // 
            this.m_lblInfoSerial.AutoSize = true;
            this.m_lblInfoSerial.Location = new System.Drawing.Point(121, 238);
            this.m_lblInfoSerial.Name = "m_lblInfoSerial";
            this.m_lblInfoSerial.Size = new System.Drawing.Size(163, 13);
            this.m_lblInfoSerial.TabIndex = 17;
            this.m_lblInfoSerial.TabStop = true;
            this.m_lblInfoSerial.Text = "http://www.licensing-info.example/ski";
            this.m_lblInfoSerial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llinkTelAssistenza_LinkClicked);
            // 
            // m_lbInfoSerial
            // 
            this.m_lbInfoSerial.AutoSize = true;
            this.m_lbInfoSerial.Location = new System.Drawing.Point(58, 238);
            this.m_lbInfoSerial.Name = "m_lbInfoSerial";
            this.m_lbInfoSerial.Size = new System.Drawing.Size(59, 13);
            this.m_lbInfoSerial.TabIndex = 16;
            this.m_lbInfoSerial.Text = "Ski54Ind:";
            // 
            // ActivationFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(661, 395);
            this.ControlBox = false;
            this.Controls.Add(this.m_pnlClient);
            this.Controls.Add(this.m_pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attivazione";
            this.Load += new System.EventHandler(this.ActivationFrm_Load);
            this.m_pnlHeader.ResumeLayout(false);
            this.m_pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbHeader)).EndInit();
            this.m_pnlUserCode.ResumeLayout(false);
            this.m_pnlUserCode.PerformLayout();
            this.m_pnlClient.ResumeLayout(false);
            this.m_pnlClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInformazioniContattare)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Panel m_pnlHeader;
        private PictureBox m_pbHeader;
        private Label m_lblTitle;
        private Label m_lblProgName;
        private TextBox m_txtUserKey;
        private TextBox m_txtCalcKey;
        private Label m_lblUserCode;
        private TextBox m_txtUserCode;
        private Label m_lblSerialNo;
        private Button m_cmdSearchPrice;
        private Button m_cmdInversePrice;
        private Button m_cmdRecordLicenseData;
        private Button m_cmdEsci;
        private Panel m_pnlUserCode;
        private PictureBox m_pbInformazioniContattare;
        private Label m_lbCodeInfo;
        private Panel m_pnlClient;
        private Label m_cmdInformazioniContattare;
        private LinkLabel m_lblInfoSerial;
        private Label m_lbInfoSerial;
        private Label m_lbDemoExpireData;
        private Button m_cmdDemo;
    }
}
