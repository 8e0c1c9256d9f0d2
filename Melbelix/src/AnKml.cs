/*
 * Builds a KML document as strings that the caller joins in order: WriteHeadKml first, then for
 * each station an opening folder, its point placemarks and WriteKmlCloseStation, polygons as
 * PolyHead, vertices and PolyTail, and WriteTailKml last. No state is kept between calls, so the
 * nesting is right only if the caller keeps this order.
 */
using System;
using System.Globalization;
using System.Security;

namespace Melbelix
{
    /// <summary>
    /// KML text writers for the survey book: one folder per station (and per alignment) holding its
    /// placemark and its points, polygons as outlined placemarks. Coordinates are decimal degrees.
    /// Point styles: 1 GPS point, 3 station point, 4 PF, 5 alignment point.
    /// </summary>
    static class AnKml
    {
        /// <summary>
        /// Escapes the XML special characters in names and descriptions so they cannot break the
        /// markup; a null text becomes an empty element.
        /// </summary>
        static string Esc(string cs) { return SecurityElement.Escape(cs ?? ""); }

        static string Coord(double dLat, double dLon, double dAlt)
        {
            // KML wants longitude before latitude, and the invariant culture keeps '.' as the
            // separator; trailing zeros drop, e.g. lat 45.5, lon 9.25, alt 0 gives "9.25,45.5,0".
            return String.Format(CultureInfo.InvariantCulture, "{0:0.##########},{1:0.##########},{2:0.###}", dLon, dLat, dAlt);
        }

        static string Style(string csId, string csColor)
        {
            // The id and colour go in unescaped; the colour is an aabbggrr hex string.
            return "<Style id=\"" + csId + "\"><IconStyle><color>" + csColor + "</color></IconStyle></Style>\n";
        }

        public static string WriteHeadKml()
        {
            // Opens kml, Document and a Libretto folder that only WriteTailKml closes, and defines
            // styles s1 to s7, which placemarks reference as "#s" plus their number.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                   "<kml xmlns=\"http://www.opengis.net/kml/2.2\">\n" +
                   "<Document>\n" +
                   Style("s1", "ff00ffff") + Style("s2", "ff0000ff") + Style("s3", "ff00ff00") +
                   Style("s4", "ffff00ff") + Style("s5", "ffffff00") + Style("s6", "ffff0000") + Style("s7", "ff00aaff") +
                   "<Folder>\n<name>Libretto</name>\n";
        }

        public static string WriteTailKml()
        {
            return "</Folder>\n</Document>\n</kml>\n";
        }

        static string Placemark(string csName, string csDesc, double dLat, double dLon, int nStyle)
        {
            // Point placemarks always get altitude 0; style 3, for example, becomes the reference
            // #s3.
            return "<Placemark>\n<name>" + Esc(csName) + "</name>\n<description>" + Esc(csDesc) + "</description>\n" +
                   "<styleUrl>#s" + nStyle + "</styleUrl>\n<Point><coordinates>" + Coord(dLat, dLon, 0) + "</coordinates></Point>\n</Placemark>\n";
        }

        static string OpenStation(string csName, string csDesc, double dLat, double dLon, int nStyle)
        {
            // The folder is left open so the station's points land inside it; WriteKmlCloseStation
            // must follow them.
            return "<Folder>\n<name>" + Esc(csName) + "</name>\n" + Placemark(csName, csDesc, dLat, dLon, nStyle);
        }

        public static string WriteKmlStation(string csName, string csDesc, double dLat, double dLon)
        {
            return OpenStation(csName, csDesc, dLat, dLon, 2);
        }

        public static string WriteKmlStationGPS(string csName, string csDesc, double dLat, double dLon)
        {
            return OpenStation(csName, csDesc, dLat, dLon, 6);
        }

        public static string WriteKmlAllineamento(string csName, string csDesc, double dLat, double dLon)
        {
            return OpenStation(csName, csDesc, dLat, dLon, 7);
        }

        public static string WriteKmlCloseStation()
        {
            return "</Folder>\n";
        }

        public static string WritekmlPoint(string csName, string csComm, double dLat, double dLon, int nStyle)
        {
            return Placemark(csName, csComm, dLat, dLon, nStyle);
        }

        /// <summary>
        /// The colour is an AutoCAD colour index (1 red … 7 white); KML colours are aabbggrr.
        /// </summary>
        public static string WriteKmlPolyHead(string csName, int nColore)
        {
            string[] aColors = { "ffffffff", "ff0000ff", "ff00ffff", "ff00ff00", "ffffff00", "ffff0000", "ffff00ff", "ffffffff" };
            // Index 0 and anything outside 1 to 7 take the last entry, e.g. nColore 9 gives
            // aColors[7].
            string csColor = nColore >= 1 && nColore <= 7 ? aColors[nColore] : aColors[7];
            // The coordinates element stays open for WriteKmlVertex lines until WriteKmlPolyTail;
            // the outline is 2 wide and unfilled.
            return "<Placemark>\n<name>" + Esc(csName) + "</name>\n" +
                   "<Style><LineStyle><color>" + csColor + "</color><width>2</width></LineStyle><PolyStyle><fill>0</fill></PolyStyle></Style>\n" +
                   "<Polygon><outerBoundaryIs><LinearRing><coordinates>\n";
        }

        public static string WriteKmlVertex(double dLat, double dLon, double dAlt)
        {
            // Unlike point placemarks, this keeps the altitude; KML closes a ring by repeating its
            // first vertex.
            return Coord(dLat, dLon, dAlt) + "\n";
        }

        public static string WriteKmlPolyTail()
        {
            return "</coordinates></LinearRing></outerBoundaryIs></Polygon>\n</Placemark>\n";
        }
    }
}
