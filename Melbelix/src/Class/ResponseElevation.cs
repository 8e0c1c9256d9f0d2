using System;
using System.Collections.Generic;

namespace Melbelix.Class
{
    /// <summary>
    /// Is the output format for profiles.
    /// </summary>
    /// <remarks>
    /// Sample:
    /// {
    ///    "elevationProfile":
    ///    [
    ///    {
    ///        "height":625.057709,
    ///        "distance":0.0
    ///    },
    ///    {
    ///        "height":624.120605,
    ///        "distance":50.470315996213995
    ///    }
    ///    ],
    ///    "shapePoints":
    ///    [
    ///    643314.95088110629,
    ///    4839798.8806642769,
    ///    643350.47497347034,
    ///    4839835.1406150805
    ///    ]
    /// }
    /// </remarks>
    public class ResponseElevation
    {
        /// <summary>
        /// Geometry profile
        /// </summary>
        public List<elevationProfile> elevationProfile { get; set; }
        /// <summary>
        /// Input polyline
        /// </summary>
        public List<Double> shapePoints { get; set; }
        /// <summary>
        /// A collection of generated errors.
        /// </summary>
        public info info { get; set; }
    }
}
