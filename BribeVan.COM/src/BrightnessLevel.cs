 

namespace BribeVan.COM
{
    /// <summary>
    /// 亮度级别【注：为了保证程序的兼容性，保持0--5即可】 
    /// </summary>
    public enum BrightnessLevel
    {
        //这条指示不能删除【类中有转换类型】
        Level_1,   //低   
        /// <summary>
        /// Values 0 to 5 are passed to SetBrightness by cast, so keep this order and count.
        /// </summary>
        Level_2,
        Level_3,
        Level_4,
        Level_5,
        Level_6    //高 
    } 
}
