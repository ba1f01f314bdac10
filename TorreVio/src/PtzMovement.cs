/*
 * PTZ movement flags: PanTilt | Zoom is 0x3, and None is 0.
 */
using System;

namespace TorreVio
{
    [Flags]
    public enum PtzMovement
    {
        None = 0x0000,
        PanTilt = 0x0001,
        Zoom = 0x0002,
    }
}
