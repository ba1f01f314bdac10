namespace AvigilonPlugin.Enums
{
    /// <summary>
    /// The plug-in's actions, with the ids its specification gives the host.
    /// </summary>
    public enum VideoAction : short
    {
        Unknown = 0,
        DisplayLiveVideo = 1,
        DisplayVideoClip = 2,
        CreateVideoClip = 3,
        GotoPreset = 4,
        DisplayLiveVideoAndCreateVideoClip = 5
    }
}
