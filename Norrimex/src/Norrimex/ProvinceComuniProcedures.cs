/*
 * Wraps GeoCalc's province and comune lookups for Norrimex callers. Each GeoCalc.AnData result is
 * copied into a new Norrimex.AnData with the same Name, Value and Value2, and GeoCalc's return
 * flag is passed through unchanged. GetProvinciaByCode builds on GetProvince and searches the
 * province list by Value.
 */
using System.Collections.Generic;
using System.Linq;

namespace Norrimex
{
    /// <summary>
    /// The province and comune lists of GeoCalc (GeoCalc.ProvinceComuniProcedures, which embeds
    /// them), handed on as Norrimex.AnData items.
    /// </summary>
    public static class ProvinceComuniProcedures
    {
        static List<AnData> ToAnData(List<GeoCalc.AnData> cList)
        {
            // Builds a new list of new items, so the caller's list is separate from GeoCalc's;
            // Select on a null list throws ArgumentNullException.
            return cList.Select(c => new AnData(c.Name, c.Value, c.Value2)).ToList();
        }

        public static bool GetProvince(out List<AnData> cProvince)
        {
            bool bRet = GeoCalc.ProvinceComuniProcedures.GetProvince(out List<GeoCalc.AnData> cList);
            cProvince = ToAnData(cList);
            return bRet;
        }

        public static bool GetComuni(string csSiglaProv, out List<AnData> cComuni)
        {
            bool bRet = GeoCalc.ProvinceComuniProcedures.GetComuni(csSiglaProv, out List<GeoCalc.AnData> cList);
            cComuni = ToAnData(cList);
            return bRet;
        }

        public static bool GetComuneFromCode(string csCode, out AnData cComune)
        {
            bool bRet = GeoCalc.ProvinceComuniProcedures.GetComuneFromCode(csCode, out GeoCalc.AnData cFound);
            // The single found item is wrapped in a one-item list only to reuse ToAnData; a null
            // result stays null.
            cComune = cFound == null ? null : ToAnData(new List<GeoCalc.AnData> { cFound })[0];
            return bRet;
        }

        public static bool GetProvinciaFromComune(string csCodeComune, out AnData cProvincia)
        {
            bool bRet = GeoCalc.ProvinceComuniProcedures.GetProvinciaFromComune(csCodeComune, out GeoCalc.AnData cFound);
            cProvincia = cFound == null ? null : ToAnData(new List<GeoCalc.AnData> { cFound })[0];
            return bRet;
        }

        /// <summary>The name of the province whose code (sigla) is given, or null.</summary>
        public static string GetProvinciaByCode(string csCode)
        {
            GetProvince(out List<AnData> cProvince);
            // Value is compared as a string, so a non-string Value never matches; the Name of the
            // first match is returned, or null when none matches.
            return cProvince.Where(c => (c.Value as string) == csCode).Select(c => c.Name).FirstOrDefault();
        }
    }
}
