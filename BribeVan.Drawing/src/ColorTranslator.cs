/*
 * Converts between System.Drawing.Color and hexadecimal text. ToHex and ToHtml write the red,
 * green and blue bytes as two upper-case hex digits each, behind a "0x" or "#" prefix, and
 * FromHtml reads the "#" forms back. Alpha is dropped on output and parsed colours are opaque; an
 * empty colour gives an empty string, and unrecognised text gives Color.Empty.
 */
namespace BribeVan.Drawing
{
    using System;
    using System.Drawing;

    public sealed class ColorTranslator
    {
        /// <summary>
        /// 颜色转化成十六进制表示 0x rgb值，一般用于外部文件存储
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static string ToHex(System.Drawing.Color c)
        {
            if (!c.IsEmpty)
            {
                // Example: R=26, G=43, B=60 gives "0x1A2B3C"; "X2" pads single digits, so 5
                // becomes "05".
                return "0x" +c.R.ToString("X2", null) +  c.G.ToString("X2", null) + c.B.ToString("X2", null);
            }
            return string.Empty;
        }
        /// <summary>
        /// 将RGB转换成16进制值兵给予#号前缀
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static string ToHtml(Color c)
        {
            if (!c.IsEmpty)
            {
                return  "#" + c.R.ToString("X2", null) + c.G.ToString("X2", null) + c.B.ToString("X2", null);
            }
            return string.Empty;
        }

        /// <summary>
        /// 从16进制字符串创建RGB颜色
        /// </summary>
        /// <param name="htmlColor"></param>
        /// <returns></returns>
        public static Color FromHtml(string htmlColor)
        {
            Color color = Color.Empty;
            if ((htmlColor != null) && (htmlColor.Length != 0))
            {
                if (htmlColor[0] == '#')
                {
                    if (htmlColor.Length == 7)
                    {
                        // "#1A2B3C" gives R=26, G=43, B=60; a non-hex digit makes Convert.ToInt32
                        // throw FormatException instead of returning Color.Empty.
                        color = Color.FromArgb(Convert.ToInt32(htmlColor.Substring(1, 2), 16), Convert.ToInt32(htmlColor.Substring(3, 2), 0x10), Convert.ToInt32(htmlColor.Substring(5, 2), 0x10));
                    }
                    else if (htmlColor.Length == 4)
                    {
                        string red = char.ToString(htmlColor[1]);
                        string green = char.ToString(htmlColor[2]);
                        string blue = char.ToString(htmlColor[3]);
                        // Each short-form digit is doubled, so "#abc" reads as "aabbcc", giving
                        // 170, 187, 204.
                        color = Color.FromArgb(Convert.ToInt32(red + red, 0x10), Convert.ToInt32(green + green, 0x10), Convert.ToInt32(blue + blue, 0x10));
                    }
                }
                // Reached for any text the hex branches left empty, including "#" strings of other
                // lengths; only this one name is recognised.
                if (color.IsEmpty && string.Equals(htmlColor, "LightGrey", StringComparison.OrdinalIgnoreCase))
                {
                    color = Color.LightGray;
                }
            }
            return color;
        }
    }
}
