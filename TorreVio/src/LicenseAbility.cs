/*
 * Abilities numbered from 1 (Cameras) to 10 (Gateways); the default value 0 has no name.
 */
namespace TorreVio
{
    public enum LicenseAbility
    {
        Cameras = 1,
        Clients,
        Lpr,
        Sdk,
        Integrations,
        AudioChannels,
        TextTransatcionSources,
        SimultaneousServerLogins,
        SpeakerChannels,
        Gateways,
    }
}
