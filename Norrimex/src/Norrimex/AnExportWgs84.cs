using System.Collections.Generic;

namespace Norrimex
{
    /// <summary>
    /// The WGS84 export chosen in AnExportWgs84Dlg: separator, replacement of the degree sign,
    /// Gauss-Boaga and UTM zones and the column keys (Name, Comment, Lat, Long, LatSess,
    /// LongSess, Alt, HAnt, NGauss, EGauss, NUTM, EUTM, XCart, YCart, ZCart, Other) in order.
    /// </summary>
    public class AnExportWgs84
    {
        public string Separator { get; private set; }
        public string SostGradi { get; private set; }
        public int FusoGB { get; private set; }
        public int FusoUTM { get; private set; }
        public List<string> Columns { get; private set; }

        public AnExportWgs84(string csSeparator, string csSostGradi, int nFusoGB, int nFusoUTM, List<string> cColumns)
        {
            Separator = csSeparator;
            SostGradi = csSostGradi;
            FusoGB = nFusoGB;
            FusoUTM = nFusoUTM;
            Columns = new List<string>(cColumns);
        }
    }
}
