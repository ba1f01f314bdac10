/*
 * Image quality levels listed from Max down to Low; Max is 0, the default.
 */
namespace TorreVio
{
    public enum ImageQuality
    {
        Max,
        High,
        Medium,
        Low
    }
}
