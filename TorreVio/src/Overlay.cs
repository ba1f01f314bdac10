/*
 * Overlay flags, one bit each, so they combine: DeviceName | ImageTime is 0x5, and None (0)
 * selects nothing.
 */
using System;

namespace TorreVio
{
    [Flags]
    public enum Overlay
    {
        None = 0,
        DeviceName = 0x00000001,
        CameraLocation = 0x00000002,
        ImageTime = 0x00000004,
        RecordingSymbol = 0x00000008,
        Motion = 0x00000010,
        LicensePlate = 0x00000020,
    }
}
