// Stand-in for the Global Mapper SDK .NET wrapper (namespace GlobalMapperDLLWrapper), which is not
// served. Only the members GeoCalc (GcConvertCoord) and Norrimex (AnConvertCoord) call are here;
// GM_ProjectPoint hands the projection work on to ProjNET (WGS84 geographic, UTM, Gauss-Boaga).
using System;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace GlobalMapperDLLWrapper
{
    /// <summary>Projection systems, under the names both callers use.</summary>
    public enum PROJSYS
    {
        Latitude_Longitude,
        Universal_Transverse_Mercator,
        Gauss_Kreuger_Germany_zone_4,
        PRJ_SYS_GEOGRAPHIC = Latitude_Longitude,
        PRJ_SYS_UTM = Universal_Transverse_Mercator,
        PE_PROJ_ITALY_1940_BOAGA = Gauss_Kreuger_Germany_zone_4
    }

    public enum DATUM
    {
        WGS84,
        ROMA_1940,
        PE_DATUM_ED_50_E_48_48_16,
        PE_DATUM_WGS84 = WGS84
    }

    public enum UNIT
    {
        Degree,
        Meter,
        FEET,
        METERS = Meter
    }

    public enum PROJATTR
    {
        ZONE,
        UTM_ZONE = ZONE
    }

    public struct GM_AttrValue_t
    {
        public PROJATTR mAttr;
        public double mValue;
    }

    public struct GM_Projection_t
    {
        public PROJSYS ProjSys;
        public DATUM Datum;
        public UNIT Unit;
        public uint NumAttrs;
        public GM_AttrValue_t Attr1;
    }

    public static class GlobalMapperDLL
    {
        public enum GM_Error_t32
        {
            GM_Error_None = 0,
            GM_Error_InvalidParam,
            GM_Error_Projection
        }

        /// <summary>
        /// Projects (xIn, yIn) from one system to the other: geographic X = longitude, Y = latitude in
        /// degrees; UTM in the zone of Attr1 (negative = southern); Gauss-Boaga zone 1 = Ovest,
        /// 2 = Est. FEET scales projected values from metres.
        /// </summary>
        public static GM_Error_t32 GM_ProjectPoint(double xIn, double yIn, ref double xOut, ref double yOut,
            ref GM_Projection_t from, ref GM_Projection_t to)
        {
            CoordinateSystem csFrom = Create(from);
            CoordinateSystem csTo = Create(to);
            if (csFrom == null || csTo == null)
                return GM_Error_t32.GM_Error_InvalidParam;
            try
            {
                double dFromScale = Scale(from), dToScale = Scale(to);
                var trans = new CoordinateTransformationFactory().CreateFromCoordinateSystems(csFrom, csTo);
                var res = trans.MathTransform.Transform(xIn * dFromScale, yIn * dFromScale);
                xOut = res.x / dToScale;
                yOut = res.y / dToScale;
            }
            catch (Exception)
            {
                return GM_Error_t32.GM_Error_Projection;
            }
            return GM_Error_t32.GM_Error_None;
        }

        private static double Scale(GM_Projection_t proj)
        {
            return (proj.ProjSys != PROJSYS.Latitude_Longitude && proj.Unit == UNIT.FEET) ? 0.3048 : 1.0;
        }

        private static int Zone(GM_Projection_t proj)
        {
            return proj.NumAttrs >= 1 && proj.Attr1.mAttr == PROJATTR.ZONE ? (int)proj.Attr1.mValue : 0;
        }

        private static string GeogCs(DATUM datum)
        {
            switch (datum)
            {
                case DATUM.WGS84:
                    return "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]," +
                        "TOWGS84[0,0,0,0,0,0,0]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";
                case DATUM.ROMA_1940:
                    return "GEOGCS[\"Monte Mario\",DATUM[\"Monte_Mario\",SPHEROID[\"International 1924\",6378388,297]," +
                        "TOWGS84[-104.1,-49.1,-9.9,0.971,-2.917,0.714,-11.68]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";
                case DATUM.PE_DATUM_ED_50_E_48_48_16:
                    return "GEOGCS[\"ED50\",DATUM[\"European_Datum_1950\",SPHEROID[\"International 1924\",6378388,297]," +
                        "TOWGS84[-87,-98,-121,0,0,0,0]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";
            }
            return null;
        }

        private static CoordinateSystem Create(GM_Projection_t proj)
        {
            string csGeog = GeogCs(proj.Datum);
            if (csGeog == null)
                return null;
            double dLon0, dK0, dFalseEast, dFalseNorth = 0;
            int nZone = Zone(proj);
            switch (proj.ProjSys)
            {
                case PROJSYS.Latitude_Longitude:
                    return new CoordinateSystemFactory().CreateFromWkt(csGeog);
                case PROJSYS.Universal_Transverse_Mercator:
                    if (nZone == 0 || Math.Abs(nZone) > 60)
                        return null;
                    dLon0 = -183 + 6 * Math.Abs(nZone);
                    dK0 = 0.9996;
                    dFalseEast = 500000;
                    if (nZone < 0)
                        dFalseNorth = 10000000;
                    break;
                case PROJSYS.Gauss_Kreuger_Germany_zone_4:
                    if (nZone != 1 && nZone != 2)
                        return null;
                    dLon0 = nZone == 1 ? 9 : 15;
                    dK0 = 0.9996;
                    dFalseEast = nZone == 1 ? 1500000 : 2520000;
                    break;
                // Any other system gives null, so GM_ProjectPoint returns GM_Error_InvalidParam;
                // the Global Mapper SDK projects many more systems and datums than the three built
                // here.
                default:
                    return null;
            }
            string csWkt = "PROJCS[\"TM\"," + csGeog + ",PROJECTION[\"Transverse_Mercator\"]," +
                "PARAMETER[\"latitude_of_origin\",0],PARAMETER[\"central_meridian\"," + dLon0.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]," +
                "PARAMETER[\"scale_factor\"," + dK0.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]," +
                "PARAMETER[\"false_easting\"," + dFalseEast.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]," +
                "PARAMETER[\"false_northing\"," + dFalseNorth.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]," +
                "UNIT[\"metre\",1]]";
            return new CoordinateSystemFactory().CreateFromWkt(csWkt);
        }
    }
}
