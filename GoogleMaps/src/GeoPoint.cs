using System;
using System.Globalization;

namespace GoogleMaps
{
    public class LongitudeOutOfRangeException : Exception
    {
        public LongitudeOutOfRangeException()
            : base("您输入的经度超出范围。经度范围：-180~180°") { }
    }

    public class LatitudeOutOfRangeException : Exception
    {
        public LatitudeOutOfRangeException()
            : base("您输入的纬度超出范围。纬度范围：-90~90°") { }
    }

    /// <summary>
    /// Both coordinates are rounded to 6 decimals when set, so LongitudeE6 and LatitudeE6 hold
    /// whole micro-degrees.
    /// </summary>
    public class GeoPoint
    {
        private double longitude;
        private double latitude;

        public GeoPoint(double lon, double lat)
        {
            this.Longitude = lon;
            this.Latitude = lat;
        }

        public double Longitude
        {
            get { return longitude; }
            set
            {
                // An equal value skips both the range check and the rounding.
                if (value != longitude)
                {
                    //经度最大值：180，最小值：-180
                    if (value < -180 || value > 180)
                    {
                        throw new LongitudeOutOfRangeException();
                    }

                    // For example, 116.3974835 is stored as 116.397484.
                    longitude = Math.Round(value, 6);
                }
            }
        }

        public double Latitude
        {
            get { return latitude; }
            set
            {
                if (value != latitude)
                {
                    //纬度最大值：90，最小值：-90
                    if (value < -90 || value > 90)
                    {
                        throw new LatitudeOutOfRangeException();
                    }

                    latitude = Math.Round(value, 6);
                }
            }
        }

        /// <summary>
        /// Rounded to the nearest whole micro-degree, so 116.397484 gives 116397484 even where the
        /// product lands just below it in floating point.
        /// </summary>
        public int LongitudeE6 { get { return (int)Math.Round(Longitude * 1000000); } }

        public int LatitudeE6 { get { return (int)Math.Round(Latitude * 1000000); } }

        /// <summary>
        /// Latitude comes first, as the map service reads it, and the numbers always use a decimal
        /// point, whatever the current culture.
        /// </summary>
        public override string ToString()
        { return string.Format(CultureInfo.InvariantCulture, "{0},{1}", Latitude, Longitude); }

        public string ToStringE6()
        { return string.Format("{0},{1}", LongitudeE6, LatitudeE6); }

        public override bool Equals(object obj)
        {
            // Null or anything that is not a GeoPoint is not equal.
            GeoPoint point = obj as GeoPoint;

            return point != null && Longitude == point.Longitude && Latitude == point.Latitude;
        }
    }
}
