/*
 * Playback modes: Live is 0 and the default, Recorded is 1.
 */
namespace TorreVio
{
    public enum PlaybackMode
    {
        Live,
        Recorded
    }
}
