/*
 * Public callback that takes two uuid strings, uuid1 then uuid2.
 */
namespace TorreVio
{
    public delegate void Uuid2Handler(string uuid1, string uuid2);
}
