/*
 * Internal unsafe callback taking the added text source id as a std.NativeString pointer.
 */
namespace TorreVio
{
    unsafe delegate void TextSourceListAddDelegate(std.NativeString* addedTextSourceId);
}
