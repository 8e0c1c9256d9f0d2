/*
 * Loads a point file into AnGlobalPoint objects; each line holds id, east, north, height and code
 * separated by cSep. A code that matches an entry of the codes file is replaced by that entry's
 * value. Lines with fewer than five fields are skipped, and a missing file gives an empty list.
 */
using System.Collections.ObjectModel;
using System.IO;
using DalneRex;

namespace Norrimex
{
    class AnCoordMng
    {
        #region Metodi

        #region Static

        public static void LoadFileCoordinate(string csFilePath, char cSep, out ObservableCollection<AnGlobalPoint> cPointsList)
        {
            cPointsList = new ObservableCollection<AnGlobalPoint>();

            if (!File.Exists(csFilePath))
            {
                return;
            }
            AnCode cCode;
            ObservableCollection < AnCode> cCodiciList;
            AnCodiciMng.LoadCodici(AnCommon.GestCodiciFilePath, out cCodiciList);
            var reader = new StreamReader(csFilePath);
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var splitted = line.Split(cSep);
                    if (splitted.Length >= 5)
                    {
                        var csId = splitted[0];
                        var csValue = splitted[4];
                        // Matches the field against a code's name or value ignoring case, so "pt"
                        // with name "PT" and value 12 becomes "12"; unmatched fields, or all of
                        // them when the codes file is absent, stay as read.
                        if (AnCodiciMng.GetCode(cCodiciList, csValue, out cCode))
                        {
                            csValue = cCode.Value.ToString();
                        }
                        var dblE = AnUtility.ConvertToDouble(splitted[1]);
                        var dblN = AnUtility.ConvertToDouble(splitted[2]);
                        var dblQ = AnUtility.ConvertToDouble(splitted[3]);
                        var cPoint = new AnGlobalPoint(csId, csValue)
                        {
                            Position = new AnPoint3d(dblE, dblN, dblQ)
                        };
                        cPointsList.Add(cPoint);
                    }

                }
            }

            reader.Close();
        }

        #endregion Static

        #endregion
    }
}
