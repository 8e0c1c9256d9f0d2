/*
 * Batch-sharpens image files in managed code and declares entry points into the native AnGdal.dll.
 * UnsharpImage reads each top-level file of a folder as a bitmap and passes it through
 * ImageUnsharpMask.ExtBitmap.CopyToSquareCanvas, using the image width as the size, and then
 * UnsharpMean5x5. It copies the source's property items onto the result and saves it under out/,
 * using the format that GetImageFormatFromExtension picks from the file extension. The native
 * functions take ANSI path strings and an nInit flag, and most also take a delegate for progress
 * callbacks. OrthomosaicFile builds a fixed output path and ensures its folder exists each time it
 * is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AnGdalNet
{
    public class AnGdalNet
    {

        /// <summary>
        /// The orthomosaic the forms save: E:\orthomosaic\Orthomosaic.jpg on Windows, elsewhere
        /// orthomosaic/Orthomosaic.jpg beside the program. The folder is created when missing.
        /// </summary>
        internal static string OrthomosaicFile
        {
            get
            {
                string csFolder = Path.DirectorySeparatorChar == '\\' ? @"E:\orthomosaic" : Path.Combine(Application.StartupPath, "orthomosaic");
                // CreateDirectory does nothing when the folder already exists, so repeated reads
                // of the property are harmless.
                Directory.CreateDirectory(csFolder);
                return Path.Combine(csFolder, "Orthomosaic.jpg");
            }
        }

        /// <summary>
        /// Sharpens every top-level file of csFolder into csFolder/out/ under the same name.
        /// Returns 1 for a null or empty folder and 0 otherwise, even when some or all files fail.
        /// </summary>
        public static int UnsharpImage(string csFolder, UnsharpProgressDelegate cProgress)
        {
            if (string.IsNullOrEmpty(csFolder)) return 1;

            // The output folder sits inside the source folder, but the top-directory-only
            // enumeration below never picks up files written there.
            string csOutFolder = Path.Combine(csFolder, "out");
            Directory.CreateDirectory(csOutFolder);

            // Fixed strength passed to UnsharpMean5x5 for every file.
            float nAmount = 3f;

            List<string> filesToProcess = new List<string>();
            // The enumeration is copied into a list first so the total is known before the first
            // progress call. The "*.*" pattern matches every file, including ones that are not
            // images; those throw while loading and are skipped by the catch.
            filesToProcess.AddRange(Directory.EnumerateFiles(csFolder, "*.*", SearchOption.TopDirectoryOnly));

            int nTot = filesToProcess.Count;
            int nIndex = 0;

            foreach (string csFile in filesToProcess)
            {
                try
                {
                    // The index is incremented before the callback, so a folder of 4 files reports
                    // (1,4), (2,4), (3,4) and (4,4). An empty folder never calls cProgress. A null
                    // cProgress throws inside the try, so every file is skipped.
                    nIndex++;
                    cProgress(nIndex, nTot);
                    string csFilename = Path.GetFileName(csFile);

                    StreamReader stream = new System.IO.StreamReader(csFile);
                    // Both flags are true: embedded colour management is used and the image data
                    // is validated on load.
                    Bitmap imageToProcess = (Bitmap)Bitmap.FromStream(stream.BaseStream, true, true);
                    stream.Close();

                    Bitmap imageSquare = ImageUnsharpMask.ExtBitmap.CopyToSquareCanvas(
                        imageToProcess, imageToProcess.Width);

                    Bitmap imageUnsharp = ImageUnsharpMask.ExtBitmap.UnsharpMean5x5(imageSquare, nAmount);

                    // Cerco di conservare le proprietà...
                    foreach (int propId in imageToProcess.PropertyIdList)
                    {
                        // Carries metadata such as EXIF over to the sharpened bitmap. If one item
                        // is rejected, the exception skips the whole file.
                        imageUnsharp.SetPropertyItem(imageToProcess.GetPropertyItem(propId));
                    }

                    ImageFormat format = null;
                    // A file that loads but has an unlisted extension, such as .jpeg, is processed
                    // but never written.
                    if (GetImageFormatFromExtension(csFilename, ref format))
                    {
                        StreamWriter outStream = new StreamWriter(Path.Combine(csOutFolder, csFilename), false);
                        imageUnsharp.Save(outStream.BaseStream, format);
                        outStream.Flush();
                        outStream.Close();
                    }

                    // Drops the references and forces a collection so the large bitmaps from one
                    // file are released before the next file loads.
                    imageToProcess = null;
                    imageUnsharp = null;
                    GC.Collect();
                }
                catch (Exception) { // Prende tutto...
                }
            }
            return 0;
        }

        private static bool GetImageFormatFromExtension(string csFileName, ref ImageFormat cFormat)
        {
            // Upper-casing makes the match case-insensitive, so "a.Jpg" becomes ".JPG" and maps to
            // Jpeg. A name with no extension yields an empty string and returns false, leaving
            // cFormat unchanged.
            string csExt = Path.GetExtension(csFileName).ToUpper();

            if (csExt == ".BMP")
            {
                cFormat = ImageFormat.Bmp;
                return true;
            }
            if (csExt == ".JPG")
            {
                cFormat = ImageFormat.Jpeg;
                return true;
            }
            if (csExt == ".TIFF")
            {
                cFormat = ImageFormat.Tiff;
                return true;
            }
            if (csExt == ".TIF")
            {
                cFormat = ImageFormat.Tiff;
                return true;
            }
            if (csExt == ".PNG")
            {
                cFormat = ImageFormat.Png;
                return true;
            }
            if (csExt == ".WMF")
            {
                cFormat = ImageFormat.Wmf;
                return true;
            }
            if (csExt == ".GIF")
            {
                cFormat = ImageFormat.Gif;
                return true;
            }
            return false;

        }

        /// <summary>
        /// Each native import uses cdecl with strings marshalled as ANSI char pointers. The
        /// Delegate argument is marshalled as a function pointer, so the caller must keep the
        /// delegate alive for as long as native code may call it.
        /// </summary>
        [DllImport("AnGdal.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int Wrap([MarshalAs(UnmanagedType.LPStr)] string pszSrcFilename, [MarshalAs(UnmanagedType.LPStr)] string pszDstFilename, int nPixels, int nLines, int nInit, Delegate Update);

        [DllImport("AnGdal.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int ContourCreate([MarshalAs(UnmanagedType.LPStr)] string pszSrcFilename, [MarshalAs(UnmanagedType.LPStr)] string pszDstFilename, [MarshalAs(UnmanagedType.LPStr)] string pszFormat, double dfInterval, double dfOffset, int nInit, Delegate Update);

        [DllImport("AnGdal.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int SplitTiff([MarshalAs(UnmanagedType.LPStr)] string pszFile, int cols, int rows, int nInit, Delegate Update);

        /// <summary>
        /// Under CharSet.Ansi the string array is marshalled as an array of ANSI char pointers. Its
        /// length is passed separately in nCountImg.
        /// </summary>
        [DllImport("AnGdal.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int CreateNdvi(string[] pszImgList, int nCountImg, [MarshalAs(UnmanagedType.LPStr)] string pszOutNDVIFile, [MarshalAs(UnmanagedType.LPStr)] string pszFormula, int nInit, Delegate Update);

        [DllImport("AnGdal.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int CreateNdviRGB([MarshalAs(UnmanagedType.LPStr)] string pszNdviFilename, [MarshalAs(UnmanagedType.LPStr)] string pszOutNdviRGBFilename, int nStep, int nInit, Delegate Update);

        [DllImport("AnGdal.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int ConvertGrbToRGB([MarshalAs(UnmanagedType.LPStr)] string pszGrbFilename, [MarshalAs(UnmanagedType.LPStr)] string pszOutRGBFilename, int nInit, Delegate Update);

        [DllImport("AnGdal.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int GetBandCount([MarshalAs(UnmanagedType.LPStr)] string pszSourceFilename, int nInit);

        [DllImport("AnGdal.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int CreateImgBand([MarshalAs(UnmanagedType.LPStr)] string pszImg, [MarshalAs(UnmanagedType.LPStr)] string pszImgSaveTo, int nBand, int nInit);

        [DllImport("AnGdal.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int CreateCopy([MarshalAs(UnmanagedType.LPStr)] string pszSrcFile, [MarshalAs(UnmanagedType.LPStr)] string pszDestFile, int nInit, Delegate Update);

        /// <summary>
        /// Progress callback used by UnsharpImage, called once per file with a 1-based index and
        /// the total file count.
        /// </summary>
        public delegate void UnsharpProgressDelegate(int nCur, int nTot);
    }
}
