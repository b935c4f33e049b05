using System;

namespace WorldClock
{
    /// <summary>
    /// Json.NET target of Mapbox's geocoding reply (mapbox.places): the matching features with
    /// their full place name and GeoJSON point.
    /// </summary>
    public class GeocodeMapbox
    {
        public Feature[] features { get; set; }

        public class Feature
        {
            public string place_name { get; set; }
            public Geometry geometry { get; set; }
        }

        public class Geometry
        {
            // GeoJSON order: [longitude, latitude]
            public double[] coordinates { get; set; }
        }
    }
}
