/*
 * Pulls raster images out of a PDF through the TET library by walking every page and, for each
 * image on it, either returning its bytes in memory or writing it to a file named after the page
 * and image index. Width and height are read through pCOS paths and passed back as out values,
 * together with the last file name or byte array. Returns 0 on success and 2 for a wrong argument
 * count, a document that fails to open, or any exception; the finally block closes the side file
 * and disposes TET on every path after both exist.
 */
using System;
using System.IO;
using System.Text;

namespace Melbelix
{
    class AnPdfMng
    {
        /// <summary>
        /// args[0] is the PDF path and an optional args[1] gives the base name for output files;
        /// with one argument the PDF path itself is the base name. A nonzero inmemory selects byte
        /// extraction over writing files.
        /// </summary>
        static public int ExtractImage(string[] args, int inmemory, out Double dWidth, out Double dHeight, out string csFileName, out byte[] imagedata)
        {
            dWidth = 0;
            dHeight = 0;
            csFileName = "";
            imagedata = null;

            string searchpath = "searchpath={../data ../../data}";
            string userpassword = "";
            string granularity = "granularity=page";
            string imageopts = "compression=auto format=auto";

            TET_dotnet.TET tet;

            FileStream fs = null;
            int pageno;
            string filename;
            string _ext = ".txt";
            string s;

            UnicodeEncoding u = new UnicodeEncoding(false, true);
            u.GetPreamble();

            if (!(args.Length == 1 || args.Length == 2))
                return (2);

            if (args.Length == 1)
                s = args.GetValue(0).ToString();
            else
                s = args.GetValue(1).ToString();

            filename = s + _ext;
            fs = File.Create(filename.ToString());

            tet = new TET_dotnet.TET();

            try
            {
                int doc;
                int pageno_max;
                int page;
                int img;

                tet.option = searchpath;

                // open_document signals failure with -1; the early return still runs the finally
                // block.
                doc = tet.open_document(args.GetValue(0).ToString(), userpassword);

                if (doc == -1)
                    return (2);

                pageno_max = (int)tet.pcos_get_number(doc, "length:pages");
                
                for (pageno = 1; pageno <= pageno_max; ++pageno)
                {
                    // Starting at -1 and incrementing before use numbers the images on each page
                    // from 0, so the second image on page 3 with base "doc" is written as
                    // "doc_p3_1".
                    img = -1;
                    page = tet.open_page(doc, pageno, granularity);
                    if (page == -1)
                        continue;
                    // get_image_info returns -1 once the page has no more images; while it
                    // succeeds, tet.imageid names the current image for the pCOS queries below.
                    while (tet.get_image_info(page) != -1)
                    {
                        img++;

                        Int32 w, h, bpc, cs;

                        w = (int)tet.pcos_get_number(doc, "images[" + tet.imageid + "]/Width");
                        h = (int)tet.pcos_get_number(doc, "images[" + tet.imageid + "]/Height");
                        bpc = (int)tet.pcos_get_number(doc, "images[" + tet.imageid + "]/bpc");
                        cs = (int)tet.pcos_get_number(doc, "images[" + tet.imageid + "]/colorspaceid");
                       
                        // These outputs are overwritten for each image, so the caller ends up with
                        // the size of the last image found in the document.
                        dWidth = w;
                        dHeight = h;
                        if (inmemory != 0)
                        {
                            string opt = imageopts;
                            imagedata = tet.get_image_data(doc, tet.imageid, opt);
                            // An image whose data cannot be fetched is skipped, and imagedata
                            // keeps null until a later image succeeds.
                            if (imagedata == null)
                                continue;
                        }
                        else
                        {
                            string opt = imageopts + " filename={" + s + "_p" + pageno + "_" + img + "}";
                            csFileName = s + "_p" + pageno + "_" + img;
                            tet.write_image_file(doc, tet.imageid, opt);
                        }
                    }

                    tet.close_page(page);
                }

                tet.close_document(doc);
            }
            catch
            {
                // Any TET exception is swallowed and reported only as the code 2.
                return (2);
            }
            finally
            {
                fs.Close();
                tet.Dispose();
            }
            return (0);
        }
    }
}
