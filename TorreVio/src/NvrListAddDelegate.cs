/*
 * Internal unsafe callback taking the added NVR's uuid as a std.NativeString pointer.
 */
namespace TorreVio
{
    unsafe delegate void NvrListAddDelegate(std.NativeString* nvrUuid);
}
