namespace AvigilonPlugin.Enums
{
    /// <summary>
    /// What a camera's video view plays.
    /// </summary>
    public enum DisplayMode
    {
        LiveVideo,
        ReplayRecordedVideo
    }
}
