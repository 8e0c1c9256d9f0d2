using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Norrimex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Norrimex's managers where they run without Program: the known points file
    /// (punti_noti.dat), the drawing's XData through the AutoCAD stand-in, the proposal names.
    /// </summary>
    public class NorrimexManagersTests
    {
        /// <summary>
        /// As AnDatabase keeps the book and the settings in the drawing: a block found or made by
        /// name carries "key|value" XData; writing a key again replaces its value.
        /// </summary>
        [Fact]
        public void DrawingBlockKeepsXDataByKey()
        {
            AnPromptMng cPrompt = new AnPromptMng();
            Assert.True(cPrompt.CreateOrGetBlock("ANP_TEST_XDATA", out long nId));
            Assert.True(cPrompt.CreateOrGetBlock("ANP_TEST_XDATA", out long nId2));
            Assert.Equal(nId, nId2);

            Assert.True(cPrompt.SetXData(nId, "ANPREGEO", "AN_PREGEO_DOC", "0|2015|@"));
            Assert.True(cPrompt.SetXData(nId, "ANPREGEO", "AN_PROPERTY_ROTOFID", "1"));
            Assert.True(cPrompt.SetXData(nId, "ANPREGEO", "AN_PREGEO_DOC", ""));
            Assert.True(cPrompt.GetXData(nId, "ANPREGEO", "AN_PREGEO_DOC", out string csDoc));
            Assert.Equal("", csDoc);
            Assert.True(cPrompt.GetXData(nId, "ANPREGEO", "AN_PROPERTY_ROTOFID", out string csRoto));
            Assert.Equal("1", csRoto);
            Assert.False(cPrompt.GetXData(nId, "ANPREGEO", "AN_PROPERTY_CAPOSALDO", out _));
            Assert.False(cPrompt.GetXData(nId, "OTHERAPP", "AN_PROPERTY_ROTOFID", out _));
        }

        /// <summary>
        /// The WGS84 export's Gauss-Boaga and UTM columns and the book's transformation to
        /// Gauss-Boaga are in metres (Rome, zone Est and UTM 32), and go back to the same place.
        /// </summary>
        [Fact]
        public void Wgs84ProjectionsAreInMetres()
        {
            AnConvertCoord.ConvertWGS84ToGaussBoaga(12.4964, 41.9028, 2, out double dEst, out double dNord);
            // GeoCalc's Gauss-Boaga gives 2312339 m here; this one is on ED50, tens of metres off.
            Assert.InRange(dEst, 2312000.0, 2312600.0);
            Assert.InRange(dNord, 4640000.0, 4645000.0);
            AnConvertCoord.ConvertGaussBoagaToWGS84(dEst, dNord, 2, out double dLon, out double dLat);
            Assert.Equal(12.4964, dLon, 6);
            Assert.Equal(41.9028, dLat, 6);
            AnConvertCoord.ConvertWGS84ToUTM(12.4964, 41.9028, 32, out double dE32, out double dN32);
            Assert.Equal(790023.48, dE32, 1);
        }

        /// <summary>Definitive proposal names run AAA, AAB … AAZ, ABA … AZZ, then BAA.</summary>
        [Fact]
        public void DefinitiveNamesCarryToTheFirstLetterAfterZZ()
        {
            AnEngineMng cEngine = new AnEngineMng();
            List<string> cNames = new List<string>();
            for (int i = 0; i < 677; i++)
                cNames.Add(cEngine.ProcessAreaNameEx());
            Assert.Equal("AAZ", cNames[25]);
            Assert.Equal("ABA", cNames[26]);
            Assert.Equal("AZA", cNames[650]);
            Assert.Equal("AZZ", cNames[675]);
            Assert.Equal("BAA", cNames[676]);
        }

        static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), "punti_noti_" + Path.GetRandomFileName() + ".dat");
        }

        /// <summary>
        /// As AnStationGPSDlg adds the GPS points and AnEngineMng.FindPuntiNoti reads them back: by
        /// group, then by name whatever its case.
        /// </summary>
        [Fact]
        public void KnownPointsAddedAreFoundByGroupAndName()
        {
            string csFile = TempFile();
            try
            {
                AnPuntiNotiMng.AddPuntiNoti(csFile, new List<AnPuntoNoto> {
                    new AnPuntoNoto("PF01", 1500.25, 5000.5, 12.3, "spigolo", "", "Rete", 45.1, 9.2),
                    new AnPuntoNoto("100", 10, 20, 0, "", "", "Cantiere", 0, 0) });
                AnPuntiNotiMng.AddPuntiNoti(csFile, new List<AnPuntoNoto> { new AnPuntoNoto("PF02", 1, 2, 3, "", "", "Rete", 0, 0) });

                AnPuntiNotiMng.GetGruppi(csFile, out List<string> cGruppi);
                Assert.Equal(new[] { "Rete", "Cantiere" }, cGruppi);

                Assert.True(AnPuntiNotiMng.LoadPuntiNoti(csFile, "Rete", out ObservableCollection<AnPuntoNoto> cRete));
                Assert.Equal(2, cRete.Count);
                Assert.True(AnPuntiNotiMng.FindPuntoNoto("pf01", cRete, out AnPuntoNoto cFound));
                Assert.Equal(1500.25, cFound.Est);
                Assert.Equal(5000.5, cFound.Nord);
                Assert.Equal(12.3, cFound.Quota);
                Assert.Equal("spigolo", cFound.Commento);
                Assert.Equal(45.1, cFound.Latitudine);
                Assert.False(AnPuntiNotiMng.FindPuntoNoto("100", cRete, out cFound));

                Assert.True(AnPuntiNotiMng.LoadPuntiNoti(csFile, out ObservableCollection<AnPuntoNoto> cAll));
                Assert.Equal(3, cAll.Count);
            }
            finally
            {
                File.Delete(csFile);
            }
        }

        /// <summary>Saving replaces the file; lines with no name and missing fields are read as the rules say.</summary>
        [Fact]
        public void SaveReplacesTheFileAndShortOrNamelessLinesAreRead()
        {
            string csFile = TempFile();
            try
            {
                File.WriteAllLines(csFile, new[] { ";1;2", "", "P7;3.5;4.25", "OLD;1;1;1;;;G;0;0" });
                Assert.True(AnPuntiNotiMng.LoadPuntiNoti(csFile, out ObservableCollection<AnPuntoNoto> cList));
                Assert.Equal(new[] { "P7", "OLD" }, new[] { cList[0].Name, cList[1].Name });
                Assert.Equal(3.5, cList[0].Est);
                Assert.Equal(4.25, cList[0].Nord);
                Assert.Equal(0.0, cList[0].Quota);

                cList.RemoveAt(1);
                AnPuntiNotiMng.SavePuntiNoti(csFile, cList);
                AnPuntiNotiMng.LoadPuntiNoti(csFile, out cList);
                Assert.Single(cList);
                Assert.Equal(4.25, cList[0].Nord);

                Assert.False(AnPuntiNotiMng.LoadPuntiNoti(csFile + ".none", out cList));
                Assert.Empty(cList);
            }
            finally
            {
                File.Delete(csFile);
            }
        }
    }
}
