/*
 * Builds the markers parameter of a map image request, where one size, colour and optional label
 * apply to every added point. The parameterless constructor gives a red, mid-sized marker with no
 * label. A label passed to any constructor goes through MarkerLabel, which throws for anything but
 * a single character from 0-9 or A-Z.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

namespace GoogleMaps
{
    public enum MarkerSize
    {
        /// <summary>
        /// 微小
        /// </summary>
        Tiny,
        /// <summary>
        /// 中
        /// </summary>
        Mid,
        /// <summary>
        /// 小
        /// </summary>
        Small
    }

    public class Marker
    {
        private List<GeoPoint> locationList;

        public Marker()
            : this(Color.Red)
        { }

        public Marker(Color color)
            : this(color, string.Empty)
        { }

        public Marker(Color color, string label)
            : this(MarkerSize.Mid, color, label)
        { }

        public Marker(MarkerSize size, Color color, string label)
        {
            locationList = new List<GeoPoint>();

            this.Size = size;
            this.Color = color;
            this.Label = new MarkerLabel(label);
        }

        /// <summary>
        /// Unlike MapPath, one point is enough here; with none, ToString returns an empty string.
        /// </summary>
        public bool IsEmpty { get { return locationList.Count == 0; } }

        public MarkerSize Size { get; set; }

        public MarkerLabel Label { get; set; }

        public Color Color { get; set; }

        public void AddPoint(GeoPoint point)
        {
            if (point != null)
            {
                locationList.Add(point);
            }
        }

        public override string ToString()
        {
            if (IsEmpty)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("markers=");

            // As in MapPath, an empty colour is replaced in the property itself, here with black.
            if (this.Color.IsEmpty)
            {
                this.Color = Color.Black;
            }

            // The enum name is lowercased, so MarkerSize.Mid is written as "size:mid".
            sb.Append(string.Format("size:{0}|", this.Size.ToString().ToLower()));
            sb.Append(string.Format("color:{0}",
                BribeVan.Drawing.ColorTranslator.ToHex(this.Color).ToLower()));

            // The label and each point add their own leading "|".
            if (Label != null && !Label.IsNull)
            {
                sb.Append("|" + Label.ToString());
            }

            for (int i = 0; i < locationList.Count; i++)
            {
                sb.Append("|" + locationList [i].ToString());
            }

            return sb.ToString();
        }
    }
}
