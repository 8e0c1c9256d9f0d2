/*
 * A WinForms form that lets the user pick a folder, shows each loadable image in it as a
 * thumbnail, lets them drop some, and then stitches the rest with ImagingShop. ProcessFolder fills
 * m_cImages and the list view in step, so item i stands for m_cImages[i], and the delete handler
 * removes from both together. The Create click hands m_cImages to a feature stitching job run on
 * the calling thread. It then renders each aligned image alone onto one shared canvas and writes
 * each as its own JPEG beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ImagingShop;
using ImagingShop.Stitching;
using ImagingShop.Base;
using ImagingShop.Core.Jobs;
using System.IO;
using System.Drawing;
using System.Linq;

namespace AnGdalNet
{
    public partial class AnGdalNetAligningFrm : Form
    {
        /// <summary>
        /// Set to every top-level path of the chosen folder, before any attempt to load it. The
        /// alignment job receives the paths in m_cImages instead.
        /// </summary>
        private string[] m_csFiles;
        public string[] Files 
        { 
            get 
            { 
                return m_csFiles; 
            } 
            set 
            { 
                m_csFiles = value; 
            } 
        }

        /// <summary>
        /// Path of each image that loaded, at the same index as its list view item; this is the
        /// list the stitching job receives.
        /// </summary>
        private List<string> m_cImages = new List<string>();
        /// <summary>
        /// Distinct item indices drawn since the thumbnail cache was last emptied.
        /// </summary>
        private List<int> m_cVisibleItems = new List<int>();


        public AnGdalNetAligningFrm()
        {
            InitializeComponent();

            m_ListThumb.OwnerDraw = true;

            string csMessage;
            // A failed licence check only shows the message; the constructor ends either way with
            // the form fully initialized.
            if (!ImagingShop.Licensing.LicensingInfo.CheckLicense(out csMessage))
            {
                MessageBox.Show(csMessage, "Align", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        private void m_btnSelFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog cDialog = new FolderBrowserDialog();
            if (cDialog.ShowDialog() == DialogResult.OK)
            {
                m_txtFolder.Text = cDialog.SelectedPath;
                // Picking a folder reloads it at once, discarding the previous list and any
                // deletions made from it.
                ProcessFolder();
            }
        }


        private void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (m_cImages.Count == 0) return;

            if (e.ItemIndex > m_cImages.Count - 1) 
                return;

            // Images added by ProcessFolder carry no key, so the first draw of each item loads a
            // second copy keyed by its path and points the item at that new last entry; later
            // draws find the key and reuse it.
            if (!m_cImgList.Images.ContainsKey(m_cImages[e.ItemIndex]))
            {
                loadImage(e.ItemIndex);                
                e.Item.ImageIndex = m_cImgList.Images.Count - 1;
            }

            // The ListView draws the item itself; this handler only makes sure its image is
            // present.
            e.DrawDefault = true;            
            if (!m_cVisibleItems.Contains(e.ItemIndex))
                m_cVisibleItems.Add(e.ItemIndex);

            // Once more than 1000 distinct items have been drawn, both the cache and the tracking
            // list are emptied and the view repainted, so visible items reload their thumbnails by
            // key on their next draw.
            if (m_cVisibleItems.Count > 1000)
            {
                m_cVisibleItems.Clear();
                m_cImgList.Images.Clear();
                m_ListThumb.Invalidate();
            }            
        }

        private void loadImage(int index)
        {            
            // A Bitmap made from a path keeps the file locked until disposed; the copy is what
            // gets stored, so disposing the first releases the file.
            using (Bitmap cBitmap = new Bitmap(m_cImages[index]))
                m_cImgList.Images.Add(m_cImages[index], new Bitmap(cBitmap));
        }

        private void ProcessFolder()
        {
            Cursor.Current = Cursors.WaitCursor;
            m_ListThumb.Items.Clear();
            m_cImages.Clear();
            // The old image list is disposed and replaced, at 96 by 96 rather than the designer's
            // 64 by 64, so it must be rebound to the view.
            m_cImgList.Dispose();
            m_cImgList = new ImageList();
            m_cImgList.ImageSize = new Size(96, 96);
            m_cImgList.ColorDepth = ColorDepth.Depth24Bit;            

            m_ListThumb.LargeImageList = m_cImgList;
            
            int i = 0;
            
            // Only the top level of the folder is read, and every file in it is tried whatever its
            // extension.
            string[] cFilePaths = Directory.GetFiles(m_txtFolder.Text, "*.*", SearchOption.TopDirectoryOnly);
            // Files receives every path, including those that fail to load below.
            Files = cFilePaths;

            foreach (string csFile in cFilePaths)
            {
                // Files that cannot be read as images throw and are skipped without a message. i
                // counts only successes, so for a.jpg, notes.txt, b.png the two items get image
                // indices 0 and 1 and m_cImages holds the two image paths.
                try
                {
                    // FromFile also locks the file, so a copy is kept and the original disposed at
                    // once.
                    Image img = System.Drawing.Image.FromFile(csFile);
                    m_cImgList.Images.Add(new Bitmap(img));
                    img.Dispose();
                    ListViewItem li = new ListViewItem(Path.GetFileNameWithoutExtension(csFile));
                    li.ImageIndex = i;
                    m_ListThumb.Items.Add(li);
                    m_cImages.Add(csFile);
                    i++;
                }
                catch (Exception)
                { }
            }

            Cursor.Current = Cursors.Default;
        }

        private void m_btnCreate_Click(object sender, EventArgs e)
        {
            // Nothing to stitch: no folder loaded yet, or every item deleted.
            if (m_cImages.Count() == 0)
            {
                MessageBox.Show("First select an image set!");
                return;
            }

            //INITIALIZATION
            FeatureMosaicOptions FeatMosaicOptions = new FeatureMosaicOptions();

            // Images are related to one another by homographies, that is, projective transforms.
            FeatMosaicOptions.TransformInfo = new TransformInfo(TransformType.Homography);
            PictureProvider PictProvider = new PictureProvider(m_cImages.ToArray());
            Mosaic Mosaic = new Mosaic(FeatMosaicOptions, PictProvider);


            FeatureStitchingJobData JobData = new FeatureStitchingJobData();
            JobData.RecognizerType = RecognizerType.Sift;
            ((HarrisFeatureDetectorData)JobData.FeatureDetectorData).MaximumPyramidLevels = 6;
            ((HarrisFeatureDetectorData)JobData.FeatureDetectorData).MinimumPyramidSize = 32;
            JobData.RecognizerData.CheckCorrespondences = false;
            JobData.RecognizerData.NearNeighborSearchData.SeparateLevels = false;
            JobData.RecognizerData.CorrespondenceFilterData.DistanceThreshold = 0.05;
            JobData.ImageCalibratorData.ModelEstimation = PhotometricModelEstimation.IlluminationCorrection;

            //Matching...
            FeatureStitchingJob Job = new FeatureStitchingJob(Mosaic);
            Job.StatusChanged += StitchingJobStatusChanged;
            Job.Phases = StitchingPhases.Calibration | StitchingPhases.Mosaicing | StitchingPhases.Composition | StitchingPhases.Rendering;
            // Start runs the whole job on the calling thread and returns only when it is finished,
            // so the window does not respond meanwhile; the handler is detached and the job
            // disposed before the status is read.
            JobStatusInfo Status = Job.Start(JobData);
            Job.StatusChanged -= StitchingJobStatusChanged;
            Job.Dispose();

            // Any status other than Completed ends the click with no message and no output.
            if (Status.Status != JobStatus.Completed)
            {
                return;
            }


            IntegerBounds CanvasBounds = IntegerBounds.Zero;

            // An empty path means no image was placed, so nothing is rendered.
            if (Mosaic.Path.Count > 0)
            {
                //Measuring...
                CanvasMeasurement Measurement = ImagingShop.Stitching.Canvas.Measure(Mosaic);
                CanvasSize Size = new CanvasSize(1d, SizeRoundingMode.Up);
                // The canvas is built once from the whole mosaic, so each image rendered below is
                // placed in the same shared frame.
                Canvas Canvas = Canvas.Create(Mosaic, Measurement, Size);
                Mosaic.SetCanvas(Canvas);


                RendererData CompositionData = new RendererData()
                {
                    BackgroundColor = ImagingShop.Base.ColorManagement.Color.FromRgb(1, 1, 1),
                    BlenderType = BlenderType.AverageEnvelope,
                    InterpolationType = ImagingShop.Base.Imaging.Interpolation.InterpolationType.Bilinear,
                };

                //one by one
                foreach (int nKey in Mosaic.Transforms.Keys)
                {
                    // Composition...
                    Renderer Renderer = Renderer.Create(Mosaic);
                    // Setting the path to a single node makes the renderer compose only that
                    // image, so each transform yields its own aligned picture rather than one
                    // blended mosaic.
                    Mosaic.SetPath(new PathNode[] { new PathNode(nKey) });
                    Status = Renderer.Start(CompositionData);
                    // A failed render stops the loop; pictures already saved stay on disk.
                    if (Status.Status != JobStatus.Completed)
                    {
                        return;
                    }
                    // SaveRendered also disposes this renderer.
                    SaveRendered(Renderer);
                }
            }
        }

        // The WPF imaging steps stand in a method of their own, so that the click above (its
        // licence refusal included) runs where WPF cannot be loaded (Mono).
        private void SaveRendered(Renderer Renderer)
        {
                    // Takes the rendered canvas as a single picture, converts it to a WPF bitmap
                    // and writes it as JPEG; the renderer is disposed here, not by the caller.
                    ImagingShop.Base.Pictures.SpatialPicture picture = Renderer.CanvasData.PictureCanvas.ToRepresentativePicture(null);
                    System.Windows.Media.Imaging.BitmapSource image = picture.ToBitmapSource();

                    SaveImage(image);

                    //Cleaning...
                    picture.Dispose();
                    image.Freeze();                    
                    Renderer.Dispose();
        }

        private void ClearStatus()
        {
        }

        private void UpdateStatus(string message, double progress)
        {
        }

        private static void SaveImage(System.Windows.Media.ImageSource cImage)
        {
            // https://docs.microsoft.com/en-us/dotnet/framework/wpf/graphics-multimedia/how-to-encode-and-decode-a-jpeg-image

            // Create a JpegBitmapEncoder.
            var encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();


            Guid guid = Guid.NewGuid();
            // A fresh GUID names each output, so repeated renders and runs do not overwrite one
            // another in the application folder.
            string csOutputFile = Path.Combine(Application.StartupPath, guid.ToString() + ".jpg");


            // Save the jpeg image.
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create((System.Windows.Media.Imaging.WriteableBitmap)cImage));

            // The source must be a WriteableBitmap, since the cast above throws otherwise;
            // FileMode.Create replaces any file of the same name.
            using (var stream = new FileStream(csOutputFile, FileMode.Create))
            {
                encoder.Save(stream);
            }
        }

        private void SetImage(Image image)
        {            
            image.Save(AnGdalNet.OrthomosaicFile);

            if (image != null)
                image.Dispose();
        }

        private void StitchingJobStatusChanged(ImagingShop.Core.Jobs.Job sender, ImagingShop.Core.Jobs.JobStatusInfo statusInfo)
        {
        }

        private void m_pctExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_pctDelete_Click(object sender, EventArgs e)
        {
            if (m_ListThumb.SelectedItems.Count == 0)
            {
                MessageBox.Show("No items selected");
                return;
            }

            if (MessageBox.Show("Want delete selected items?", "Align Maker", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            foreach (ListViewItem item in m_ListThumb.SelectedItems)
            {                
                // m_cImages[i] is the file of item i, so both lists drop the same position.
                if (item.Index >= 0 && item.Index < m_cImages.Count)
                    m_cImages.RemoveAt(item.Index);
                // The image list keeps its entries, so the remaining items still reach their own
                // thumbnails through ImageIndex.
                m_ListThumb.Items.Remove(item);                
            }

            // Delete stays disabled until a new selection enables it again.
            m_pctDelete.Enabled = false;
        }

        private void m_ListThumb_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The delete picture is enabled, with the full-bin icon, only while something is
            // selected.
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
            // Clearing the selection raises ItemSelectionChanged, which disables the delete
            // picture; the view is then repainted.
            m_ListThumb.SelectedItems.Clear();
            m_ListThumb.Update();
            m_ListThumb.Invalidate();
        }
    }
}
