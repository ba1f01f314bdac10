/*
 * Parameterless internal delegate type used for stream audio-out-available notices.
 */
namespace TorreVio
{
    delegate void StreamAudioOutAvailableDelegate();
}
