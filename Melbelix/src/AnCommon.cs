/*
 * Supplies static paths and helpers shared by the add-in. Folders under the user's roaming
 * application data folder are built on demand: each getter creates any missing level on every
 * read, so callers never create them first. The temporary XML and data file paths are built on the
 * second of those folders, so reading any of them also creates the folders. The HTML pages and the
 * KML file sit next to the running assembly and are not checked for existence. It also parses
 * numbers with fixed en-US rules and picks the next free index for saved images.
 */
using System;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace Melbelix
{
    class AnCommon
    {
        /// <summary>
        /// Folder holding the loaded assembly file; FileGEPath, FileGERemapPath and FileKml are
        /// built on it.
        /// </summary>
        public static string ExecutingAssemblyFolderPath
        {
            get
            {
                string csExecutingAssemblyFolderPath = System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location).FullName;
                return csExecutingAssemblyFolderPath;
            }
        }
        public static string LocalFolderPath
        {
            get
            {
                string csLocalFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return csLocalFolderPath;
            }
        }
        /// <summary>
        /// Appends three folder levels to the roaming application data folder and creates any level
        /// that is missing, on every read, so the returned folder exists once the getter returns.
        /// </summary>
        public static string LocalFolderPathGEImage
        {
            get
            {
                string csLocalFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                csLocalFolderPath += @"\Analist Group";
                if (!Directory.Exists(csLocalFolderPath))
                {
                    Directory.CreateDirectory(csLocalFolderPath);
                }
                csLocalFolderPath += @"\Analist";
                if (!Directory.Exists(csLocalFolderPath))
                {
                    Directory.CreateDirectory(csLocalFolderPath);
                }
                csLocalFolderPath += @"\GoogleImage";
                if (!Directory.Exists(csLocalFolderPath))
                {
                    Directory.CreateDirectory(csLocalFolderPath);
                }
                return csLocalFolderPath;
            }
        }
        /// <summary>
        /// Same scheme as LocalFolderPathGEImage, but two levels deep.
        /// </summary>
        public static string LocalFolderPathMelbelix
        {
            get
            {
                string csLocalFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                csLocalFolderPath += @"\Analist Group";
                if (!Directory.Exists(csLocalFolderPath))
                {
                    Directory.CreateDirectory(csLocalFolderPath);
                }
                csLocalFolderPath += @"\Analist 2009";
                if (!Directory.Exists(csLocalFolderPath))
                {
                    Directory.CreateDirectory(csLocalFolderPath);
                }
                return csLocalFolderPath;
            }
        }
        /// <summary>
        /// Every call re-checks and may create the working folders through LocalFolderPathMelbelix.
        /// </summary>
        public static string FileXmlTmpPath
        {
            get
            {
                string csLocalFolderPath = LocalFolderPathMelbelix + @"\" + "anlstmp.xml";
                return csLocalFolderPath;
            }
        }
        /// <summary>
        /// The file names are fixed, so every caller in the process reads and writes the same file
        /// in that folder.
        /// </summary>
        public static string FileXmlImportTmpPath
        {
            get
            {
                string csLocalFolderPath = LocalFolderPathMelbelix + @"\" + "anlsimp.xml";
                return csLocalFolderPath;
            }
        }
        public static string FileXmlExportTmpPath
        {
            get
            {
                string csLocalFolderPath = LocalFolderPathMelbelix + @"\" + "anlsexp.xml";
                return csLocalFolderPath;
            }
        }
        public static string FileXmlTmpOutPath
        {
            get
            {
                string csLocalFolderPath = LocalFolderPathMelbelix + @"\" + "anlstmpout.dat";
                return csLocalFolderPath;
            }
        }
        public static string AppXDataName
        {
            get
            {
                string csAppXDataName = "BRASALOR";
                return csAppXDataName;
            }
        }
        /// <summary>
        /// Only the path is built; the file beside the assembly is neither created nor checked
        /// here.
        /// </summary>
        public static string FileGEPath
        {
            get
            {
                string csFilePath = AnCommon.ExecutingAssemblyFolderPath + @"\geApp.htm";
                return csFilePath;
            }
        }
        public static string FileGERemapPath
        {
            get
            {
                string csFilePath = AnCommon.ExecutingAssemblyFolderPath + @"\sgeApp.htm";
                return csFilePath;
            }
        }
        public static string FileKml
        {
            get
            {
                string csFilePath = AnCommon.ExecutingAssemblyFolderPath + @"\librettoTmp.kml";
                return csFilePath;
            }
        }
        /// <summary>
        /// Turns every comma into a period and then parses with en-US rules and NumberStyles.Any,
        /// so both "1,5" and "1.5" give 1.5. When parsing fails, TryParse leaves the out value at 0
        /// and that 0 is returned, so an unparsable string cannot be told apart from a parsed zero.
        /// </summary>
        public static double ConvertToDouble(string csExpression)
        {
            var vInfo = new CultureInfo("en-US");
            var vFormat = vInfo.NumberFormat;
            csExpression = csExpression.Replace(',', '.');
            double dConvDouble;
            Double.TryParse(Convert.ToString(csExpression), NumberStyles.Any, vFormat, out dConvDouble);
            return dConvDouble;
        }
        /// <summary>
        /// Returns the smallest index from 1 upward for which no file named AN_GOOGLE_EARTH_IMG_
        /// plus that index, with any extension, exists in the image folder. With _1.png, _2.jpg and
        /// _4.png present, the loop finds 1 and 2 taken and returns 3, filling the gap; an empty
        /// folder gives 1.
        /// </summary>
        public static int GetImageGoogleId()
        {
            string csLocalFolderPath = LocalFolderPathGEImage;
            if (Directory.Exists(csLocalFolderPath) == false)
            {
                Directory.CreateDirectory(csLocalFolderPath);
            }
            string[] csFiles = Directory.GetFiles(csLocalFolderPath);
            int nId = 1;
            while (ExistFileGooleImage(csFiles, nId) == true)
            {
                nId++;
            }
            return nId;
        }

        /// <summary>
        /// The file name with its extension removed must equal the prefix plus the decimal index
        /// exactly; string equality here is ordinal and case-sensitive.
        /// </summary>
        static bool ExistFileGooleImage(string[] csFiles, int index)
        {
            string csTestFile = @"AN_GOOGLE_EARTH_IMG_" + index; ;
            foreach (string csFile in csFiles)
            {
                string csFilename = Path.GetFileNameWithoutExtension(csFile);
                if (csTestFile == csFilename)
                    return true;
            }
            return false;
        }
    }
}
