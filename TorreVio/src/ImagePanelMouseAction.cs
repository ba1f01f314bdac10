/*
 * Mouse actions for an image panel; None is 0, the enum's default value.
 */
namespace TorreVio
{
    public enum ImagePanelMouseAction
    {
        None,
        Pan,
        ZoomIn,
        ZoomOut
    }
}
