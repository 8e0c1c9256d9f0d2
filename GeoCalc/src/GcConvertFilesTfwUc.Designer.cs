namespace GeoCalc
{
    partial class GcConvertFilesTfwUc
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Liberare le risorse in uso.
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

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_btnSelFolderOutput = new System.Windows.Forms.Button();
            this.m_btnSelFolderInput = new System.Windows.Forms.Button();
            this.m_txtFolderOut = new System.Windows.Forms.TextBox();
            this.m_txtFolderIn = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_linkGestPuntiNoti = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.m_cmbPuntiNoti = new System.Windows.Forms.ComboBox();
            this.m_btnConvert = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_lblSubTitle = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_btnSelFolderOutput);
            this.groupBox1.Controls.Add(this.m_btnSelFolderInput);
            this.groupBox1.Controls.Add(this.m_txtFolderOut);
            this.groupBox1.Controls.Add(this.m_txtFolderIn);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_linkGestPuntiNoti);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.m_cmbPuntiNoti);
            this.groupBox1.Controls.Add(this.m_btnConvert);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.m_lblSubTitle);
            this.groupBox1.Location = new System.Drawing.Point(19, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(512, 206);
            this.groupBox1.TabIndex = 118;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Inserimento Dati";
            // 
            // m_btnSelFolderOutput
            // 
            this.m_btnSelFolderOutput.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_btnSelFolderOutput.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_btnSelFolderOutput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnSelFolderOutput.Location = new System.Drawing.Point(420, 87);
            this.m_btnSelFolderOutput.Name = "m_btnSelFolderOutput";
            this.m_btnSelFolderOutput.Size = new System.Drawing.Size(75, 23);
            this.m_btnSelFolderOutput.TabIndex = 136;
            this.m_btnSelFolderOutput.Text = "Seleziona";
            this.m_btnSelFolderOutput.UseVisualStyleBackColor = false;
            this.m_btnSelFolderOutput.Click += new System.EventHandler(this.m_btnSelFolderOutput_Click);
            // 
            // m_btnSelFolderInput
            // 
            this.m_btnSelFolderInput.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_btnSelFolderInput.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_btnSelFolderInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnSelFolderInput.Location = new System.Drawing.Point(420, 52);
            this.m_btnSelFolderInput.Name = "m_btnSelFolderInput";
            this.m_btnSelFolderInput.Size = new System.Drawing.Size(75, 23);
            this.m_btnSelFolderInput.TabIndex = 135;
            this.m_btnSelFolderInput.Text = "Seleziona";
            this.m_btnSelFolderInput.UseVisualStyleBackColor = false;
            this.m_btnSelFolderInput.Click += new System.EventHandler(this.m_btnSelFolderInput_Click);
            // 
            // m_txtFolderOut
            // 
            this.m_txtFolderOut.Enabled = false;
            this.m_txtFolderOut.Location = new System.Drawing.Point(143, 89);
            this.m_txtFolderOut.Name = "m_txtFolderOut";
            this.m_txtFolderOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_txtFolderOut.Size = new System.Drawing.Size(269, 20);
            this.m_txtFolderOut.TabIndex = 134;
            // 
            // m_txtFolderIn
            // 
            this.m_txtFolderIn.Enabled = false;
            this.m_txtFolderIn.Location = new System.Drawing.Point(143, 54);
            this.m_txtFolderIn.Name = "m_txtFolderIn";
            this.m_txtFolderIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_txtFolderIn.Size = new System.Drawing.Size(269, 20);
            this.m_txtFolderIn.TabIndex = 133;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(19, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 16);
            this.label2.TabIndex = 132;
            this.label2.Text = "Cartella Output:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(19, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 16);
            this.label1.TabIndex = 131;
            this.label1.Text = "Cartella Input:";
            // 
            // m_linkGestPuntiNoti
            // 
            this.m_linkGestPuntiNoti.AutoSize = true;
            this.m_linkGestPuntiNoti.LinkColor = System.Drawing.Color.CornflowerBlue;
            this.m_linkGestPuntiNoti.Location = new System.Drawing.Point(140, 150);
            this.m_linkGestPuntiNoti.Name = "m_linkGestPuntiNoti";
            this.m_linkGestPuntiNoti.Size = new System.Drawing.Size(81, 13);
            this.m_linkGestPuntiNoti.TabIndex = 130;
            this.m_linkGestPuntiNoti.TabStop = true;
            this.m_linkGestPuntiNoti.Text = "Gestione Origini";
            this.m_linkGestPuntiNoti.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkGestPuntiNoti_LinkClicked);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DimGray;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(19, 125);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 16);
            this.label9.TabIndex = 128;
            this.label9.Text = "Origine";
            // 
            // m_cmbPuntiNoti
            // 
            this.m_cmbPuntiNoti.DisplayMember = "Nome";
            this.m_cmbPuntiNoti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbPuntiNoti.FormattingEnabled = true;
            this.m_cmbPuntiNoti.Location = new System.Drawing.Point(143, 124);
            this.m_cmbPuntiNoti.Name = "m_cmbPuntiNoti";
            this.m_cmbPuntiNoti.Size = new System.Drawing.Size(165, 21);
            this.m_cmbPuntiNoti.TabIndex = 127;
            // 
            // m_btnConvert
            // 
            this.m_btnConvert.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_btnConvert.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_btnConvert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnConvert.Location = new System.Drawing.Point(420, 173);
            this.m_btnConvert.Name = "m_btnConvert";
            this.m_btnConvert.Size = new System.Drawing.Size(75, 23);
            this.m_btnConvert.TabIndex = 118;
            this.m_btnConvert.Text = "Converti";
            this.m_btnConvert.UseVisualStyleBackColor = false;
            this.m_btnConvert.Click += new System.EventHandler(this.m_btnConvert_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Location = new System.Drawing.Point(274, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(220, 1);
            this.panel1.TabIndex = 117;
            // 
            // m_lblSubTitle
            // 
            this.m_lblSubTitle.AutoSize = true;
            this.m_lblSubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSubTitle.ForeColor = System.Drawing.Color.DimGray;
            this.m_lblSubTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblSubTitle.Location = new System.Drawing.Point(17, 22);
            this.m_lblSubTitle.Name = "m_lblSubTitle";
            this.m_lblSubTitle.Size = new System.Drawing.Size(236, 16);
            this.m_lblSubTitle.TabIndex = 97;
            this.m_lblSubTitle.Text = "Conversione da Cassini a Wgs84";
            // 
            // GcConvertFilesTfwUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "GcConvertFilesTfwUc";
            this.VisibleChanged += new System.EventHandler(this.GcConvertFilesTfwUc_VisibleChanged);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button m_btnConvert;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label m_lblSubTitle;
        private System.Windows.Forms.LinkLabel m_linkGestPuntiNoti;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox m_cmbPuntiNoti;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_btnSelFolderInput;
        private System.Windows.Forms.TextBox m_txtFolderOut;
        private System.Windows.Forms.TextBox m_txtFolderIn;
        private System.Windows.Forms.Button m_btnSelFolderOutput;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
