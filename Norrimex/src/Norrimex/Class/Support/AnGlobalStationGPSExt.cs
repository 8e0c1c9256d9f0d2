/*
 * Extends the GPS station type with a settable IsChecked flag, false by default.
 */
namespace Norrimex.Class.Support
{
    public class AnGlobalStationGPSExt : AnGlobalStationGPS
    {
        public AnGlobalStationGPSExt() : base()
        {
        }

        public bool IsChecked { get; set; }
    }
}
