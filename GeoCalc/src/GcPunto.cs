using System;

namespace GeoCalc
{
    /// <summary>
    /// A point with its plane (Est, Nord, Quota) and geographic (Latitudine, Longitudine,
    /// Altitudine) coordinates. Kept in the known-points file by XML serialization.
    /// </summary>
    [Serializable]
    public class GcPunto
    {
        public string Nome { get; set; } = "";
        public double Est { get; set; }
        public double Nord { get; set; }
        public double Quota { get; set; }
        public double Latitudine { get; set; }
        public double Longitudine { get; set; }
        public double Altitudine { get; set; }
        public string Codice { get; set; } = "";

        public GcPunto()
        {
        }

        public GcPunto(string csNome, double dEst, double dNord, double dQuota, double dLatitudine, double dLongitudine, double dAltitudine, string csCodice)
        {
            Nome = csNome;
            Est = dEst;
            Nord = dNord;
            Quota = dQuota;
            Latitudine = dLatitudine;
            Longitudine = dLongitudine;
            Altitudine = dAltitudine;
            Codice = csCodice ?? "";
        }
    }

    /// <summary>
    /// Conversion types, in the order of the m_cmbTipologia items of GcConvertFilesUc.
    /// </summary>
    public enum GcConversionType
    {
        Wgs84ToUtm = 0,
        UtmToWgs84 = 1,
        Wgs84ToGaussBoaga = 2,
        GaussBoagaToWgs84 = 3,
        Wgs84ToCartesiane = 4,
        CartesianeToWgs84 = 5,
        Wgs84ToCassini = 6,
        CassiniToWgs84 = 7
    }
}
