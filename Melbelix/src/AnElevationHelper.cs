using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using Melbelix.Class;
using Newtonsoft.Json;

namespace Melbelix
{
    /// <summary>
    /// Heights of a list of points from the elevation profile web service (MapQuest style: the
    /// points go as "lat,lng,lat,lng…", the reply is a ResponseElevation with one profile entry per
    /// point, -32768 where there is no data).
    /// </summary>
    class AnElevationHelper
    {
        static string ElevationServiceUrl
        {
            get { return AnWebSettings.Get("ElevationServiceUrl", "http://open.mapquestapi.com/elevation/v1/profile?shapeFormat=raw&latLngCollection={0}"); }
        }

        /// <summary>
        /// Returns the service status code (0 = OK), or -1 when the service cannot be reached or
        /// its reply cannot be read; then the list stays null and csResponse holds the error.
        /// </summary>
        public int GetElevationByService(List<AnPoint> cPoints, out List<ElevationProfileExt> cProfile, out string csResponse)
        {
            cProfile = null;
            StringBuilder cShape = new StringBuilder();
            foreach (AnPoint cPoint in cPoints)
            {
                if (cShape.Length > 0)
                    cShape.Append(',');
                cShape.Append(cPoint.Latitude.ToString("R", CultureInfo.InvariantCulture)).Append(',')
                      .Append(cPoint.Longitude.ToString("R", CultureInfo.InvariantCulture));
            }

            ResponseElevation cReply;
            try
            {
                csResponse = new WebClient().DownloadString(string.Format(ElevationServiceUrl, cShape));
                cReply = JsonConvert.DeserializeObject<ResponseElevation>(csResponse);
            }
            catch (Exception ex)
            {
                csResponse = ex.Message;
                return -1;
            }
            if (cReply == null)
                return -1;

            int nStatus = cReply.info != null ? cReply.info.statuscode : 0;
            if (cReply.info != null && cReply.info.messages != null && cReply.info.messages.Count > 0)
                csResponse = string.Join("\n", cReply.info.messages);

            cProfile = new List<ElevationProfileExt>();
            if (cReply.elevationProfile != null)
            {
                for (int i = 0; i < cPoints.Count && i < cReply.elevationProfile.Count; i++)
                    cProfile.Add(new ElevationProfileExt { Point = cPoints[i], ElevationProfile = cReply.elevationProfile[i] });
            }
            return nStatus;
        }
    }
}
