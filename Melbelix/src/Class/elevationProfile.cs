using System.Linq;

namespace Melbelix.Class
{
    /// <summary>
    /// One point of a profile, as read from the elevationProfile array.
    /// </summary>
    public class elevationProfile 
    {
        /// <summary>
        /// Elevation from reference datum.
        /// </summary>
        public double height { get; set; }
        /// <summary>
        /// Distance from origin in meters.
        /// </summary>
        public double distance { get; set; }
        
    }
}
