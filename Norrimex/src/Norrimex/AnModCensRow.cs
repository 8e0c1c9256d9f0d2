using System;

namespace Norrimex
{
    /// <summary>
    /// One row of the census model (modello censuario) of a PREGEO proposal. Its fields follow the
    /// order of the row dialog (field 1 Operazione ... field 13 Classe); in the book stream a row
    /// is these 13 fields, each closed by "|".
    /// </summary>
    public class AnModCensRow
    {
        private const int FIELDS_COUNT = 13;

        public string Operazione { get; set; }
        public string OrigPrinc { get; set; }
        public string OrigSub { get; set; }
        public string Provv { get; set; }
        public string Definitiva { get; set; }
        public string Ha { get; set; }
        public string Aa { get; set; }
        public string Ca { get; set; }
        public string Natura { get; set; }
        public string LottiProvv { get; set; }
        public string LottiDef { get; set; }
        public string Qualita { get; set; }
        public string Classe { get; set; }

        /// <summary>The extract parcel the row comes from, and the proposed parcel it goes to.</summary>
        public string PartEstrattoMadre { get; set; }
        public string PartProposta { get; set; }

        public AnModCensRow() : this("")
        {
        }

        public AnModCensRow(string csPartEstrattoMadre)
        {
            PartEstrattoMadre = csPartEstrattoMadre;
            Operazione = OrigPrinc = OrigSub = Provv = Definitiva = "";
            Ha = Aa = Ca = Natura = LottiProvv = LottiDef = Qualita = Classe = "";
            PartProposta = "";
        }

        /// <summary>
        /// Splits a surface in square metres into hectares, ares and centiares; for example
        /// 12345.6 gives 1, 23, 46.
        /// </summary>
        public void SetEttari(double dSuperficie)
        {
            long nSup = (long)Math.Round(dSuperficie);
            Ha = (nSup / 10000).ToString();
            Aa = (nSup / 100 % 100).ToString("00");
            Ca = (nSup % 100).ToString("00");
        }

        /// <summary>
        /// Reads a row of the book stream. Field 2 (the principal origin) is carried in csCod02
        /// from row to row: it names the extract parcel of the rows that follow it.
        /// </summary>
        public bool SetRowValues(ref string csCod02, string csRow)
        {
            if (string.IsNullOrEmpty(csRow))
                return false;
            string[] csFields = csRow.Split('|');
            if (csFields.Length < FIELDS_COUNT)
                return false;
            Operazione = csFields[0].Trim();
            OrigPrinc = csFields[1].Trim();
            OrigSub = csFields[2].Trim();
            Provv = csFields[3].Trim();
            Definitiva = csFields[4].Trim();
            Ha = csFields[5].Trim();
            Aa = csFields[6].Trim();
            Ca = csFields[7].Trim();
            // Two spaces stand for no nature, so this field is not trimmed.
            Natura = csFields[8];
            LottiProvv = csFields[9].Trim();
            LottiDef = csFields[10].Trim();
            Qualita = csFields[11].Trim();
            Classe = csFields[12].Trim();
            if (!string.IsNullOrEmpty(OrigPrinc))
                csCod02 = OrigPrinc;
            PartEstrattoMadre = csCod02;
            return true;
        }

        public override string ToString()
        {
            return Operazione + "|" + OrigPrinc + "|" + OrigSub + "|" + Provv + "|" + Definitiva + "|" +
                   Ha + "|" + Aa + "|" + Ca + "|" + Natura + "|" + LottiProvv + "|" + LottiDef + "|" +
                   Qualita + "|" + Classe + "|";
        }
    }
}
