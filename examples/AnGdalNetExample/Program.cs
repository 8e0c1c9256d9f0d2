// Example host for AnGdalNet (a library nothing in the suite starts): opens each form, runs the
// batch sharpen and the GDAL copy as Norrimex's ortho-photo dialog calls it.
using System;
using System.Windows.Forms;

namespace AnGdalNetExample
{
    static class Program
    {
        /// <summary>
        /// Matches the shape of GDAL's progress callback: dfComplete runs from 0 to 1, and a
        /// nonzero return lets the operation go on.
        /// </summary>
        delegate int GDALProgressFunc(double dfComplete, string pszMessage, IntPtr pProgressArg);

        [STAThread]
        static int Main(string[] args)
        {
            // With no arguments the empty job matches no case, so the usage text is printed.
            string csJob = args.Length > 0 ? args[0] : "";
            switch (csJob)
            {
                case "stitch":
                    Application.Run(new AnGdalNet.AnGdalNetStitchingFrm());
                    return 0;
                case "align":
                    Application.Run(new AnGdalNet.AnGdalNetAligningFrm());
                    return 0;
                case "sharpen":
                    // Without the folder argument, break leaves the switch and falls through to
                    // the usage message.
                    if (args.Length < 2) break;
                    int nRes = AnGdalNet.AnGdalNet.UnsharpImage(args[1], (nCur, nTot) => Console.WriteLine("{0}/{1}", nCur, nTot));
                    Console.WriteLine("UnsharpImage: " + nRes);
                    return nRes;
                case "copy":
                    if (args.Length < 3) break;
                    GDALProgressFunc prFunc = (dfComplete, pszMessage, pArg) =>
                    {
                        // Truncates to a whole percent, e.g. dfComplete 0.426 prints 42%.
                        Console.WriteLine(((int)(dfComplete * 100)).ToString() + "%");
                        return 1;
                    };
                    int nCopy = AnGdalNet.AnGdalNet.CreateCopy(args[1], args[2], 1, prFunc);
                    Console.WriteLine("CreateCopy: " + nCopy);
                    return nCopy;
            }
            // Reached for an unknown job, or when sharpen or copy lacks arguments; it returns exit
            // code 2.
            Console.WriteLine("usage: AnGdalNetExample stitch | align | sharpen <folder> | copy <src> <dst>");
            return 2;
        }
    }
}
