namespace AnPregeoMngr
{
    /// <summary>
    /// The book the owner hands to AnPregeoInterface.ConnectToDb: its key (year, protocol, natura),
    /// the .dat file name and text, and the values stored with it in arch2.
    /// </summary>
    public class PregeoToken
    {
        public string csNomeDat = string.Empty;
        public int nAnno;
        public string csProtocollo = string.Empty;
        public string csNatura = string.Empty;
        public string csLibretto = string.Empty;
        public string csAgg = string.Empty;
        public string csSur = string.Empty;
        public double EstMedia;
        public double QuotaMedia;
    }
}
