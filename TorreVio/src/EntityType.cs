namespace TorreVio
{
    /// <summary>
    /// What an entity of a device is: a video channel or the PTZ control of one.
    /// </summary>
    public enum EntityType
    {
        Camera,
        Ptz
    }
}
