/*
 * PTZ capability flags, listed from the highest bit down. The eighteen members after None fill
 * every bit from 0x1 through 0x20000, so all of them together make 0x3FFFF, and HasPanTilt |
 * HasPresets makes 0x50.
 */
using System;

namespace TorreVio
{
    [Flags]
    public enum PtzCapapabilities
    {
        None = 0,
        HasAbsoluteZoom = 0x20000,
        HasAbsolutePanTilt = 0x10000,
        HasRelativeFovZoom = 0x8000,
        HasRelativeFovPanTilt = 0x4000,
        HasRelativeZoom = 0x2000,
        HasRelativePanTilt = 0x1000,
        HasContinuousZoom = 0x0800,
        HasContinuousPanTilt = 0x0400,
        HasMenu = 0x0200,
        HasAux = 0x0100,
        HasPatterns = 0x0080,
        HasPresets = 0x0040,
        HasSimPanTilt = 0x0020,
        HasPanTilt = 0x0010,
        HasZoomControl = 0x0008,
        HasFocusDiscrete = 0x0004,
        HasFocusControl = 0x0002,
        HasIrisControl = 0x0001,
    }
}
