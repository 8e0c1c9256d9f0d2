namespace TalteVia
{
    partial class ItfMonografFindUc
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

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItfMonografFindUc));
            this.m_lblTitolo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_pnlSearch = new System.Windows.Forms.Panel();
            this.m_lblCodeComune = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_btnCodeComune = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cmbComuni = new System.Windows.Forms.ComboBox();
            this.m_cmbFogli = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbProvince = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_lvMonografie = new System.Windows.Forms.ListView();
            this.m_lblResult = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.m_pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblTitolo
            // 
            this.m_lblTitolo.AutoSize = true;
            this.m_lblTitolo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F);
            this.m_lblTitolo.ForeColor = System.Drawing.Color.DimGray;
            this.m_lblTitolo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblTitolo.Location = new System.Drawing.Point(10, 24);
            this.m_lblTitolo.Name = "m_lblTitolo";
            this.m_lblTitolo.Size = new System.Drawing.Size(202, 20);
            this.m_lblTitolo.TabIndex = 240;
            this.m_lblTitolo.Text = "TAF - Ricerca Monografie";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_pnlSearch);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_cmbProvince);
            this.groupBox1.Location = new System.Drawing.Point(11, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(777, 130);
            this.groupBox1.TabIndex = 241;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ricerca PF";
            // 
            // m_pnlSearch
            // 
            this.m_pnlSearch.Controls.Add(this.m_lblCodeComune);
            this.m_pnlSearch.Controls.Add(this.label2);
            this.m_pnlSearch.Controls.Add(this.m_btnCodeComune);
            this.m_pnlSearch.Controls.Add(this.label3);
            this.m_pnlSearch.Controls.Add(this.m_cmbComuni);
            this.m_pnlSearch.Controls.Add(this.m_cmbFogli);
            this.m_pnlSearch.Location = new System.Drawing.Point(3, 44);
            this.m_pnlSearch.Name = "m_pnlSearch";
            this.m_pnlSearch.Size = new System.Drawing.Size(384, 81);
            this.m_pnlSearch.TabIndex = 178;
            // 
            // m_lblCodeComune
            // 
            this.m_lblCodeComune.AutoSize = true;
            this.m_lblCodeComune.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCodeComune.ForeColor = System.Drawing.Color.Gray;
            this.m_lblCodeComune.Location = new System.Drawing.Point(58, 30);
            this.m_lblCodeComune.Name = "m_lblCodeComune";
            this.m_lblCodeComune.Size = new System.Drawing.Size(76, 12);
            this.m_lblCodeComune.TabIndex = 180;
            this.m_lblCodeComune.Text = "Codice Comune: ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Comune";
            // 
            // m_btnCodeComune
            // 
            this.m_btnCodeComune.Image = ((System.Drawing.Image)(resources.GetObject("m_btnCodeComune.Image")));
            this.m_btnCodeComune.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnCodeComune.Location = new System.Drawing.Point(358, 5);
            this.m_btnCodeComune.Name = "m_btnCodeComune";
            this.m_btnCodeComune.Size = new System.Drawing.Size(22, 22);
            this.m_btnCodeComune.TabIndex = 175;
            this.m_btnCodeComune.Tag = "";
            this.m_btnCodeComune.UseVisualStyleBackColor = true;
            this.m_btnCodeComune.Click += new System.EventHandler(this.m_btnCodeComune_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(3, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Foglio";
            // 
            // m_cmbComuni
            // 
            this.m_cmbComuni.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_cmbComuni.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbComuni.FormattingEnabled = true;
            this.m_cmbComuni.Location = new System.Drawing.Point(60, 5);
            this.m_cmbComuni.Name = "m_cmbComuni";
            this.m_cmbComuni.Size = new System.Drawing.Size(292, 21);
            this.m_cmbComuni.TabIndex = 2;
            this.m_cmbComuni.SelectedIndexChanged += new System.EventHandler(this.m_cmbComuni_SelectedIndexChanged);
            this.m_cmbComuni.Sorted = true;
            // 
            // m_cmbFogli
            // 
            this.m_cmbFogli.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_cmbFogli.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbFogli.FormattingEnabled = true;
            this.m_cmbFogli.Location = new System.Drawing.Point(60, 50);
            this.m_cmbFogli.Name = "m_cmbFogli";
            this.m_cmbFogli.Size = new System.Drawing.Size(108, 21);
            this.m_cmbFogli.TabIndex = 6;
            this.m_cmbFogli.SelectedIndexChanged += new System.EventHandler(this.m_cmbFogli_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Provincia";
            // 
            // m_cmbProvince
            // 
            this.m_cmbProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbProvince.FormattingEnabled = true;
            this.m_cmbProvince.Location = new System.Drawing.Point(63, 21);
            this.m_cmbProvince.Name = "m_cmbProvince";
            this.m_cmbProvince.Size = new System.Drawing.Size(292, 21);
            this.m_cmbProvince.TabIndex = 1;
            this.m_cmbProvince.SelectedIndexChanged += new System.EventHandler(this.m_cmbProvince_SelectedIndexChanged);
            this.m_cmbProvince.DropDownClosed += new System.EventHandler(this.m_cmbProvince_DropDownClosed);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Gainsboro;
            this.panel5.Location = new System.Drawing.Point(13, 230);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(775, 1);
            this.panel5.TabIndex = 243;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(177)))));
            this.label4.Location = new System.Drawing.Point(11, 211);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 13);
            this.label4.TabIndex = 242;
            this.label4.Text = "Elenco Monografie: ";
            // 
            // m_lvMonografie
            // 
            this.m_lvMonografie.ForeColor = System.Drawing.Color.DimGray;
            this.m_lvMonografie.Location = new System.Drawing.Point(14, 237);
            this.m_lvMonografie.Name = "m_lvMonografie";
            this.m_lvMonografie.Size = new System.Drawing.Size(777, 355);
            this.m_lvMonografie.TabIndex = 244;
            this.m_lvMonografie.UseCompatibleStateImageBehavior = false;
            this.m_lvMonografie.View = System.Windows.Forms.View.List;
            this.m_lvMonografie.SelectedIndexChanged += new System.EventHandler(this.m_lvMonografie_SelectedIndexChanged);
            this.m_lvMonografie.DoubleClick += new System.EventHandler(this.m_lvMonografie_DoubleClick);
            // 
            // m_lblResult
            // 
            this.m_lblResult.AutoSize = true;
            this.m_lblResult.ForeColor = System.Drawing.Color.DimGray;
            this.m_lblResult.Location = new System.Drawing.Point(114, 211);
            this.m_lblResult.Name = "m_lblResult";
            this.m_lblResult.Size = new System.Drawing.Size(0, 13);
            this.m_lblResult.TabIndex = 245;
            // 
            // ItfMonografFindUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblResult);
            this.Controls.Add(this.m_lvMonografie);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_lblTitolo);
            this.Name = "ItfMonografFindUc";
            this.VisibleChanged += new System.EventHandler(this.ItfMonografFindUc_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.m_pnlSearch.ResumeLayout(false);
            this.m_pnlSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblTitolo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel m_pnlSearch;
        private System.Windows.Forms.Label m_lblCodeComune;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button m_btnCodeComune;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox m_cmbComuni;
        private System.Windows.Forms.ComboBox m_cmbFogli;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cmbProvince;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView m_lvMonografie;
        private System.Windows.Forms.Label m_lblResult;
    }
}
