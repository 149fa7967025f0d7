 
 
/*
 * The camera receives these as ints by position: QXGA is 0 and VGA is 3.
 */
namespace BribeVan.COM
{
    /// <summary>
    /// 照相机照片像素
    /// </summary>
    public enum PhotoSize
    {
        QXGA,   //2048 * 1536
        UXGA,   //1600 * 1200
        XGA,    //1024 * 768
        VGA     //640 * 480          
    }   
}
