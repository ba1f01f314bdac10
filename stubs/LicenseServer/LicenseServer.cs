// Stand-in for the licence server that the plug-in's activation asks: it can't be had here, and it
// refuses every activation code.
namespace AvigilonPlugin.Licensing
{
    internal static class LicenseServer
    {
        /// <summary>
        /// Asks the licence server to activate the code and keep the licence in the file under the
        /// password; the stand-in refuses.
        /// </summary>
        internal static bool Activate(string licenseFilePath, string password, string activationCode, out string message)
        {
            message = "The licence server refused the activation code.";
            return false;
        }
    }
}
