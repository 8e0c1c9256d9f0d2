namespace AnGdalNet
{
    partial class AnGdalNetAligningFrm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtFolder = new System.Windows.Forms.TextBox();
            this.m_btnSelFolder = new System.Windows.Forms.Button();
            this.m_ListThumb = new System.Windows.Forms.ListView();
            this.Image = new System.Windows.Forms.ColumnHeader();
            this.m_cImgList = new System.Windows.Forms.ImageList(this.components);
            this.m_btnCreate = new System.Windows.Forms.Button();
            this.m_cProgBar = new System.Windows.Forms.ProgressBar();
            this.m_pctExit = new System.Windows.Forms.PictureBox();
            this.m_pctDelete = new System.Windows.Forms.PictureBox();
            this.m_pctHeader = new System.Windows.Forms.PictureBox();
            this.m_lblInfo = new System.Windows.Forms.Label();
            this.m_btnUnselectAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_pctExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pctDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pctHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 283);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select the folder that contains Images";
            // 
            // m_txtFolder
            // 
            this.m_txtFolder.Location = new System.Drawing.Point(219, 280);
            this.m_txtFolder.Name = "m_txtFolder";
            this.m_txtFolder.Size = new System.Drawing.Size(483, 20);
            this.m_txtFolder.TabIndex = 2;
            // 
            // m_btnSelFolder
            // 
            this.m_btnSelFolder.BackColor = System.Drawing.Color.DarkGreen;
            this.m_btnSelFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSelFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSelFolder.ForeColor = System.Drawing.Color.White;
            this.m_btnSelFolder.Location = new System.Drawing.Point(708, 256);
            this.m_btnSelFolder.Name = "m_btnSelFolder";
            this.m_btnSelFolder.Size = new System.Drawing.Size(64, 64);
            this.m_btnSelFolder.TabIndex = 3;
            this.m_btnSelFolder.Text = "Select Folder";
            this.m_btnSelFolder.UseVisualStyleBackColor = false;
            this.m_btnSelFolder.Click += new System.EventHandler(this.m_btnSelFolder_Click);
            // 
            // m_ListThumb
            // 
            this.m_ListThumb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ListThumb.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Image});
            this.m_ListThumb.LargeImageList = this.m_cImgList;
            this.m_ListThumb.Location = new System.Drawing.Point(0, 326);
            this.m_ListThumb.Name = "m_ListThumb";
            this.m_ListThumb.OwnerDraw = true;
            this.m_ListThumb.Size = new System.Drawing.Size(1009, 304);
            this.m_ListThumb.TabIndex = 4;
            this.m_ListThumb.UseCompatibleStateImageBehavior = false;
            this.m_ListThumb.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView1_DrawItem);
            this.m_ListThumb.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.m_ListThumb_ItemSelectionChanged);
            // 
            // Image
            // 
            this.Image.Width = 800;
            // 
            // m_cImgList
            // 
            this.m_cImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_cImgList.ImageSize = new System.Drawing.Size(64, 64);
            this.m_cImgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_btnCreate
            // 
            this.m_btnCreate.BackColor = System.Drawing.Color.DarkGreen;
            this.m_btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnCreate.ForeColor = System.Drawing.Color.White;
            this.m_btnCreate.Location = new System.Drawing.Point(12, 653);
            this.m_btnCreate.Name = "m_btnCreate";
            this.m_btnCreate.Size = new System.Drawing.Size(96, 64);
            this.m_btnCreate.TabIndex = 5;
            this.m_btnCreate.Text = "Create";
            this.m_btnCreate.UseVisualStyleBackColor = false;
            this.m_btnCreate.Click += new System.EventHandler(this.m_btnCreate_Click);
            // 
            // m_cProgBar
            // 
            this.m_cProgBar.Location = new System.Drawing.Point(114, 674);
            this.m_cProgBar.Name = "m_cProgBar";
            this.m_cProgBar.Size = new System.Drawing.Size(306, 23);
            this.m_cProgBar.TabIndex = 6;
            // 
            // m_pctExit
            // 
            this.m_pctExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_pctExit.Image = global::AnGdalNet.Properties.Resources.imgExit;
            this.m_pctExit.Location = new System.Drawing.Point(932, 653);
            this.m_pctExit.Name = "m_pctExit";
            this.m_pctExit.Size = new System.Drawing.Size(64, 64);
            this.m_pctExit.TabIndex = 8;
            this.m_pctExit.TabStop = false;
            this.m_pctExit.Click += new System.EventHandler(this.m_pctExit_Click);
            // 
            // m_pctDelete
            // 
            this.m_pctDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_pctDelete.Enabled = false;
            this.m_pctDelete.Image = global::AnGdalNet.Properties.Resources.imgUnselectBinFull;
            this.m_pctDelete.Location = new System.Drawing.Point(845, 653);
            this.m_pctDelete.Name = "m_pctDelete";
            this.m_pctDelete.Size = new System.Drawing.Size(64, 64);
            this.m_pctDelete.TabIndex = 7;
            this.m_pctDelete.TabStop = false;
            this.m_pctDelete.Click += new System.EventHandler(this.m_pctDelete_Click);
            // 
            // m_pctHeader
            // 
            this.m_pctHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pctHeader.Image = global::AnGdalNet.Properties.Resources.soluzioni_drone;
            this.m_pctHeader.Location = new System.Drawing.Point(0, 0);
            this.m_pctHeader.Name = "m_pctHeader";
            this.m_pctHeader.Size = new System.Drawing.Size(1009, 250);
            this.m_pctHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_pctHeader.TabIndex = 0;
            this.m_pctHeader.TabStop = false;
            // 
            // m_lblInfo
            // 
            this.m_lblInfo.AutoSize = true;
            this.m_lblInfo.Location = new System.Drawing.Point(114, 704);
            this.m_lblInfo.Name = "m_lblInfo";
            this.m_lblInfo.Size = new System.Drawing.Size(72, 13);
            this.m_lblInfo.TabIndex = 9;
            this.m_lblInfo.Text = "Current State:";
            // 
            // m_btnUnselectAll
            // 
            this.m_btnUnselectAll.BackColor = System.Drawing.Color.DarkGreen;
            this.m_btnUnselectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnUnselectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnUnselectAll.ForeColor = System.Drawing.Color.White;
            this.m_btnUnselectAll.Location = new System.Drawing.Point(900, 256);
            this.m_btnUnselectAll.Name = "m_btnUnselectAll";
            this.m_btnUnselectAll.Size = new System.Drawing.Size(96, 64);
            this.m_btnUnselectAll.TabIndex = 10;
            this.m_btnUnselectAll.Text = "Unselect All";
            this.m_btnUnselectAll.UseVisualStyleBackColor = false;
            this.m_btnUnselectAll.Click += new System.EventHandler(this.m_btnUnselectAll_Click);
            // 
            // AnGdalNetAligningFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.m_btnUnselectAll);
            this.Controls.Add(this.m_lblInfo);
            this.Controls.Add(this.m_pctExit);
            this.Controls.Add(this.m_pctDelete);
            this.Controls.Add(this.m_cProgBar);
            this.Controls.Add(this.m_btnCreate);
            this.Controls.Add(this.m_ListThumb);
            this.Controls.Add(this.m_btnSelFolder);
            this.Controls.Add(this.m_txtFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_pctHeader);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnGdalNetAligningFrm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Image Alignment Maker";
            ((System.ComponentModel.ISupportInitialize)(this.m_pctExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pctDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pctHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox m_pctHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_txtFolder;
        private System.Windows.Forms.Button m_btnSelFolder;
        private System.Windows.Forms.ListView m_ListThumb;
        private System.Windows.Forms.Button m_btnCreate;
        private System.Windows.Forms.ColumnHeader Image;
        private System.Windows.Forms.ImageList m_cImgList;
        private System.Windows.Forms.ProgressBar m_cProgBar;
        private System.Windows.Forms.PictureBox m_pctDelete;
        private System.Windows.Forms.PictureBox m_pctExit;
        private System.Windows.Forms.Label m_lblInfo;
        private System.Windows.Forms.Button m_btnUnselectAll;
    }
}
