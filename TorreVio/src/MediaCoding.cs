/*
 * Media codings with explicit values, so reordering the members leaves each numeric value
 * unchanged.
 */
namespace TorreVio
{
    public enum MediaCoding
    {
        Unknown = 0,
        Raw = 256,
        Jpeg = 259
    }
}
