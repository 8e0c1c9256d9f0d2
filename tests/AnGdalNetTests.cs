/*
 * Checks the AnGdalNet stitching and aligning forms, and the static UnsharpImage and CreateCopy
 * calls, on small temporary image folders. Folder fills each folder with 40×30 images that hold
 * one vertical dark-to-light edge, plus text files that are no images. The form tests run on an
 * STA thread of their own through WithDialogs, and they reach private fields and handlers by
 * reflection through Get and Call. A WinForms timer answers and records every message box, so the
 * order and count of the recorded boxes are part of what each test asserts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AnGdalNet;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so no other test of this collection has
    /// message boxes open while WithDialogs scans Application.OpenForms.
    /// </summary>
    [Collection("WinForms")]
    public class AnGdalNetTests
    {
        /// <summary>
        /// Same shape as GDAL's progress callback: the completed fraction from 0 to 1, a message
        /// and a user pointer. By GDAL's rule a non-zero return lets the work go on, which is why
        /// the lambda below returns 1.
        /// </summary>
        delegate int GDALProgressFunc(double dfComplete, string pszMessage, IntPtr pProgressArg);

        /// <summary>
        /// Each call makes a fresh folder named from a new GUID, so tests never share files. A name
        /// ending in .tif is saved as TIFF, and every other name that is not .txt is saved as PNG,
        /// so c.jpeg holds PNG bytes.
        /// </summary>
        static string Folder(params string[] names)
        {
            string dir = Path.Combine(Path.GetTempPath(), "angdal_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string n in names)
            {
                string f = Path.Combine(dir, n);
                if (n.EndsWith(".txt")) { File.WriteAllText(f, "not an image"); continue; }
                // Left half dark (50), right half light (200): one vertical edge.
                using (var b = new Bitmap(40, 30))
                {
                    for (int y = 0; y < 30; y++)
                        for (int x = 0; x < 40; x++)
                            b.SetPixel(x, y, x < 20 ? Color.FromArgb(50, 50, 50) : Color.FromArgb(200, 200, 200));
                    b.Save(f, n.EndsWith(".tif") ? ImageFormat.Tiff : ImageFormat.Png);
                }
            }
            return dir;
        }

        /// <summary>
        /// GetField gives null for a name that is not a non-public instance field, and GetValue
        /// then throws a NullReferenceException, so a renamed field fails the test at once.
        /// </summary>
        static object Get(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Runs act on its own STA thread; every message box it opens is answered with answer and
        /// its caption and text are returned.
        /// </summary>
        static List<string> WithDialogs(DialogResult answer, Action act)
        {
            var shown = new List<string>();
            Exception error = null;
            var t = new Thread(() =>
            {
                // A System.Windows.Forms.Timer ticks on the thread that created it, and only while
                // that thread pumps messages. A modal message box pumps them, so the tick can find
                // and answer the box the tested code is waiting on.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!f.GetType().Name.Contains("MessageBox")) continue;
                        // When the msgbox_text field is not there, the ?. gives null and only the
                        // caption is recorded.
                        var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add(f.Text + ": " + text?.GetValue(f));
                        // Setting DialogResult ends the box's modal loop, so the call that showed
                        // it returns answer.
                        f.DialogResult = answer;
                    }
                };
                timer.Start();
                // The exception is kept and rethrown on the test thread. If it were left unhandled
                // on this thread, it would end the test process instead of failing the test.
                try { act(); } catch (Exception ex) { error = ex; }
                timer.Stop();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception("UI thread failed", error);
            return shown;
        }

        /// <summary>
        /// At most 200 rounds of DoEvents and a 25 ms sleep, about 5 seconds, so results that the
        /// background job posts back to the UI thread get to run. On timeout it returns quietly and
        /// the caller's assert reports the failure.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++) { Application.DoEvents(); Thread.Sleep(25); }
        }

        [Fact]
        public void Stitching_LicenceRefused_ListsImagesDeletesOneAndStartReportsRefusal()
        {
            // Of the four files, note.txt is no image, so three thumbnails are expected.
            string dir = Folder("a.png", "b.png", "c.tif", "note.txt");
            List<string> start = null, create = null;
            int items = 0; List<string> images = null, loaded = null;
            var ctor = WithDialogs(DialogResult.OK, () =>
            {
                var form = new AnGdalNetStitchingFrm();
                form.Show();
                ((TextBox)Get(form, "m_txtFolder")).Text = dir;
                Call(form, "ProcessFolder");
                var list = (ListView)Get(form, "m_ListThumb");
                items = list.Items.Count;
                // A copy of the live list is taken before the delete, so the test can remove index
                // 1 itself later and compare.
                loaded = new List<string>((List<string>)Get(form, "m_cImages"));
                list.Items[1].Selected = true;
                Call(form, "m_pctDelete_Click", null, EventArgs.Empty);
                images = new List<string>((List<string>)Get(form, "m_cImages"));
                Assert.Equal(2, list.Items.Count);
                // The job runs in the background and reports back through the UI thread.
                Call(form, "m_btnCreate_Click", null, EventArgs.Empty);
                PumpUntil(() => Get(form, "m_cStitchingJob") == null);
                Assert.Null(Get(form, "m_cStitchingJob"));
                form.Close();
            });
            Assert.Equal(3, items);
            // Dropping index 1 from the snapshot taken before the delete must give exactly what
            // the form kept: the form removed from m_cImages the same entry it removed from the
            // view.
            loaded.RemoveAt(1);
            Assert.Equal(loaded, images);
            Assert.DoesNotContain(images, f => f.EndsWith("note.txt"));
            // The three boxes in order: the licence refusal raised while the form is built or
            // shown, the delete confirmation, and the job's result repeating the refusal.
            Assert.StartsWith("Stitching Sample: ImagingShop: no valid licence", ctor[0]);
            Assert.Contains("Want delete selected items?", ctor[1]);
            Assert.Contains("Stitching result: Failed", ctor[2]);
            Assert.Contains("no valid licence", ctor[2]);
            Assert.Equal(3, ctor.Count);
        }

        [Fact]
        public void Stitching_EmptyFolder_CreateAsksForImages()
        {
            // With no names the folder is empty. Only the second box is checked: Create asks for
            // images and starts no job.
            string dir = Folder();
            var shown = WithDialogs(DialogResult.OK, () =>
            {
                var form = new AnGdalNetStitchingFrm();
                ((TextBox)Get(form, "m_txtFolder")).Text = dir;
                Call(form, "ProcessFolder");
                Call(form, "m_btnCreate_Click", null, EventArgs.Empty);
                Assert.Null(Get(form, "m_cStitchingJob"));
                form.Dispose();
            });
            Assert.Equal(2, shown.Count);
            Assert.Contains("First select an image set!", shown[1]);
        }

        [Fact]
        public void Aligning_LicenceRefused_DeleteKeepsItemsAndImagesInStep()
        {
            string dir = Folder("a.png", "b.png", "c.png", "note.txt");
            string[] files = null; List<string> images = null, items = null;
            var shown = WithDialogs(DialogResult.OK, () =>
            {
                var form = new AnGdalNetAligningFrm();
                form.Show();
                ((TextBox)Get(form, "m_txtFolder")).Text = dir;
                Call(form, "ProcessFolder");
                var list = (ListView)Get(form, "m_ListThumb");
                Assert.Equal(3, list.Items.Count);
                // Deleting the first item, a, must leave b and c both in the view and in
                // m_cImages.
                list.Items[0].Selected = true;
                Call(form, "m_pctDelete_Click", null, EventArgs.Empty);
                images = new List<string>((List<string>)Get(form, "m_cImages"));
                items = list.Items.Cast<ListViewItem>().Select(li => li.Text).ToList();
                // Files is read after the delete, yet it still counts all four folder entries,
                // note.txt and the deleted a.png included.
                files = form.Files;
                // the SDK's job refuses: the click ends there, nothing rendered or saved
                Call(form, "m_btnCreate_Click", null, EventArgs.Empty);
                form.Close();
            });
            Assert.StartsWith("Align: ImagingShop: no valid licence", shown[0]);
            Assert.Contains("Want delete selected items?", shown[1]);
            Assert.Equal(2, shown.Count);
            // Item i shows the thumbnail of m_cImages[i], so both must drop the same file.
            Assert.Equal(items, images.Select(Path.GetFileNameWithoutExtension));
            Assert.Equal(2, items.Count);
            Assert.Equal(4, files.Length);
        }

        [Fact]
        public void UnsharpImage_SharpensImagesIntoOut()
        {
            string dir = Folder("a.png", "b.tif", "c.jpeg", "note.txt");
            var calls = new List<string>();
            // 0 means success. The callback gets (done, total) once per folder entry, note.txt and
            // c.jpeg included, hence four calls.
            Assert.Equal(0, global::AnGdalNet.AnGdalNet.UnsharpImage(dir, (c, t) => calls.Add(c + "/" + t)));
            Assert.Equal(new[] { "1/4", "2/4", "3/4", "4/4" }, calls);
            // .jpeg has no format mapping and note.txt is no image: neither is written.
            Assert.Equal(new[] { "a.png", "b.tif" }, Directory.GetFiles(Path.Combine(dir, "out")).Select(Path.GetFileName).OrderBy(n => n));
            // The output is 40×40 though the input was 40×30. Far from the edge, at x = 5, the
            // dark value 50 stays within 48 to 52. Next to the edge the dark side drops below 40
            // and the light side rises above 210, the undershoot and overshoot an unsharp mask
            // gives at a step.
            using (var b = new Bitmap(Path.Combine(dir, "out", "a.png")))
            {
                Assert.Equal(new Size(40, 40), b.Size);
                Assert.InRange(b.GetPixel(5, 10).R, 48, 52);
                Assert.True(b.GetPixel(19, 10).R < 40);
                Assert.True(b.GetPixel(20, 10).R > 210);
            }
        }

        [Fact]
        public void UnsharpImage_NoFolderReturnsOne()
        {
            // An empty or a null folder gives 1, not 0.
            Assert.Equal(1, global::AnGdalNet.AnGdalNet.UnsharpImage("", (c, t) => { }));
            Assert.Equal(1, global::AnGdalNet.AnGdalNet.UnsharpImage(null, (c, t) => { }));
        }

        [Fact]
        public void CreateCopy_CopiesTiffWithProgress()
        {
            string dir = Folder("photo.tif");
            string src = Path.Combine(dir, "photo.tif"), copy = Path.Combine(dir, "photo_1.tif");
            // As Norrimex's ortho-photo dialog: copy the original aside, then GDAL-copy it back.
            File.Copy(src, copy, true);
            // The source is emptied, so the byte comparison below can only pass if CreateCopy
            // rewrote it from the copy.
            File.WriteAllText(src, "");
            var progress = new List<double>();
            GDALProgressFunc prFunc = (d, m, p) => { progress.Add(d); return 1; };
            Assert.Equal(0, global::AnGdalNet.AnGdalNet.CreateCopy(copy, src, 1, prFunc));
            Assert.Equal(File.ReadAllBytes(copy), File.ReadAllBytes(src));
            // The last progress report must be exactly 1.0, and no report may be lower than the
            // one before it.
            Assert.Equal(1.0, progress.Last());
            Assert.Equal(progress.OrderBy(d => d), progress);
            using (var b = new Bitmap(src)) Assert.Equal(40, b.Width);
        }
    }
}
