// Stand-in for the Google Earth COM type library (EARTHLib): no globe, no renderer. The application object
// shows a fixed lat/long window whose terrain height is a function the caller supplies (flat by default);
// screen coordinates run -1..1 as in the COM API.
using System;

namespace EARTHLib
{
    public interface PointOnTerrainGE
    {
        double Latitude { get; }
        double Longitude { get; }
        double Altitude { get; }
    }

    public interface IApplicationGE
    {
        double ElevationExaggeration { get; set; }
        int StreamingProgressPercentage { get; }
        int GetRenderHwnd();
        PointOnTerrainGE GetPointOnTerrainFromScreenCoords(double screen_x, double screen_y);
        void SaveScreenShot(string fileName, int quality);
    }

    public class ApplicationGEClass : IApplicationGE
    {
        sealed class Point : PointOnTerrainGE
        {
            public double Latitude { get; set; }
            public double Longitude { get; set; }
            public double Altitude { get; set; }
        }

        /// <summary>View window in degrees.</summary>
        public double South { get; set; } = 45.0;
        public double North { get; set; } = 45.01;
        public double West { get; set; } = 9.0;
        public double East { get; set; } = 9.01;
        /// <summary>Terrain height (m) at a latitude and longitude.</summary>
        public Func<double, double, double> Terrain { get; set; } = (lat, lon) => 0.0;
        public int ScreenWidth { get; set; } = 800;
        public int ScreenHeight { get; set; } = 600;

        public double ElevationExaggeration { get; set; } = 1.0;
        public int StreamingProgressPercentage => 100;
        public int GetRenderHwnd() => 0;

        public PointOnTerrainGE GetPointOnTerrainFromScreenCoords(double screen_x, double screen_y)
        {
            double lat = South + (screen_y + 1) / 2 * (North - South);
            double lon = West + (screen_x + 1) / 2 * (East - West);
            return new Point { Latitude = lat, Longitude = lon, Altitude = Terrain(lat, lon) * ElevationExaggeration };
        }

        /// <summary>Writes a blank JPEG of the screen size.</summary>
        public void SaveScreenShot(string fileName, int quality)
        {
            using (var bmp = new System.Drawing.Bitmap(ScreenWidth, ScreenHeight))
                bmp.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
    }
}
