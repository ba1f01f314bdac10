/*
 * Manual-record state callback, as an internal unsafe form with std.NativeString pointers and a
 * public form with strings; the bool is marshalled as one byte.
 */
using System.Runtime.InteropServices;

using Galrarel;

namespace TorreVio
{
    unsafe delegate void ManualRecordStateChangeDelegate(std.NativeString* nvrUuid, std.NativeString* deviceId, [MarshalAs(UnmanagedType.U1)] bool bIsManuallyRecording);

    public delegate void ManualRecordStateChangeHandler(string nvrUuid, string deviceId, [MarshalAs(UnmanagedType.U1)] bool bIsManuallyRecording);
}
