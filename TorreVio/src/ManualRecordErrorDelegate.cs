/*
 * Manual-record error callback in two forms: an internal unsafe one with std.NativeString pointers
 * and AvgError_t, and a public one with strings and AvgError; the bool is marshalled as one byte.
 */
using System.Runtime.InteropServices;

using Galrarel;

namespace TorreVio
{
    unsafe delegate void ManualRecordErrorDelegate(std.NativeString* nvrUuid, std.NativeString* deviceId, [MarshalAs(UnmanagedType.U1)] bool bIsManuallyRecording, AvgError_t error);

    public delegate void ManualRecordErrorHandler(string nvrUuid, string deviceId, [MarshalAs(UnmanagedType.U1)]bool bIsManuallyRecording, AvgError error);
}
