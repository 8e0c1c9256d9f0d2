/*
 * Fetches markers near a latitude and longitude within a radius from a web endpoint and
 * deserializes the JSON reply into a list of AnPF.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

using Newtonsoft.Json;

namespace Melbelix.Class
{
    public class AnPFCollection
    {
        public List<AnPF> Markers { get; set; }

        public AnPFCollection()
        {
            this.Markers = new List<AnPF>();
        }

        /// <summary>
        /// Ottiene i marker da Taltevia
        /// </summary>
        static public AnPFCollection GetFromTaltevia(double dLat = 0, double dLong = 0, double dRadius = 1)
        {
            try
            {
                // The URL template comes from the "PFSearchPosUrl" setting with a built-in
                // default; the invariant culture keeps a dot as the decimal separator in the
                // query.
                String csResult = new WebClient().DownloadString(String.Format(CultureInfo.InvariantCulture, AnWebSettings.Get("PFSearchPosUrl", "http://www.taltevia.com/searchpos.php?lat={0}&long={1}&radius={2}"), dLat, dLong, dRadius));
                // Json.NET fills Markers from the matching JSON property; when the reply holds no
                // such property the list stays empty.
                AnPFCollection cResult = (AnPFCollection)JsonConvert.DeserializeObject<AnPFCollection>(csResult);
                return cResult;
            }
            catch (Exception e)
             {
                throw e;
             }
        }           
    }
}
