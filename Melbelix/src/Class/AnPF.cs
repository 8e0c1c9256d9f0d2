namespace Melbelix.Class
{
    /// <summary>
    /// One marker of the position search: a PF with its name and WGS84 position (same field names as
    /// the Lat/Long/Nome of the PF search by name).
    /// </summary>
    public class AnPF
    {
        public string Nome { get; set; }
        public double Lat { get; set; }
        public double Long { get; set; }
    }
}
