namespace Norrimex
{
    /// <summary>
    /// A point used to orient the field book on the extract (EMP): the book point and the extract
    /// point it is matched to; only the selected points take part in the orientation.
    /// </summary>
    public class AnOrientaPoint
    {
        public string PointNameLib { get; set; }
        public string PointNameEmp { get; set; }
        public bool IsSelected { get; set; }

        public AnOrientaPoint(string csPointNameLib, string csPointNameEmp)
        {
            PointNameLib = csPointNameLib;
            PointNameEmp = csPointNameEmp;
            IsSelected = true;
        }
    }
}
