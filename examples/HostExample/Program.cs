// Does the host program's part with the plug-in: loads it, reads its specification and licence, and
// stops where the licence is not valid; otherwise validates and discovers a video server, runs
// actions on its first camera and shows the live video in a WPF window. WPF runs on Windows only.
// Usage: HostExample HOST PORT USER PASSWORD
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using AvigilonPlugin;
using AvigilonPlugin.Actions;
using AvigilonPlugin.Enums;
using PluginSupport;

namespace HostExample
{
    internal static class Program
    {
        private const short ServerNamespaceId = 1084;
        private const short CameraNamespaceId = 1085;

        [STAThread]
        private static void Main(string[] args)
        {
            var host = new HostObject { LicenseFolderPath = Path.GetTempPath() };
            var plugin = new AvigilonVideo();
            plugin.Initialize(host);
            plugin.InitializeLogging(Path.GetTempPath());
            Console.WriteLine(plugin.PluginSpecification);
            bool validLicense = plugin.ValidLicense;
            Console.WriteLine("Valid licence: {0}", validLicense);
            if (!validLicense)
            {
                plugin.Dispose();
                return;
            }

            var server = new XDocument(new XElement("server", new XElement("hostorip", args[0]), new XElement("port", args[1]),
                                                    new XElement("username", args[2]), new XElement("password", args[3])));
            string error;
            Console.WriteLine("Valid server configuration: {0} {1}", plugin.ValidateDeviceConfiguration(ServerNamespaceId, server, out error), error);
            XDocument nodes = plugin.DiscoverDescendents(ServerNamespaceId, server);
            if (nodes == null || !nodes.Descendants("configuration").Any())
            {
                Console.WriteLine("No cameras discovered.");
                plugin.Dispose();
                return;
            }
            Console.WriteLine(nodes);

            var camera = new XDocument(nodes.Descendants("configuration").First().Elements().First());
            camera.Root.Element("postrecordtime").Value = "5";
            plugin.ExecuteAction((short)VideoAction.GotoPreset, null, camera, GotoPresetAction.GeneratePresetActionXml(1), out error);
            plugin.ExecuteAction((short)VideoAction.CreateVideoClip, null, camera, null, out error);

            var live = plugin.ExecuteAction((short)VideoAction.DisplayLiveVideo, null, camera, null, out error).Value;
            new Application().Run(new Window { Title = "Live video", Content = live.Value, Width = 800, Height = 600 });
            plugin.DisposeAction(CameraNamespaceId, (short)VideoAction.DisplayLiveVideo, live.Key);
            plugin.Dispose();
        }
    }
}
