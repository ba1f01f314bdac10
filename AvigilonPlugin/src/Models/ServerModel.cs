using System;
using System.Xml.Linq;
using TorreVio;

namespace AvigilonPlugin.Models
{
    /// <summary>
    /// A video server's connection settings, kept in the server device's configuration XML, and the
    /// SDK's session with it.
    /// </summary>
    public class ServerModel
    {
        private const string XML_Server = "server";
        private const string XML_HostOrIP = "hostorip";
        private const string XML_Port = "port";
        private const string XML_UserName = "username";
        private const string XML_Password = "password";

        public string HostOrIP { get; set; }

        public string Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// The address that HostOrIP last resolved to.
        /// </summary>
        public string IPfromHost { get; set; }

        /// <summary>
        /// The SDK's session with the server, once one is made.
        /// </summary>
        public INvr NVR { get; set; }

        /// <summary>
        /// The plug-in's SDK instance.
        /// </summary>
        public IGalrarelControlCenter ControlCenter
        {
            get { return AvigilonVideo.ControlCenter; }
        }

        /// <summary>
        /// The configuration XML of the server.
        /// </summary>
        public XElement ToXmlElement()
        {
            return new XElement(XML_Server,
                                new XElement(XML_HostOrIP, HostOrIP),
                                new XElement(XML_Port, Port),
                                new XElement(XML_UserName, UserName),
                                new XElement(XML_Password, Password));
        }

        /// <summary>
        /// Checks that the configuration names a host, a port from 1 to 65535 and a user; for a
        /// camera's configuration, checks the server's that it holds.
        /// </summary>
        public static bool Validate(XElement serverElement, out string errorMessage)
        {
            if (serverElement != null && serverElement.Name == "camera")
                return ValidateServer(serverElement.Element(XML_Server), out errorMessage);
            return ValidateServer(serverElement, out errorMessage);
        }

        private static bool ValidateServer(XElement serverElement, out string errorMessage)
        {
            errorMessage = string.Empty;
            int port;
            if (serverElement == null || serverElement.Name != XML_Server)
                errorMessage = "The configuration is not a video server's.";
            else if (string.IsNullOrWhiteSpace((string)serverElement.Element(XML_HostOrIP)))
                errorMessage = "Enter the server's host name or IP address.";
            else if (!int.TryParse((string)serverElement.Element(XML_Port), out port) || port < 1 || port > 65535)
                errorMessage = "Enter a port from 1 to 65535.";
            else if (string.IsNullOrWhiteSpace((string)serverElement.Element(XML_UserName)))
                errorMessage = "Enter the user name.";
            return errorMessage.Length == 0;
        }

        /// <summary>
        /// Builds the model from a valid configuration; otherwise gives the reason.
        /// </summary>
        public static bool TryParse(XElement serverElement, out ServerModel server, out string errorMessage)
        {
            server = null;
            if (!ValidateServer(serverElement, out errorMessage))
                return false;
            server = new ServerModel
            {
                HostOrIP = ((string)serverElement.Element(XML_HostOrIP)).Trim(),
                Port = ((string)serverElement.Element(XML_Port)).Trim(),
                UserName = (string)serverElement.Element(XML_UserName),
                Password = (string)serverElement.Element(XML_Password) ?? string.Empty
            };
            return true;
        }

        /// <summary>
        /// Two models are the same server when host and port match.
        /// </summary>
        public static bool Equals(ServerModel server1, ServerModel server2)
        {
            return string.Equals(server1.HostOrIP, server2.HostOrIP, StringComparison.OrdinalIgnoreCase)
                   && int.Parse(server1.Port) == int.Parse(server2.Port);
        }
    }
}
