/*
 * Three logging levels, declared in order: Error, Info and Debug.
 */
namespace AvigilonPlugin.Enums
{
    public enum LogTypes
    {
        Error,
        Info,
        Debug
    }
}
