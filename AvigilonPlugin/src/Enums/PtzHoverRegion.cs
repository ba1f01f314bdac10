namespace AvigilonPlugin.Enums
{
    /// <summary>
    /// The region of the live view that the pointer rests on, and the way it moves the PTZ.
    /// </summary>
    public enum PtzHoverRegion
    {
        PanLeft,
        PanRight,
        TiltUp,
        TiltDown,
        PanLeftTiltUp,
        PanRightTiltUp,
        PanLeftTiltDown,
        PanRightTiltDown
    }
}
