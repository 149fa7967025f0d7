/*
 * Lists the image encodings a static map can be requested in.
 */
namespace GoogleMaps.StaticMap
{
    public enum MapImageFormat
    {
        PNG8,
        PNG32,
        GIF,
        JPG,
        JPG_Baseline
    }
}
