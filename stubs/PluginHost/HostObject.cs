// Stand-in for the host program's object that it hands to a plug-in: the host can't be had here.
// Its licence answers refuse (trial, no licences, no trial days left), and it decodes no string.
namespace PluginSupport
{
    /// <summary>
    /// What the host tells a plug-in about this machine and the plug-in's licence.
    /// </summary>
    public class HostObject
    {
        /// <summary>
        /// True on the machine that runs the host's service and keeps the licence files.
        /// </summary>
        public bool IsCurrentMachineServiceMachine { get; set; }

        /// <summary>
        /// The folder of the plug-ins' licence files.
        /// </summary>
        public string LicenseFolderPath { get; set; }

        /// <summary>
        /// Decodes nothing: the host's encryption is not part of this stand-in.
        /// </summary>
        public string DecryptString(string encrypted)
        {
            return string.Empty;
        }

        public bool IsPluginInTrialMode(short namespaceId)
        {
            return true;
        }

        public int GetPluginTotalLicenseCount(short namespaceId)
        {
            return 0;
        }

        public int GetPluginTrialPeriod(short namespaceId)
        {
            return 0;
        }
    }
}
