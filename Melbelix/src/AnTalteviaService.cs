/*
 * Queries a configurable web search for a point by its slash-separated name and reads latitude,
 * longitude and name text out of the XML reply. The first three parts of the name fill the three
 * placeholders of the URL template. Both public methods share that template and GetWebRequest,
 * then scan the XML with a streaming reader. One method collects every Lat/Long pair; the other
 * keeps only the last values seen.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;


namespace Melbelix
{
    class AnTalteviaService
    {
       
        /// <summary>
        /// AnWebSettings is read on every access, so a changed setting applies to the next request.
        /// The fallback template has placeholders {0}, {1} and {2}.
        /// </summary>
        static string FindTalteViaUrl { get { return AnWebSettings.Get("FindTalteViaUrl", "http://pf-search.example/SearchPF2.aspx?csPF={0}&csFoglio={1}&csCom={2}"); } }

        #region Web Service Helper Code
        /// <summary>
        /// Find PF by its fields
        /// </summary>
        /// <param name="csPfName"></param>
        /// <param name="cPFList"></param>
        /// <returns></returns>
        public static bool GetListOfPFByName(string csPfName, out List<PF> cPFList)
        {
            cPFList = null;
            // A name like A/B/C gives the parts A, B and C for the three placeholders. Parts after
            // the third are ignored. With fewer than three parts the method returns false without
            // sending a request.
            string[] csPfStrings = csPfName.Split('/');
            if (csPfStrings.Length < 3)
                return false;

            string formattedUri =
                string.Format(CultureInfo.InvariantCulture, FindTalteViaUrl, csPfStrings[0], csPfStrings[1], csPfStrings[2]);

            HttpWebRequest request = GetWebRequest(formattedUri);
            // GetResponse throws WebException for error statuses, so this check only turns away
            // non-error replies other than 200.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            if (response.StatusCode != HttpStatusCode.OK)
                return false;

            string stringOutput = string.Empty;
            cPFList = new List<PF>();
            using (StreamReader readStream = new StreamReader(response.GetResponseStream()))
            {
                stringOutput = readStream.ReadToEnd();

                //Filtriamo su stringOutput e ci prendiamo: Lat Long Nome
                TextReader tr = new StringReader(stringOutput);
                XmlTextReader reader = new XmlTextReader(tr);
                // With no resolver, the reader loads no external DTDs or entities named in the
                // reply.
                reader.XmlResolver = null;
                string name = "";
                string csLat = string.Empty, csLong = string.Empty, csNome = string.Empty;
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            // The latest element name stays current until the next element starts,
                            // so each text node is matched to the element that opened most
                            // recently.
                            name = reader.Name;
                            break;
                        case XmlNodeType.Text:
                            if (name == "Lat")
                            {
                                csLat = reader.Value;
                            }
                            else if (name == "Nome")
                            {
                                csNome = reader.Value;
                            }
                            else if (name == "Long")
                            {
                                csLong = reader.Value;
                            }
                            break;
                        case XmlNodeType.Attribute:
                            break;
                        case XmlNodeType.EndElement:
                            break;
                    }

                    // A pair is added as soon as both Lat and Long are set, then both are cleared
                    // for the next entry. csNome is not cleared, so it is taken as it stands at
                    // that moment. For Nome X, Lat 1, Long 2 in that order, the entry is (1, 2,
                    // X); a Nome that comes after Long goes to the following entry.
                    if (!string.IsNullOrEmpty(csLat) && !string.IsNullOrEmpty(csLong))
                    {
                        PF cPF = new PF(csLat, csLong, csNome);
                        cPFList.Add(cPF);
                        csLat = string.Empty;
                        csLong = string.Empty;
                    }
                }
            }
            // Returns true even when no pair was found, leaving the list empty.
            return true;
        }

        /// <summary>
        /// Find PF by its fields
        /// </summary>
        /// <param name="csPfName"></param>
        /// <param name="csLat"></param>
        /// <param name="csLong"></param>
        /// <returns></returns>
        public static bool GetLocationByName(string csPfName, ref string csLat, ref string csLong)
        {
            string[] csPfStrings = csPfName.Split('/');
            if (csPfStrings.Length < 3)
                return false;

            string formattedUri =
                string.Format(CultureInfo.InvariantCulture, FindTalteViaUrl, csPfStrings[0], csPfStrings[1], csPfStrings[2]);

            HttpWebRequest request = GetWebRequest(formattedUri);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            if (response.StatusCode != HttpStatusCode.OK)
                return false;
            
            string stringOutput = string.Empty;
            using (StreamReader readStream = new StreamReader(response.GetResponseStream()))
            {
                stringOutput = readStream.ReadToEnd();

                //Filtriamo su stringOutput e ci prendiamo: Lat Long
                TextReader tr = new StringReader(stringOutput);
                XmlTextReader reader = new XmlTextReader(tr);
                reader.XmlResolver = null;
                string name ="";
                // Later Lat or Long values overwrite earlier ones, so with several entries the
                // last of each wins. If none appear, the caller's strings stay as passed in and
                // the method still returns true.
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            name = reader.Name;
                            break;
                        case XmlNodeType.Text:
                            if (name == "Lat")
                            {
                                csLat = reader.Value;
                            }
                            else if (name == "Long")
                            {
                                csLong = reader.Value;
                            }
                            break;
                        case XmlNodeType.Attribute:
                            break;
                        case XmlNodeType.EndElement:
                            break;  
                    }
                }
            }

            return true;
        }

        private static HttpWebRequest GetWebRequest(string formattedUri)
        {
            // UriKind.Absolute makes the Uri constructor throw UriFormatException if the formatted
            // string is not an absolute URI.
            Uri uri = new Uri(formattedUri, UriKind.Absolute);
            return ((HttpWebRequest) WebRequest.Create(uri));
        }
        #endregion
    }
}
