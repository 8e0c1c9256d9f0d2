using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Norrimex;
using Xunit;

namespace Tests
{
    /// <summary>Norrimex's managers where they run without Program: the known points file (punti_noti.dat).</summary>
    public class NorrimexManagersTests
    {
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
