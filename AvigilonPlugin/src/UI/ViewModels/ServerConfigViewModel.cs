using System;
using System.Xml.Linq;
using AvigilonPlugin.Enums;
using AvigilonPlugin.Models;

namespace AvigilonPlugin.UI.ViewModels
{
    /// <summary>
    /// The video server's connection settings as its configuration view edits them.
    /// </summary>
    public class ServerConfigViewModel : IDisposable
    {
        private readonly ServerModel _original;

        /// <summary>
        /// Starts from the server's configuration, or from empty fields for a new server.
        /// </summary>
        public ServerConfigViewModel(XDocument xmlDeviceConfiguration)
        {
            string errorMessage;
            if (xmlDeviceConfiguration != null && ServerModel.TryParse(xmlDeviceConfiguration.Root, out _original, out errorMessage))
            {
                HostOrIP = _original.HostOrIP;
                Port = _original.Port;
                UserName = _original.UserName;
                Password = _original.Password;
            }
        }

        public string HostOrIP { get; set; }

        public string Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Checks the fields, then logs in to the server with them.
        /// </summary>
        public bool Validate(out string errorMessage)
        {
            ServerModel server;
            if (!ServerModel.TryParse(ToXmlElement(), out server, out errorMessage))
                return false;
            if (new AvigilonApiWrapper().TestLogin(server, true) != ResultCode.ResultCode_Success)
            {
                errorMessage = "Cannot log in to the server with these settings.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// The server's configuration; refreshNeed is set when the connection settings changed.
        /// </summary>
        public XDocument GetDeviceConfig(out bool refreshNeed)
        {
            XElement config = ToXmlElement();
            refreshNeed = _original == null || !XNode.DeepEquals(_original.ToXmlElement(), config);
            return new XDocument(config);
        }

        /// <summary>
        /// Holds nothing to release: a session that Validate opened stays with the plug-in's SDK
        /// instance, which the server's cameras share.
        /// </summary>
        public void Dispose()
        {
        }

        private XElement ToXmlElement()
        {
            return new ServerModel { HostOrIP = HostOrIP, Port = Port, UserName = UserName, Password = Password }.ToXmlElement();
        }
    }
}
