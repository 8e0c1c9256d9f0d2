namespace Melbelix.Class
{
    /// <summary>
    /// One sampled point with the profile entry the elevation service returned for it.
    /// </summary>
    public class ElevationProfileExt
    {
        public AnPoint Point { get; set; }
        public elevationProfile ElevationProfile { get; set; }
    }
}
