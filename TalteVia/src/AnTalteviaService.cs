using System;
using System.Net;
using System.Xml;
using System.IO;
using System.Globalization;


namespace TalteVia
{
    /// <summary>
    /// Questa classe espone i vari metodi per creare le richieste al servizio WEB
    /// Le chiamate possono generare eccezioni da trattare nel blocco try catch
    /// </summary>
    internal class AnTalteviaService
    {

        /// <summary>
        /// The three placeholders take the first three '/'-separated parts of the point
        /// description, in that order. The URL is built with the invariant culture so the query
        /// text does not depend on the machine's settings.
        /// </summary>
        private static string FindTalteViaUrl { get { return Properties.Settings.Default.FindTalteViaUrl; } }

        /// <summary>
        /// Questo metodo effettua la ricerca coordinate di un punto in base alla descrizione
        /// </summary>
        /// <param name="csPfName"> Descrizione punto da cercare</param>
        /// <param name="csLat"> Latitudine prodotta come risultato di ricerca</param>
        /// <param name="csLong"> Longitudine prodotta come risultato di ricerca</param>
        /// <returns></returns>
        public static bool GetLocationByName(string csPfName, ref string csLat, ref string csLong)
        {
            HttpWebRequest webRequest = null;
            HttpWebResponse agenziaResponse = null;

            //prelevo la sigla della provincia e il foglio e il comune dalla descrizione del punto
            string[] csPointData = csPfName.Split('/');
            // With fewer than three parts the query cannot be filled, so no request is sent and
            // csLat and csLong keep their incoming values. Parts after the third are ignored.
            if (csPointData.Length < 3)
            {
                return false;
            }
            webRequest = GetWebRequest(string.Format(CultureInfo.InvariantCulture, AnTalteviaService.FindTalteViaUrl, csPointData[0], csPointData[1], csPointData[2]));
            // GetResponse throws WebException for most error statuses, so callers need the
            // try/catch the class summary asks for.
            agenziaResponse = (HttpWebResponse)webRequest.GetResponse();
            if (agenziaResponse.StatusCode != HttpStatusCode.OK)
            {
                return false;
            }
            //apro lo stream di risposta
            using (StreamReader agenziaReader = new StreamReader(agenziaResponse.GetResponseStream()))
            {
                //leggo tutto il contenuto 
                string csContent = agenziaReader.ReadToEnd();
                //lo carico come xml nell'oggetto XmlTextReader
                System.Xml.XmlTextReader textReader = new System.Xml.XmlTextReader(new StringReader(csContent));
                // With no resolver, the reader does not fetch external DTDs or entities named in
                // the response.
                textReader.XmlResolver = null;
                string csReadNode = "";
                // csReadNode holds the name of the last element opened, and each text node is
                // assigned to it. If Lat or Long appears more than once, the last value wins.
                while (textReader.Read())
                {
                    switch (textReader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            //entra in questa sezione se il nodo è un Element, gli passo quindi il nome a csReadnode
                            csReadNode = textReader.Name;
                            break;
                        case System.Xml.XmlNodeType.Text:
                            //entra in questa sezione se il nodo è di tipo Text
                            //posso quindi leggere il valore
                            if (csReadNode == "Lat")
                            {
                                csLat = textReader.Value;
                            }
                            else if (csReadNode == "Long")
                            {
                                csLong = textReader.Value;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            //quando arrivo ad un nodo di chiusura di elemento
                            break;
                    }
                }
            }
            // True means only that a 200 response was read. Lat or Long may be absent, and the
            // outputs then keep the caller's values.
            return true;
        }

        private static HttpWebRequest GetWebRequest(string formattedUri)
        {
            Uri serverUri = new Uri(formattedUri, UriKind.Absolute);
            return (HttpWebRequest)WebRequest.Create(serverUri);
        }
    }
}
