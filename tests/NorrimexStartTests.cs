using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Norrimex;
using Xunit;

namespace Tests
{
    public class NorrimexStartTests
    {
        /// <summary>
        /// GeoCalc started from the Tools palette hands its converted points back in the host
        /// folder's coordinate.dat (GcDataParserMng.ExportCoordinateInAnalist); Norrimex reads that
        /// file with the separator AnMenuController.StartGeoCalc passes ('|') and draws the points.
        /// </summary>
        [Fact]
        public void GeoCalcCoordinatesComeBackAsPoints()
        {
            string csFile = Path.GetTempFileName();
            try
            {
                Assert.True(GeoCalc.GcDataParserMng.ExportCoordinateInAnalist(csFile, new List<GeoCalc.GcPunto> {
                    new GeoCalc.GcPunto("PF01", 292335.3128, 4642015.5, 7, 0, 0, 0, "c") }));
                ObservableCollection<AnGlobalPoint> cPoints;
                AnCoordMng.LoadFileCoordinate(csFile, '|', out cPoints);
                AnGlobalPoint cPoint = Assert.Single(cPoints);
                Assert.Equal("PF01", cPoint.Nome);
                Assert.Equal(292335.313, cPoint.Position.X, 3);
                Assert.Equal(4642015.5, cPoint.Position.Y, 3);
                Assert.Equal(7, cPoint.Position.Z, 3);
                Assert.Equal("c", cPoint.Commento);
            }
            finally
            {
                File.Delete(csFile);
            }
        }
    }
}
