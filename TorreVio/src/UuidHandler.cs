/*
 * Public callback that takes a single uuid string and returns nothing.
 */
namespace TorreVio
{
    public delegate void UuidHandler(string uuid);
}
