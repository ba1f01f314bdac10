/*
 * Server classes; Unknown is 0, the enum's default value.
 */
namespace TorreVio
{
    public enum ServerClass
    {
        Unknown,
        Enterprise,
        Standard,
        Oem1,
        Core,
        Oem2
    }
}
