 

namespace BribeVan.COM
{
    /// <summary>
    /// 工作模式 
    /// </summary>
    public enum CameraMode
    {
        //这条指示不能删除【类中有转换类型】
        Auto,               //自动 
        /// <summary>
        /// Passed to SetMode as its int value, so order must not change.
        /// </summary>
        Off,                //关闭
        Sunny,              //晴天 
        Cloudy,             //阴天
        Fluorescent,        //荧光灯 
        Incandescent        //白炽光    
    } 
}
