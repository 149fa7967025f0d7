using System.Drawing;

namespace BribeVan.Drawing
{
    /// <summary>
    /// Holds four normal-state colours and four pressed-state colours for a gradient button, and
    /// converts them to and from the native structure.
    /// </summary>
    public class GradientButtonColor
    {
        /// <summary>
        /// Get or set Normal color of button.
        /// </summary>
        public Color NormalColor1
        { get; set; }

        /// <summary>
        /// Get or set Normal color of button.
        /// </summary>
        public Color NormalColor2
        { get; set; }

        /// <summary>
        /// Get or set Normal color of button.
        /// </summary>
        public Color NormalColor3
        { get; set; }

        /// <summary>
        /// Get or set Normal color of button.
        /// </summary>
        public Color NormalColor4
        { get; set; }

        /// <summary>
        /// Get or set Pressed color of button.
        /// </summary>
        public Color PressedColor1
        { get; set; }

        /// <summary>
        /// Get or set Pressed color of button.
        /// </summary>
        public Color PressedColor2
        { get; set; }

        /// <summary>
        /// Get or set Pressed color of button.
        /// </summary>
        public Color PressedColor3
        { get; set; }

        /// <summary>
        /// Get or set Pressed color of button.
        /// </summary>
        public Color PressedColor4
        { get; set; }

        public GradientButtonColor() { }

        /// <summary>
        /// Convert GradientButtonColor to NativeGradientButtonColor.
        /// </summary>
        /// <returns>返回GradientButtonColor组件的NGBC结构体对象.</returns>
        public NativeGradientButtonColor ToGBC()
        {
            // Each Color is packed into a native RGB value by MzDrawHelper.GetRGB; alpha is not
            // part of the NativeGradientButtonColor fields.
            // Field order matches FromGBC, so a round trip keeps each colour in the same slot.
            return new NativeGradientButtonColor()
            {
                cr1 = (uint)MzDrawHelper.GetRGB(NormalColor1),
                cr2 = (uint)MzDrawHelper.GetRGB(NormalColor2),
                cr3 = (uint)MzDrawHelper.GetRGB(NormalColor3),
                cr4 = (uint)MzDrawHelper.GetRGB(NormalColor4),
                cr1s = (uint)MzDrawHelper.GetRGB(PressedColor1),
                cr2s = (uint)MzDrawHelper.GetRGB(PressedColor2),
                cr3s = (uint)MzDrawHelper.GetRGB(PressedColor3),
                cr4s = (uint)MzDrawHelper.GetRGB(PressedColor4)
            };
        }

        /// <summary>
        /// Converts the NGBC structure to GradientButtonColor.
        /// </summary>
        /// <returns>返回NGBC结构体对象的GradientButtonColor对象。</returns>
        public static GradientButtonColor FromGBC(uint clr1, uint clr2, uint clr3, uint clr4, uint clrs1, uint clrs2, uint clrs3, uint clrs4)
        {
            GradientButtonColor gbc = new GradientButtonColor();

            // The uint values are cast unchecked to int, so a value above int.MaxValue becomes
            // negative before conversion.
            gbc.NormalColor1 = MzDrawHelper.ConvertRgbToColor((int)clr1);
            gbc.NormalColor2 = MzDrawHelper.ConvertRgbToColor((int)clr2);
            gbc.NormalColor3 = MzDrawHelper.ConvertRgbToColor((int)clr3);
            gbc.NormalColor4 = MzDrawHelper.ConvertRgbToColor((int)clr4);

            gbc.PressedColor1 = MzDrawHelper.ConvertRgbToColor((int)clrs1);
            gbc.PressedColor2 = MzDrawHelper.ConvertRgbToColor((int)clrs2);
            gbc.PressedColor3 = MzDrawHelper.ConvertRgbToColor((int)clrs3);
            gbc.PressedColor4 = MzDrawHelper.ConvertRgbToColor((int)clrs4);

            return gbc;
        }

        /// <summary>
        /// Convert NativeGradientButtonColor to GradientButtonColor.
        /// </summary>
        /// <param name="ngbc"></param>
        /// <returns>返回NGBC结构体对象的GradientButtonColor组件对象。</returns>
        public static GradientButtonColor FromGBC(NativeGradientButtonColor ngbc)
        {
            // The struct fields are passed in the same normal-then-pressed order that ToGBC fills
            // them.
            return FromGBC(ngbc.cr1, ngbc.cr2, ngbc.cr3, ngbc.cr4, ngbc.cr1s, ngbc.cr2s, ngbc.cr3s, ngbc.cr4s);
        }
    }
}
