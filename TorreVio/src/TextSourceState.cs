/*
 * Text source states; Unknown is 0, the enum's default value.
 */
namespace TorreVio
{
    public enum TextSourceState
    {
        Unknown,
        Enabled,
        Disabled,
        DeletedWithData,
        DataWithoutConfig
    }
}
