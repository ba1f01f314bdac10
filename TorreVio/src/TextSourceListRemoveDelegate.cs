/*
 * Internal unsafe callback taking the removed text source id as a std.NativeString pointer.
 */
namespace TorreVio
{
    unsafe delegate void TextSourceListRemoveDelegate(std.NativeString* removedTextSourceId);
}
