/*
 * Pixel formats with explicit values; Unknown is 0, the default.
 */
namespace TorreVio
{
    public enum PixelFormat
    {
        Unknown = 0,
        Gray8 = 1,
        RGB24 = 2,
        RGB32 = 3,
    }
}
