/*
 * Supplies the program's fixed palette as static read-only properties; every getter builds its
 * Color on each read, and none keeps state. Many properties return another property instead of a
 * literal, so changing one literal also changes everything that aliases it, such as Black, which
 * nine properties return. Colors made with the three-argument Color.FromArgb are fully opaque.
 */
using System.Drawing;

namespace BribeVan.Drawing
{
    ///<summary>
    /// 定义程序的默认颜色值
    ///</summary>
    public sealed class MzSystemColors
    {
        public static Color Black
        {
            get { return Color.Black; }
        }
        /// <summary>
        /// Differs from Button_Text_Negative and DarkBlue only in the green channel, 80 against 86.
        /// </summary>
        public static Color Button_GrayText
        {
            get { return Color.FromArgb(70, 80, 111); }
        }
        public static Color Button_Text
        {
            // Same RGB as Color.White but built with FromArgb, so it does not follow Font_White.
            get { return Color.FromArgb(255, 255, 255); }
        }
        /// <summary>
        /// Same literal as DarkBlue, written separately, so editing one does not change the other.
        /// </summary>
        public static Color Button_Text_Negative
        {
            get { return Color.FromArgb(70, 86, 111); }
        }
        public static Color ButtonEx_Text
        {
            get { return Black; }
        }
        /// <summary>
        /// Same RGB as Font_Gray but a separate literal, unlike List_Text3, which aliases
        /// Font_Gray.
        /// </summary>
        public static Color ButtonEx_Text2
        {
            get { return Color.FromArgb(120, 120, 120); }
        }
        public static Color Caption_BgColor1
        {
            get { return Color.FromArgb(162, 168, 180); }
        }
        public static Color Caption_BgColor2
        {
            get { return Color.FromArgb(218, 227, 236); }
        }
        /// <summary>
        /// Returns Caption_BgColor1, so the gradient start follows any change to that background
        /// color.
        /// </summary>
        public static Color Caption_Gradient1
        {
            get
            {
                return Caption_BgColor1;
            }
        }
        /// <summary>
        /// Likewise tracks Caption_BgColor2.
        /// </summary>
        public static Color Caption_Gradient2
        {
            get
            {
                return Caption_BgColor2;
            }
        }
        public static Color Caption_InnerLine
        {
            get { return Color.FromArgb(227, 236, 237); }
        }
        public static Color Caption_OuterLine
        {
            get { return Color.FromArgb(136, 146, 158); }
        }
        public static Color Caption_Text
        {
            get { return Black; }
        }

        /// <summary>
        /// Same value as Button_Text_Negative, kept as its own literal.
        /// </summary>
        public static Color DarkBlue
        {
            get { return Color.FromArgb(70, 86, 111); }
        }
        public static Color Date_SpliteLine
        {
            get { return Color.FromArgb(180, 172, 179); }
        }
        public static Color Edit_Text
        {
            get { return Black; }
        }
        public static Color Font_Black
        {
            get { return Black; }
        }
        public static Color Font_Dark
        {
            get { return Color.FromArgb(40, 40, 40); }
        }
        /// <summary>
        /// List_Text2 returns this property.
        /// </summary>
        public static Color Font_DarkGray
        {
            get { return Color.FromArgb(80, 80, 80); }
        }

        /// <summary>
        /// List_Text3 returns this property; ButtonEx_Text2 repeats its value as a literal.
        /// </summary>
        public static Color Font_Gray
        {
            get { return Color.FromArgb(120, 120, 120); }
        }

        public static Color Font_LightGray
        {
            get { return Color.FromArgb(160, 160, 160); }
        }

        /// <summary>
        /// ToolBar_Text_Disabled returns this property.
        /// </summary>
        public static Color Font_VeryLightGray
        {
            get { return Color.FromArgb(180, 180, 180); }
        }

        /// <summary>
        /// Text_Default, ToolBar_Text and White all return this, so each resolves to Color.White.
        /// </summary>
        public static Color Font_White
        {
            get { return Color.White; }
        }

        public static Color LightBlue
        {
            get { return Color.FromArgb(0, 60, 138); }
        }

        /// <summary>
        /// Same literal as List_PostScript; the two are independent.
        /// </summary>
        public static Color List_Description
        {
            get { return Color.FromArgb(130, 142, 149); }
        }

        public static Color List_Gradient1_Color1
        {
            get { return Color.FromArgb(242, 242, 242); }
        }

        public static Color List_Gradient1_Color2
        {
            get { return Color.FromArgb(250, 250, 250); }
        }

        public static Color List_Gradient2_Color1
        {
            get { return Color.FromArgb(230, 230, 230); }
        }

        public static Color List_Gradient2_Color2
        {
            get { return Color.FromArgb(200, 200, 200); }
        }

        /// <summary>
        /// The four List_GridLine_Color properties alias the gradient colors: Bottom and Bottom2
        /// return List_Gradient2_Color1 and Color2, while Top and Top2 return List_Gradient1_Color1
        /// and Color2.
        /// </summary>
        public static Color List_GridLine_Color_Bottom
        {
            get { return List_Gradient2_Color1; }
        }

        public static Color List_GridLine_Color_Bottom2
        {
            get { return List_Gradient2_Color2; }
        }

        public static Color List_GridLine_Color_Top
        {
            get { return List_Gradient1_Color1; }
        }

        public static Color List_GridLine_Color_Top2
        {
            get { return List_Gradient1_Color2; }
        }

        /// <summary>
        /// Equals List_Gradient2_Color2 in value but does not alias it.
        /// </summary>
        public static Color List_GridLine_Dark
        {
            get { return Color.FromArgb(200, 200, 200); }
        }

        public static Color List_GridLine_Dark_Pressed
        {
            get { return Color.FromArgb(0, 130, 173); }
        }

        /// <summary>
        /// Equals List_Gradient1_Color2 in value but does not alias it.
        /// </summary>
        public static Color List_GridLine_Light
        {
            get { return Color.FromArgb(250, 250, 250); }
        }

        public static Color List_GridLine_Light_Pressed
        {
            get { return Color.FromArgb(131, 231, 255); }
        }

        public static Color List_ItemBg_Yellow_Dark
        {
            get { return Color.FromArgb(246, 236, 189); }
        }

        public static Color List_ItemBg_Yellow_Light
        {
            get { return Color.FromArgb(255, 250, 226); }
        }

        /// <summary>
        /// Window_BgColor returns this property.
        /// </summary>
        public static Color List_Normal_BgColor
        {
            get { return Color.FromArgb(236, 236, 236); }
        }

        public static Color List_PostScript
        {
            get { return Color.FromArgb(130, 142, 149); }
        }

        /// <summary>
        /// List_Pressed, Text_Pressed and ToolBar_Text_Pressed each repeat this same literal, so
        /// all three must be edited together to stay equal.
        /// </summary>
        public static Color List_Pressed
        {
            get { return Color.FromArgb(0, 50, 100); }
        }

        /// <summary>
        /// The three selected-background gradient stops are independent literals; none aliases
        /// another.
        /// </summary>
        public static Color List_Selected_BG_Gradient1
        {
            get { return Color.FromArgb(6, 133, 205); }
        }

        public static Color List_Selected_BG_Gradient2
        {
            get { return Color.FromArgb(0, 204, 255); }
        }

        public static Color List_Selected_BG_Gradient3
        {
            get { return Color.FromArgb(107, 255, 253); }
        }

        public static Color List_Text
        {
            get { return Black; }
        }

        public static Color List_Text2
        {
            get { return Font_DarkGray; }
        }

        public static Color List_Text3
        {
            get { return Font_Gray; }
        }

        public static Color List_Text_HighLight
        {
            get { return Color.FromArgb(0, 115, 215); }
        }

        public static Color List_Title
        {
            get { return Black; }           
        }

        public static Color SingleLine_Edit
        {
            get { return Black; }
        }

        /// <summary>
        /// SingleLine_Edit_Tips2 returns this property.
        /// </summary>
        public static Color SingleLine_Edit_Tips
        {
            get { return Color.FromArgb(166, 166, 166); }
        }

        public static Color SingleLine_Edit_Tips2
        {
            get { return SingleLine_Edit_Tips; }
        }

        public static Color StaticText
        {
            get { return Black; }
        }
        public static Color Text_Default
        {
            get { return Font_White; }
        }
        public static Color Text_Pressed
        {
            get { return Color.FromArgb(0, 50, 100); }
        }
        public static Color ToolBar_Text
        {
            get { return Font_White; }
        }
        public static Color ToolBar_Text_Disabled
        {
            get { return Font_VeryLightGray; }
        }
        public static Color ToolBar_Text_Pressed
        {
            get { return Color.FromArgb(0, 50, 100); }
        }
        /// <summary>
        /// White goes through Font_White rather than Color.White directly, so it follows any change
        /// made there.
        /// </summary>
        public static Color White
        {
            get { return Font_White; }
        }
        /// <summary>
        /// Tracks List_Normal_BgColor.
        /// </summary>
        public static Color Window_BgColor
        {
            get { return List_Normal_BgColor; }
        }
        public static Color Window_Text
        {
            get { return Black; }
        }
    }
}
