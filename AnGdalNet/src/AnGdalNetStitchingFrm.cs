/*
 * Loads every readable top-level image of a chosen folder into an owner-drawn thumbnail list, lets
 * the user remove selected entries, and stitches the remaining files into one mosaic with a
 * background feature-stitching job. m_cImages holds the file paths in list order and is shared by
 * the folder scan, the lazy thumbnail drawing, deletion and the start of stitching. While a job
 * runs it is held in m_cStitchingJob, which blocks a second start. The job's status and finish
 * events are moved onto the UI thread. A successful result is saved to AnGdalNet.OrthomosaicFile,
 * and the job is then detached and disposed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using ImagingShop.Stitching;
using ImagingShop.Base;
using ImagingShop.Core.Jobs;
using ImagingShop.Base.Pictures;
using System.Collections.Generic;
using ImagingShop.Licensing;
using System.Linq;

namespace AnGdalNet
{
    /// <summary>
    /// Lets the user pick a folder, review thumbnails, drop unwanted images and stitch the rest
    /// into one orthomosaic.
    /// </summary>
    public class AnGdalNetStitchingFrm : Form
    {

        #region members
        /// <summary>
        /// Rule: m_cImages[i] is the file shown by list item i; loading and deletion keep the two
        /// lists aligned.
        /// </summary>
        private readonly List<string> m_cImages = new List<string>();
        /// <summary>
        /// Item indices drawn since the last reset; past 1000 the thumbnail cache is dropped.
        /// </summary>
        private readonly List<int> m_cVisibleItems = new List<int>();
        /// <summary>
        /// Non-null only between m_btnCreate_Click and StitchingJobFinished; while it is set,
        /// further Create clicks are ignored.
        /// </summary>
        private FeatureStitchingJob m_cStitchingJob;
        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private PictureBox m_pctHeader;
        private Label label1;
        private TextBox m_txtFolder;
        private Button m_btnSelFolder;
        private ListView m_ListThumb;
        private Button m_btnCreate;
        private ColumnHeader Image;
        private ImageList m_cImgList;
        private ProgressBar m_cProgBar;
        private PictureBox m_pctDelete;
        private PictureBox m_pctExit;
        private Label m_lblInfo;
        private Button m_btnUnselectAll;
        #endregion

        public AnGdalNetStitchingFrm()
        {
            InitializeComponent();

            // DrawItem, which loads thumbnails that are not yet cached, is raised only while
            // OwnerDraw is true.
            m_ListThumb.OwnerDraw = true;

            string error;
            // The check only decides whether the error message is shown; the form is built in both
            // cases.
            if (!LicensingInfo.CheckLicense(out error))
            {
                MessageBox.Show(error, "Stitching Sample", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

        }

        private void m_btnSelFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog cDialog = new FolderBrowserDialog();

            // Any result other than OK leaves the folder text and the current list unchanged.
            if (cDialog.ShowDialog() != DialogResult.OK) return;

            m_txtFolder.Text = cDialog.SelectedPath;
            ProcessFolder();
        }

        /// <summary>
        /// Thumbnails are loaded lazily on draw and keyed by file path. Images added in
        /// ProcessFolder carry no key, so the first draw of each item loads its file again.
        /// </summary>
        private void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (m_cImages.Count == 0) return;
            // Skips draw events for items that have no path in m_cImages, so the index below is
            // always in range.
            if (e.ItemIndex > m_cImages.Count - 1) return;

            if (!m_cImgList.Images.ContainsKey(m_cImages[e.ItemIndex]))
            {
                // loadImage adds the thumbnail under the file path as key, so later draws of this
                // item find it and do not load the file again.
                loadImage(e.ItemIndex);

                // The image just added is the last one in the list, so its index is Count - 1.
                e.Item.ImageIndex = m_cImgList.Images.Count - 1;
            }
          
            // The list view paints the item itself, using the ImageIndex set above.
            e.DrawDefault = true;

            if (!m_cVisibleItems.Contains(e.ItemIndex))
                m_cVisibleItems.Add(e.ItemIndex);

            // Clearing the image list bounds memory; Invalidate repaints so the visible items
            // reload their thumbnails.
            if (m_cVisibleItems.Count > 1000)
            {
                // Once more than 1000 distinct items have been drawn, the counter and the cache
                // are both cleared, and only items drawn again reload their thumbnails.
                m_cVisibleItems.Clear();
                m_cImgList.Images.Clear();
                m_ListThumb.Invalidate();
            }
        }

        private void loadImage(int index)
        {
            // The copy made with new Bitmap(cBitmap) outlives the using block, so the bitmap built
            // from the file is disposed here and the file is not kept open by the image list.
            using (Bitmap cBitmap = new Bitmap(m_cImages[index]))
                m_cImgList.Images.Add(m_cImages[index], new Bitmap(cBitmap));
        }

        /// <summary>
        /// Rebuilds the list for the folder in m_txtFolder. The old image list is disposed and
        /// replaced with one holding 96x96 thumbnails instead of the designer's 64x64.
        /// </summary>
        private void ProcessFolder()
        {
            // The wait cursor stays until the scan below has finished loading every file.
            Cursor.Current = Cursors.WaitCursor;

            m_ListThumb.Items.Clear();
            m_cImages.Clear();
            // The old thumbnails are released. The new list has to be assigned to LargeImageList
            // again because the view still refers to the disposed one.
            m_cImgList.Dispose();
            m_cImgList = new System.Windows.Forms.ImageList();
            m_cImgList.ImageSize = new System.Drawing.Size(96, 96);
            m_cImgList.ColorDepth = ColorDepth.Depth24Bit;
            m_ListThumb.LargeImageList = m_cImgList;

            int i = 0;

            // Only top-level files are scanned, and the order GetFiles returns sets the order of
            // both the list and m_cImages.
            foreach (string csFile in Directory.GetFiles(m_txtFolder.Text, "*.*", SearchOption.TopDirectoryOnly))
            {
                try
                {
                    // Files that are not readable images throw here and are skipped, so they never
                    // enter m_cImages.
                    using (Image cImage = System.Drawing.Image.FromFile(csFile))
                        m_cImgList.Images.Add(new Bitmap(cImage));
                    ListViewItem cItem = new ListViewItem(Path.GetFileNameWithoutExtension(csFile));
                    // i advances only after a successful load, so it stays equal to the image's
                    // position in m_cImgList and to the item's position in m_cImages.
                    cItem.ImageIndex = i;
                    m_ListThumb.Items.Add(cItem);
                    m_cImages.Add(csFile);
                    i++;
                }
                catch (Exception) { 
                // e poi? Mica mi deve andar in errore tutto... :-)
                }
            }

            // The cursor is restored only after the whole scan has finished.
            Cursor.Current = Cursors.Default;
        }

        private void m_btnCreate_Click(object sender, EventArgs e)
        {
            // Ignores clicks while a job is still running.
            if (m_cStitchingJob != null) return;

            // Stitching uses m_cImages as it stands, after any deletions.
            if (m_cImages.Count() == 0)
            {
                MessageBox.Show("First select an image set!");
                return;
            }

            FeatureMosaicOptions options = new FeatureMosaicOptions();
            options.SourceCameraMatrixInfo = new CameraMatrixInfo(FloatingPoint.Zero);
            options.SourceLensDistortionType = LensDistortionType.None;

            // The provider is built from the current paths, so items deleted earlier are left out
            // of the mosaic.
            PictureProvider imageProvider = new PictureProvider(m_cImages);
            Mosaic targetMosaic = new Mosaic(options, imageProvider);

            var featureData = new FeatureStitchingJobData();
            featureData.RendererData.BlenderType = BlenderType.Multiband;
            featureData.RendererData.MaskMakerType = MaskMakerType.GraphCut;

            m_cStitchingJob = new FeatureStitchingJob(targetMosaic);
            // Requests every stitching phase in this one job.
            m_cStitchingJob.Phases = StitchingPhases.All;
            m_cStitchingJob.StatusChanged += StitchingJobStatusChanged;
            m_cStitchingJob.Finished += StitchingJobFinished;
            // The job runs in the background; progress and completion come back through the two
            // handlers, which move themselves onto the UI thread.
            m_cStitchingJob.StartAsync(featureData);
        }

        /// <summary>
        /// Takes ownership of image. A non-null image is saved to the orthomosaic path, replacing
        /// any earlier file, and then disposed; null saves nothing.
        /// </summary>
        private void SetImage(Image image)
        {
            if (image != null)
            {
                image.Save(AnGdalNet.OrthomosaicFile);
                image.Dispose();
            }

        }
              
        private void StitchingJobStatusChanged(Job sender, JobStatusInfo statusInfo)
        {
            // Job events may arrive on a worker thread; BeginInvoke reposts the call to the UI
            // thread without blocking the job.
            if (InvokeRequired)
            {
                BeginInvoke(new JobStatusEventHandler(StitchingJobStatusChanged), sender, statusInfo);
                return;
            }

            // ProgressBar.Value accepts only its 0..100 range. Math.Round rounds halves to even:
            // 42.6 gives 43, 42.5 gives 42.
            int nProgr = (int)Math.Round(statusInfo.ProgressPercentage);
           
            // A value outside the bar's 0..100 range makes this assignment throw. Update and
            // Invalidate make the bar repaint at once.
            m_cProgBar.Value = nProgr;
            m_cProgBar.Update();
            m_cProgBar.Invalidate();
            m_lblInfo.Text = "Current State: " + statusInfo.Message;
        }

        private void StitchingJobFinished(Job sender, JobStatusInfo statusInfo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new JobStatusEventHandler(StitchingJobFinished), sender, statusInfo);
                return;
            }

            // For any other status, the status, the message and the exception are shown, with "-"
            // for an empty message or a null exception, and no file is written.
            if (statusInfo.Status == JobStatus.Finished)
            {
                // The bitmap goes to SetImage, which saves and disposes it; the representative
                // picture is disposed here.
                var result = m_cStitchingJob.OutputPicture.ToRepresentativePicture(null);
                SetImage(result.ToBitmap());
                result.Dispose();
            }
            else
            {
                MessageBox.Show(string.Format("Stitching result: {0}{1}Message: {2}{1}Exception: {3}",
                    statusInfo.Status,
                    Environment.NewLine,
                    string.IsNullOrEmpty(statusInfo.Message) ? "-" : statusInfo.Message,
                    statusInfo.Exception == null ? "-" : statusInfo.Exception.ToString()),
                    "Stitching Sample", MessageBoxButtons.OK);
                SetImage(null);
            }

            // Handlers are detached before Dispose so the released job keeps no reference to this
            // form.
            m_cStitchingJob.StatusChanged -= StitchingJobStatusChanged;
            m_cStitchingJob.Finished -= StitchingJobFinished;

            // Clearing the field lets the next Create click start a new job.
            m_cStitchingJob.Dispose();
            m_cStitchingJob = null;
        }

        private void m_pctExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Deletion removes entries only from the list and from m_cImages; the files on disk stay.
        /// </summary>
        private void m_pctDelete_Click(object sender, EventArgs e)
        {
            if (m_ListThumb.SelectedItems.Count == 0)
            {
                MessageBox.Show("No items selected");
                return;
            }

            if (MessageBox.Show("Want delete selected items?","Orthomosaic Maker",MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            // The bounds check skips any item whose Index has no matching path in m_cImages.
            foreach (ListViewItem item in m_ListThumb.SelectedItems)
            {
                // Removing item i from both lists shifts later items down by one in each, so later
                // Index values still match m_cImages.
                if (item.Index >= 0 && item.Index < m_cImages.Count)
                    m_cImages.RemoveAt(item.Index);
                m_ListThumb.Items.Remove(item);
            }
            // Nothing stays selected after the removal, so the delete icon is disabled.
            m_pctDelete.Enabled = false;

        }

        /// <summary>
        /// Swaps the bin icon and enables delete only while at least one item is selected.
        /// </summary>
        private void m_ListThumb_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The delete icon's image follows the selection state, so it always shows whether
            // deletion is possible.
            if (m_ListThumb.SelectedItems.Count > 0)
            {
                m_pctDelete.Enabled = true;
                m_pctDelete.Image = Properties.Resources.imgBinFull;
            }
            else
            {
                m_pctDelete.Enabled = false;
                m_pctDelete.Image = Properties.Resources.imgUnselectBinFull;
            }
        }

        private void m_btnUnselectAll_Click(object sender, EventArgs e)
        {
            // Clears the selection, then repaints the owner-drawn list at once so no item still
            // looks selected.
            m_ListThumb.SelectedItems.Clear();
            m_ListThumb.Update();
            m_ListThumb.Invalidate();
        }

        /// <summary>
        /// components holds the designer's image list. The list created in ProcessFolder is made
        /// without the container, so it is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header image, a row with the folder picker, the thumbnail list, and
        /// a bottom row with Create, progress, delete and exit. It also wires the click, draw and
        /// selection handlers that the methods above rely on.
        /// </summary>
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
            this.m_ListThumb.Size = new System.Drawing.Size(1009, 321);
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
            // AnGdalNetStitchingFrm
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
            this.Name = "AnGdalNetStitchingFrm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Orthomosaic Maker";
            ((System.ComponentModel.ISupportInitialize)(this.m_pctExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pctDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pctHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
