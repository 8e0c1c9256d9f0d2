namespace Norrimex.Class
{
    /// <summary>
    /// A definitive three-letter parcel name issued during one elaboration of the proposal.
    /// </summary>
    public class AnDefinitivo
    {
        public char Char1 { get; set; }
        public char Char2 { get; set; }
        public char Char3 { get; set; }

        public AnDefinitivo(char cChar1, char cChar2, char cChar3)
        {
            Char1 = cChar1;
            Char2 = cChar2;
            Char3 = cChar3;
        }
    }
}
