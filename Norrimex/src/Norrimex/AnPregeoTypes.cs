namespace Norrimex
{
    /// <summary>
    /// Types of the parcels of a split proposal (AnPolygon.Type): parcel, building and annexed
    /// building (the values AnEngineMng.AccorpaAreeProposta tests as 6, 7 and 8).
    /// </summary>
    public enum AN_POLYTYPES
    {
        PARTIC = 6,
        FABBRIC = 7,
        FABBANN = 8
    }

    /// <summary>
    /// Polygon types handed to the engine (AnSurvey.AddPolygon, Melbelix.FrPolygonBuild): 0 the
    /// working surface of a split (the type PolygonSplit deletes), 1 a contour of the book,
    /// 2 and 3 parcel and building of the extract, then an annexed area and an infill.
    /// </summary>
    public enum OBJ_POLY_TYPE
    {
        POLY_SUPERF = 0,
        POLY_ANNESSA = 4,
        POLY_RIEMPIMENTO = 5
    }

    /// <summary>Vertex of a polygon: surveyed (0, as the contours add them) or not.</summary>
    public enum OBJ_VERT_MODE
    {
        OBJVERTMODE_RILEVATO = 0,
        OBJVERTMODE_NONRILEVATO = 1
    }

    /// <summary>Kind of a polygon vertex (0 for the contours' vertices).</summary>
    public enum OBJ_VERT_KIND
    {
        OBJVERTKIND_NORMALE = 0
    }

    /// <summary>Kind of a point of the engine's coordinate dictionary (1: a polygon vertex, as
    /// AnEngineMng.Addvertex sets the contour points).</summary>
    public enum OBJ_POINT_KIND
    {
        a_POLYPOINT = 1
    }

    /// <summary>The census model tables the engine keeps (Melbelix.DataStreamSet).</summary>
    public enum OBJ_DATASTREAM
    {
        DATA_DIFF = 1,
        DATA_DIF_FRAZIONAMENTO = 2,
        DATA_DIFFAUS = 3
    }

    /// <summary>Names of the census model schemas.</summary>
    public static class CENSUARIO_PREGEO
    {
        public const string FRAZIONAMENTO = "FRAZIONAMENTO";
        public const string MAPPALE = "MAPPALE";
        public const string AUSILIARIO = "AUSILIARIO";
    }
}
