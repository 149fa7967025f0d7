/*
 * Builds the path parameter of a map image request from line styling and an ordered list of
 * GeoPoints. The constructors chain to the four-argument one, filling in weight 5, no fill colour
 * and opacity -1 when these are not given. ToString writes the styling and then every point in the
 * order added, and GetColorString folds the shared Opacity into each colour it writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace GoogleMaps
{
    public class MapPath
    {
        public const byte DefaultWeight = 5;

        //默认颜色
        public static readonly Color DefaultColor = Color.Red;

        private List<GeoPoint> locationList;
        private int opacity;

        public MapPath(Color color)
            : this(DefaultWeight, color)
        { }

        public MapPath(byte weight, Color color)
            : this(weight, color, Color.Empty)
        { }

        public MapPath(byte weight, Color color, Color fillColor)
            : this(weight, color, fillColor, -1)
        { }

        public MapPath(byte weight, Color color, Color fillColor, int opacity)
        {
            this.Weight = weight;
            this.Color = color;
            this.FillColor = fillColor;
            this.Opacity = opacity;
            this.locationList = new List<GeoPoint>();
        }

        /// <summary>
        /// Fewer than two points make no line, so in that case ToString returns an empty string.
        /// </summary>
        public bool IsEmpty { get { return locationList.Count < 2; } }

        public byte Weight { get; set; }

        //边线条颜色
        public Color Color { get; set; }

        //区域覆盖颜色 
        public Color FillColor { get; set; }

        //设置覆盖物的透明度：0全透明、255完全不透明。如果值为-1，则不设置透明度。
        public int Opacity
        {
            get { return opacity; }
            set
            {
                // The range check runs only when the value changes; -1 means no opacity digits are
                // written.
                if (value != opacity)
                {
                    if (value > 255 || value < -1)
                    {
                        throw new ArgumentOutOfRangeException
                            ("value", "透明度设置超出范围。范围：-1-255。255表示完全不透明。-1表示不设置透明度");
                    }

                    opacity = value;
                }
            }
        }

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

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("path=");

            // The default is written back into Color, so the property itself stays red after the
            // first call.
            if (this.Color.IsEmpty)
            {
                this.Color = DefaultColor;
            }

            sb.Append(string.Format("color:{0}|", GetColorString(this.Color)));

            sb.Append(string.Format("weight:{0}|", this.Weight));

            if (!this.FillColor.IsEmpty)
            {
                sb.Append(string.Format("fillcolor:{0}|", GetColorString(this.FillColor)));
            }

            // The weight or fillcolor entry already ends in "|", so only points after the first
            // add one; each is written latitude first by GeoPoint.ToString.
            for (int i = 0; i < locationList.Count; i++)
            {
                GeoPoint point = locationList [i];
                if (i == 0)
                {
                    sb.Append(point.ToString());
                }
                else
                {
                    sb.Append("|" + point.ToString());
                }
            }

            return sb.ToString();
        }

        private string GetColorString(Color color)
        {
            // With opacity 128, for example, "80" is appended to the ToHex text before
            // lowercasing; at -1 the colour is left as ToHex returned it.
            bool containsOpacity = this.Opacity != -1;
            string strColor = BribeVan.Drawing.ColorTranslator.ToHex(color);

            if (containsOpacity)
            {
                strColor += Opacity.ToString("X2");
            }

            return strColor.ToLower();
        }
    }
}
