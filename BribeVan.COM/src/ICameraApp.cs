using System;

namespace BribeVan.COM
{
    /// <summary>
    /// 照相机COM通讯接口 
    /// </summary> 
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("7D17CACA-1E76-440a-A063-B3EA6D735179")]
    [System.Runtime.InteropServices.ComImport]
    public interface ICameraApp
    {
        /// <summary>
        /// 返回拍摄的照片路径
        /// </summary>
        /// <returns>拍摄的照片路径</returns> 
        string GetPhotoPath();

        /// <summary>
        /// 设置要保存照片的路径    必须路径完整
        /// 输出格式为jpeg 文件拓展名为.jpg 
        /// 如果文件存在进行覆盖      
        /// 保存完成后没有提示
        /// </summary>
        /// <param name="path">要保存照片的路径</param>
        void SetPhotoPath(string path);

        /// <summary>
        /// 设置main窗体句柄   在recv方式中，相机根据这个句柄发送通知消息
        /// </summary>
        /// <param name="hWnd">main窗体的句柄</param>
        void SetMainWindowHandle(IntPtr hWnd);

        /// <summary>
        /// 设置数据的起始位置
        /// </summary>
        /// <param name="offsetWidth">图像开始的x 坐标值</param>
        /// <param name="offsetHeight">图像开始的y 坐标值</param>
        void SetDataOffset(int offsetWidth, int offsetHeight);

        /// <summary>
        /// 取得当前一帧的数据  
        /// 数据排列方式是BGR BGR BGR...
        /// 每个相机都有其默认的图像大小（比如maya的图像大小是480*640） 
        /// 如果需要图像的子集，可以通过SetDataOffset来设置相应的偏移量 
        /// </summary>
        /// <returns>相机的*(eIDeviceInterface->GetFrameInfo())-Width*(eIDeviceInterface->GetFrameInfo())-Height</returns>
        int GetPhotoDataSize();

        /// <summary>
        /// 获取照片数据地址 
        /// </summary>
        IntPtr GetPhotoData();
    }
}
