using System;

namespace WorldClock
{
    /// <summary>
    /// One geocoder match as listed in the Preferences' results box: the address shown and its
    /// coordinates as text for the latitude and longitude boxes.
    /// </summary>
    public class GeoCodeItem
    {
        public string FormattedAddress { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }
}
