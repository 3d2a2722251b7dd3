// Stands in for the GPS intermediate driver wrapper of the Windows Mobile SDK samples
// (Microsoft.WindowsMobile.Samples.Location: Gps, GpsPosition). The position comes from the
// environment variable GARNOVEX_GPS="latitude,longitude" (decimal degrees, '.' as separator),
// read at each GetPosition; unset or unreadable means no fix.
using System;
using System.Globalization;

namespace Microsoft.WindowsMobile.Samples.Location
{
    public class Gps
    {
        private bool opened;

        public bool Opened
        {
            get { return opened; }
        }

        public void Open()
        {
            opened = true;
        }

        public void Close()
        {
            opened = false;
        }

        public GpsPosition GetPosition()
        {
            if (!opened)
                throw new InvalidOperationException("GPS device is not open");
            GpsPosition position = new GpsPosition();
            string[] parts = (Environment.GetEnvironmentVariable("GARNOVEX_GPS") ?? "").Split(',');
            double value;
            if (parts.Length == 2 && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                position.Latitude = value;
                position.LatitudeValid = true;
            }
            if (parts.Length == 2 && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                position.Longitude = value;
                position.LongitudeValid = true;
            }
            return position;
        }
    }

    public class GpsPosition
    {
        public double Latitude { get; internal set; }
        public double Longitude { get; internal set; }
        public bool LatitudeValid { get; internal set; }
        public bool LongitudeValid { get; internal set; }
    }
}
