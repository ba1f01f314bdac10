/*
 * Parameterless internal delegate type used for stream audio-available notices.
 */
namespace TorreVio
{
    delegate void StreamAudioAvailableDelegate();
}
