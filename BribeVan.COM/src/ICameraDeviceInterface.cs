using System;
 
namespace BribeVan.COM
{
    /// <summary>
    /// 照相机设备
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AA58DFE7-905F-43c7-A2CE-976B48CAC88C")]
    [System.Runtime.InteropServices.ComImport]
    internal interface ICameraDeviceInterface
    {
        /// <summary>
        /// 初始化照相机
        /// </summary>
        /// <param name="hWnd">主窗口句柄</param>
        /// <returns>成功返回true 否则返回false</returns>
        bool InitDevice(IntPtr hWnd);

        /// <summary>
        /// 终止照相机工作
        /// </summary>
        /// <returns>成功返回true 否则返回false</returns>
        bool UnInitDevice();

        /// <summary>
        /// 开始视频预览
        /// </summary>
        /// <returns>成功返回true 否则返回false</returns>
        bool StartPreview();

        /// <summary>
        /// 暂停视频预览
        /// </summary>
        /// <returns>成功返回true 否则返回false</returns>
        bool PausePreview();

        /// <summary>
        /// 绘制图像预览焦点
        /// </summary>
        /// <param name="isDraw">是否绘制焦点</param>
        void IsDrawPreviewFrame(bool isDraw);


        /// <summary>
        /// 拍照
        /// </summary>
        /// <returns>成功返回true 否则返回false</returns>
        bool TakePhoto();

        /// <summary>
        /// 启动自动对焦
        /// </summary>
        bool StartAF();
        
        /// <summary>
        /// 自动对焦是否结束
        /// </summary>
        bool IsAFEnd(); 

        /// <summary>
        /// 停止对焦
        /// </summary>
        /// <returns>成功返回true 否则返回false</returns>
        bool StopAF();

        /// <summary>
        /// 设置照片名称
        /// </summary>
        /// <param name="photoName">照片保存路径</param>
        void SetPhotoName(string photoName);

        /// <summary>
        /// 获取照片保存路径
        /// </summary>
        /// <returns>照片保存路径</returns>
        string GetPhotoName();

        /// <summary>
        /// 设置照片质量 
        /// </summary>
        /// <param name="sizeType">照片类型</param>
        /// <returns>查看【PhotoSize枚举类型】</returns>
        bool SetPhotoSize(int sizeType);

        /// <summary>
        /// 获取照片质量
        /// </summary>
        /// <returns>查看【PhotoSize枚举类型】</returns>
        int GetPhotoSize();

        /// <summary>
        /// 设置主窗口下预览区域的透明度
        /// </summary>
        /// <param name="alphaValue">设置主窗口下预览区域的透明度</param>
        void SetPreviewAreaAlphaValue(int alphaValue); 

        /// <summary>
        /// 设置本地亮度
        /// </summary>
        /// <param name="level">亮度级别【6个级别】</param>
        /// <returns>查看【BrightnessLevel枚举类型】</returns>
        bool SetBrightness(int level);

        /// <summary>
        ///  设置本地照相机工作模式
        /// </summary>
        /// <param name="mode">照相机模式</param>
        /// <returns>查看【CameraMode枚举类型】</returns>
        bool SetMode(int mode);

        /// <summary>
        /// 获取预览数据【像素流】 
        /// </summary>
        /// <returns>返回所获取的预览信息</returns>
        PSTREAM_HEADER GetPreviewData();
        
    }

}
