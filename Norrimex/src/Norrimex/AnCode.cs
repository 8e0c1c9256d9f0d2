namespace Norrimex
{
    /// <summary>
    /// A survey code of the codes file (codici.dat): its name, the value (description) that
    /// replaces it in comments, and the drawing (block) inserted for it.
    /// </summary>
    public class AnCode
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public string PathDwg { get; set; }

        public AnCode(string csName, object cValue, string csPathDwg)
        {
            Name = csName;
            Value = cValue;
            PathDwg = csPathDwg;
        }
    }
}
