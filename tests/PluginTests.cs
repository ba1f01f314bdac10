using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Linq;
using AvigilonPlugin;
using AvigilonPlugin.Actions;
using AvigilonPlugin.Enums;
using AvigilonPlugin.Licensing;
using AvigilonPlugin.Models;
using AvigilonPlugin.UI.ViewModels;
using TorreVio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The plug-in's classes as AvigilonVideo joins them, over the stand-in server, where Mono can
    /// run them (AvigilonVideo itself and the WPF views can't be loaded here).
    /// </summary>
    public class PluginTests : SdkSession
    {
        /// <summary>
        /// Builds a server element with a fixed password. Host, port and user are passed as
        /// strings, so tests can feed in blank, padded, zero-led or out-of-range values.
        /// </summary>
        private static XElement ServerXml(string host, string port, string user)
        {
            return new XElement("server", new XElement("hostorip", host), new XElement("port", port),
                                new XElement("username", user), new XElement("password", "admin-pass"));
        }

        private ServerModel Server()
        {
            ServerModel server;
            string message;
            Assert.True(ServerModel.TryParse(ServerXml(_server.Address.ToString(), _server.Port.ToString(), "admin"), out server, out message));
            return server;
        }

        /// <summary>
        /// The server with its NVR logged in through the SDK, as TestLogin leaves it.
        /// </summary>
        private ServerModel LoggedInServer()
        {
            ServerModel server = Server();
            server.NVR = LoggedIn();
            return server;
        }

        /// <summary>
        /// Builds a camera's configuration with PTZ id DEV-PTZ-01-PTZ, pan-tilt and zoom on,
        /// simultaneous pan-tilt off, pre-record time 5, the given post-record time and preset 2
        /// named Reception. CameraModelKeepsItsSettingsServerAndPresetsInItsXml reads these values
        /// back.
        /// </summary>
        private static XDocument CameraXml(ServerModel server, string deviceId, int? postRecordTime)
        {
            var camera = new CameraModel(deviceId, 7, "Lobby Dome", "", server, 0, true, true, true, false, "DEV-PTZ-01-PTZ", -1, 5, postRecordTime);
            camera.Presets.Add(2, "Reception");
            return new XDocument(camera.ToXmlElement());
        }

        [Fact]
        public void ActionsRoundTripThroughTheirXml()
        {
            var retrieval = new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Utc);
            var clip = (DisplayVideoClipAction)VideoActionBase.CreateFromXML(new DisplayVideoClipAction(retrieval, 10, 20).ToXml().ToString());
            Assert.Equal(new object[] { retrieval, 10, 20 }, new object[] { clip.RetrievalTime, clip.PreEvent, clip.PostEvent });

            // A preset action must survive the trip from GeneratePresetActionXml through
            // CreateFromXML with its preset id intact.
            var preset = (GotoPresetAction)VideoActionBase.CreateFromXML(GotoPresetAction.GeneratePresetActionXml(3));
            Assert.Equal(3, preset.PresetId);
            Assert.Equal("4", GotoPresetAction.GeneratePresetActionXml(3).Root.Element(VideoActionBase.XML_ActionType).Value);

            // The test expects no action back for a negative preset id, for a known action type
            // that lacks its fields, or for an unknown action type.
            Assert.Null(VideoActionBase.CreateFromXML(GotoPresetAction.GeneratePresetActionXml(-1)));
            Assert.Null(VideoActionBase.CreateFromXML("<action><actiontype>2</actiontype></action>"));
            Assert.Null(VideoActionBase.CreateFromXML("<action><actiontype>1</actiontype></action>"));
            Assert.Null(VideoActionBase.CreateFromXML("<action><actiontype>99</actiontype><presetid>1</presetid></action>"));
        }

        [Fact]
        public void SpecificationGivesTheHostItsDeviceTreeTheActionIdsALicenceElementAndTheIcons()
        {
            XDocument spec = XDocument.Parse(AvigilonPlugin.Properties.Resources.PluginSpecs);
            Assert.Single(spec.Descendants("license"));
            var devices = spec.Descendants("device").Select(device => (string)device.Attribute("namespaceid")).ToList();
            Assert.All(spec.Descendants("device").Attributes("parentnamespaceid"), parent => Assert.Contains(parent.Value, devices));
            // Cast<short> unboxes each enum value, so this holds only while VideoAction's
            // underlying type is short. The ids must match the specification's actions in order,
            // skipping 0. The attribute is read through int because XAttribute has no explicit
            // conversion to short.
            Assert.Equal(Enum.GetValues(typeof(VideoAction)).Cast<short>().Where(id => id != 0),
                         spec.Descendants("action").Select(action => (short)(int)action.Attribute("id")));
            Assert.Equal(new Size(48, 48), AvigilonPlugin.Properties.Resources.double_cam_48.Size);
        }

        [Fact]
        public void ServerModelValidatesParsesAndCompares()
        {
            string message;
            Assert.False(ServerModel.Validate(new XElement("camera"), out message));
            XElement camera = CameraXml(Server(), "DEV-PTZ-01-CAM", null).Root;
            Assert.True(ServerModel.Validate(camera, out message));
            camera.Element("server").Element("hostorip").Value = "";
            Assert.False(ServerModel.Validate(camera, out message));
            Assert.Contains("host", message);
            // A host of only whitespace counts as empty. Port 70000 lies above 65535, so it must
            // fail.
            Assert.False(ServerModel.Validate(ServerXml(" ", "38880", "admin"), out message));
            Assert.Contains("host", message);
            Assert.False(ServerModel.Validate(ServerXml("nvr", "70000", "admin"), out message));
            Assert.Contains("port", message);
            Assert.False(ServerModel.Validate(ServerXml("nvr", "38880", ""), out message));
            Assert.Contains("user", message);

            ServerModel server, same, other;
            // The padded host is expected to come back trimmed, with its case kept, in
            // ToXmlElement.
            Assert.True(ServerModel.TryParse(ServerXml(" NVR.local ", "38880", "admin"), out server, out message));
            Assert.True(XNode.DeepEquals(ServerXml("NVR.local", "38880", "admin"), server.ToXmlElement()));
            // The host differs only in case, the port has a leading zero and the user differs. The
            // test still expects these to equal the first model, while a different port makes them
            // unequal.
            ServerModel.TryParse(ServerXml("nvr.local", "038880", "other"), out same, out message);
            ServerModel.TryParse(ServerXml("nvr.local", "38881", "admin"), out other, out message);
            Assert.True(ServerModel.Equals(server, same));
            Assert.False(ServerModel.Equals(server, other));
        }

        [Fact]
        public void CameraModelKeepsItsSettingsServerAndPresetsInItsXml()
        {
            ServerModel server = Server();
            CameraModel camera = CameraModel.Parse(CameraXml(server, "DEV-PTZ-01-CAM", null));
            Assert.Equal("DEV-PTZ-01-PTZ", camera.PtzId);
            Assert.True(camera.IsPTEnabled && camera.IsZEnabled && !camera.IsSIMEnabled);
            Assert.Equal(5, camera.PreRecordTime);
            Assert.Null(camera.PostRecordTime);
            Assert.Equal("Reception", camera.Presets[2]);
            Assert.True(ServerModel.Equals(server, camera.Server));

            // Camera configurations that differ only in post-record time must compare equal. A
            // different device id, or a server on another port, must not.
            Assert.True(CameraModel.Equals(CameraXml(server, "DEV-PTZ-01-CAM", 1), CameraXml(server, "DEV-PTZ-01-CAM", 2)));
            Assert.False(CameraModel.Equals(CameraXml(server, "DEV-PTZ-01-CAM", 1), CameraXml(server, "DEV-FIX-02-CAM", 1)));
            server.Port = "1";
            // Server() is called again for a fresh model, because the local server's Port was
            // changed on the line above.
            Assert.False(CameraModel.Equals(CameraXml(Server(), "DEV-PTZ-01-CAM", 1), CameraXml(server, "DEV-PTZ-01-CAM", 1)));

            XDocument noServer = CameraXml(server, "DEV-PTZ-01-CAM", 1);
            noServer.Root.Element("server").Remove();
            // A camera without its server element must fail TryParse, and a document whose root
            // isn't a camera must give null from Parse.
            Assert.False(CameraModel.TryParse(noServer, out camera));
            Assert.Null(CameraModel.Parse(new XDocument(new XElement("server"))));
        }

        [Fact]
        public void DiscoverDescendentsListsTheServersCamerasWithTheirPtz()
        {
            // The shipped data with a device that has no camera first and a hundred more cameras.
            XDocument data = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalrarelNvr.xml"));
            // The last shipped device is taken before any device is added, so every copy is made
            // from it and none from another copy.
            XElement nvr = data.Root.Element("server"), fixedDevice = nvr.Elements("device").Last();
            // A device with no entity is put first. It must add no camera and must not stop the
            // ones after it from being listed.
            nvr.AddFirst(new XElement("device", new XAttribute("id", "DEV-NONE-00")));
            for (int i = 3; i < 103; i++)
            {
                // Copying the element copies its children too. Renaming both the device and its
                // first entity keeps every camera id unique, e.g. DEV-FIX-3 with DEV-FIX-3-CAM, up
                // to DEV-FIX-102.
                var device = new XElement(fixedDevice);
                device.SetAttributeValue("id", "DEV-FIX-" + i);
                device.Element("entity").SetAttributeValue("id", "DEV-FIX-" + i + "-CAM");
                nvr.Add(device);
            }
            string path = Path.GetTempFileName();
            data.Save(path);
            Environment.SetEnvironmentVariable("TORREVIO_NVR_DATA", path);
            ServerModel server;
            XDocument nodes;
            try
            {
                server = LoggedInServer();
                nodes = new AvigilonApiWrapper().DiscoverDescendents(server);
            }
            finally
            {
                // Setting null removes the variable, so later tests read the shipped data file
                // again.
                Environment.SetEnvironmentVariable("TORREVIO_NVR_DATA", null);
                File.Delete(path);
            }

            XElement collection = nodes.Root.Element("node");
            Assert.Equal("1084", collection.Element("parentnamespaceid").Value);
            var cameras = collection.Element("children").Elements("node")
                                    .Select(node => CameraModel.Parse(new XDocument(node.Element("configuration").Element("camera")))).ToList();
            // The loop adds 100 cameras (i from 3 to 102) and the device with no entity adds none.
            // This count therefore assumes the shipped data holds two cameras.
            Assert.Equal(102, cameras.Count);
            // Cameras are expected in data-file order: the shipped ones first, then the copies.
            Assert.Equal(new[] { "DEV-PTZ-01-CAM", "DEV-FIX-02-CAM", "DEV-FIX-3-CAM" }, cameras.Take(3).Select(camera => camera.DeviceId));
            Assert.Equal(new[] { true, true, true }, new[] { cameras[0].IsPTEnabled, cameras[0].IsZEnabled, cameras[0].IsSIMEnabled });
            Assert.Equal("DEV-PTZ-01-PTZ", cameras[0].PtzId);
            Assert.False(cameras[1].IsPTEnabled || cameras[1].IsZEnabled);
            Assert.Empty(cameras[1].PtzId);
            Assert.True(ServerModel.Equals(server, cameras[1].Server));
        }

        [Fact]
        public void DiscoverDescendentsGivesNoCamerasWhenTheServerIsNotReady()
        {
            ServerModel server = LoggedInServer();
            server.NVR.Logout();
            XDocument nodes = new AvigilonApiWrapper().DiscoverDescendents(server);
            Assert.Null(nodes.Root.Element("node").Element("children"));
        }

        [Fact]
        public void CameraPtzMovesOnlyAsTheCamerasCapabilitiesAllow()
        {
            ServerModel server = LoggedInServer();
            var ptzEntity = (EntityPtz)server.NVR.GetEntityById("DEV-PTZ-01-PTZ");
            // Every CameraPtz built here shares the same PTZ entity. Only the camera model's
            // pan-tilt, zoom and simultaneous flags change, so the outcomes below show those flags
            // gating each call.
            Func<bool, bool, bool, CameraPtz> ptzOf = (pt, z, sim) => new CameraPtz(
                new CameraModel("DEV-PTZ-01-CAM", 1, "", "", server, 0, true, pt, z, sim, "DEV-PTZ-01-PTZ", -1, null, null) { AvPtz = ptzEntity });

            CameraPtz ptz = ptzOf(true, false, false);
            Assert.True(ptz.GotoPreset(3));
            Assert.Equal(3, ptzEntity.NativeEntity.CurrentPreset);
            Assert.False(ptz.GotoPreset(9));
            // The test expects a preset to fail with only simultaneous pan-tilt enabled, yet
            // succeed with zoom alone.
            Assert.False(ptzOf(false, false, true).GotoPreset(1));
            Assert.True(ptzOf(false, true, false).GotoPreset(1));

            Assert.False(ptz.StartMoving(PtzHoverRegion.PanLeftTiltUp));
            Assert.True(ptz.StartMoving(PtzHoverRegion.TiltDown));
            Assert.Equal(PanTiltDirection.Down, ptzEntity.NativeEntity.PanTilt);
            Assert.True(ptzOf(true, false, true).StartMoving(PtzHoverRegion.PanRightTiltDown));
            Assert.Equal(PanTiltDirection.DownRight, ptzEntity.NativeEntity.PanTilt);
            Assert.True(ptz.StopMoving());
            Assert.Null(ptzEntity.NativeEntity.PanTilt);

            // The test expects zoom 2 to set zoom-out (ZoomIn false), 0 to stop it (null), and 3
            // to be refused.
            Assert.True(ptz.Zoom(2));
            Assert.False(ptzEntity.NativeEntity.ZoomIn);
            Assert.True(ptz.Zoom(0));
            Assert.Null(ptzEntity.NativeEntity.ZoomIn);
            Assert.False(ptz.Zoom(3));

            // A camera with no PTZ id and no PTZ entity is expected to refuse every PTZ call, even
            // with all its flags on.
            var noPtz = new CameraPtz(new CameraModel("DEV-FIX-02-CAM", 1, "", "", server, 0, true, true, true, true, null, -1, null, null));
            Assert.False(noPtz.GotoPreset(1) || noPtz.StartMoving(PtzHoverRegion.PanLeft) || noPtz.StopMoving() || noPtz.Zoom(1));
        }

        private static void WriteLicense(string path, string password, DateTime trialExpiry)
        {
            // The CryptoStream is disposed before the file, which writes the cipher's final block.
            // Without it the file would end mid-block and fail to decrypt.
            using (Stream file = File.Create(path))
            using (var stream = new CryptoStream(file, VideoLicenseFile.CreateCipher(password).CreateEncryptor(), CryptoStreamMode.Write))
            {
                new XDocument(new XElement("license", new XElement("allowed", 0), new XElement("trialexpiry", trialExpiry))).Save(stream);
            }
        }

        [Fact]
        public void LicenseFileGivesTheTrialDaysLeftUnderItsPasswordOnly()
        {
            string path = Path.GetTempFileName();
            var license = new VideoLicenseFile();
            WriteLicense(path, "pwd", DateTime.Today.AddDays(20));
            license.Initialize(path, "pwd");
            Assert.Equal(new object[] { true, 0, 20 }, new object[] { license.IsInTrialMode, license.TotalLicenseCount, license.TrialPeriod });

            // The wrong password, an expiry three days past and a missing file each leave 0 trial
            // days. A missing file is still expected to report trial mode with no licences.
            license.Initialize(path, "other");
            Assert.Equal(0, license.TrialPeriod);
            WriteLicense(path, "pwd", DateTime.Today.AddDays(-3));
            license.Initialize(path, "pwd");
            Assert.Equal(0, license.TrialPeriod);
            File.Delete(path);
            license.Initialize(path, "pwd");
            Assert.Equal(new object[] { true, 0, 0 }, new object[] { license.IsInTrialMode, license.TotalLicenseCount, license.TrialPeriod });
        }

        [Fact]
        public void ActivationIsRefusedAndTheFormDoesNotCloseWithOk()
        {
            using (var form = new LicenseActivationMainForm())
            {
                // The licence file named here is not created by the test, so the form is expected
                // to report 0 trial days left.
                form.Initialize(Path.Combine(Path.GetTempPath(), "none.lf"), "pwd");
                form.Show();
                Assert.Contains(form.Controls.OfType<Label>(), label => label.Text.StartsWith("Trial mode: 0 days left"));
                form.Controls.OfType<TextBox>().Single().Text = "CODE-1234";
                form.Controls.OfType<Button>().Single().PerformClick();
                Assert.Contains(form.Controls.OfType<Label>(), label => label.Text.Contains("refused"));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void ServerConfigViewModelChecksItsFieldsAndAsksForARefreshWhenTheyChange()
        {
            var viewModel = new ServerConfigViewModel(new XDocument(ServerXml("127.0.0.1", "38880", "admin")));
            bool refreshNeed;
            // An unchanged configuration must come back equal, with no refresh asked. A changed
            // port, or a view model built from null, must ask for one.
            Assert.True(XNode.DeepEquals(ServerXml("127.0.0.1", "38880", "admin"), viewModel.GetDeviceConfig(out refreshNeed).Root));
            Assert.False(refreshNeed);
            viewModel.Port = "38881";
            Assert.Equal("38881", viewModel.GetDeviceConfig(out refreshNeed).Root.Element("port").Value);
            Assert.True(refreshNeed);
            new ServerConfigViewModel(null).GetDeviceConfig(out refreshNeed);
            Assert.True(refreshNeed);

            string message;
            // A port that isn't a number must fail validation, with a message that names the port.
            viewModel.Port = "port";
            Assert.False(viewModel.Validate(out message));
            Assert.Contains("port", message);
        }

        [Fact]
        public void CameraConfigViewModelChecksAndKeepsTheRecordTimes()
        {
            XDocument config = CameraXml(Server(), "DEV-FIX-02-CAM", null);
            // The PTZ id is cleared, and the test expects the preset names to come from the
            // configuration all the same.
            config.Root.Element("ptzid").Value = "";
            var viewModel = new CameraConfigViewModel(config, true);
            // A null post-record time is expected to show as an empty string.
            Assert.Equal(new[] { "5", "" }, new[] { viewModel.PreRecordTime, viewModel.PostRecordTime });
            Assert.Equal(new[] { "Reception" }, viewModel.PresetNames);

            string message;
            // An empty or negative post-record time must fail validation, and 12 must pass and be
            // written back into the camera's configuration.
            Assert.False(viewModel.Validate(out message));
            viewModel.PostRecordTime = "-1";
            Assert.False(viewModel.Validate(out message));
            viewModel.PostRecordTime = "12";
            Assert.True(viewModel.Validate(out message));

            bool refreshNeed;
            CameraModel camera = CameraModel.Parse(viewModel.GetDeviceConfig(out refreshNeed));
            Assert.Equal(12, camera.PostRecordTime);
            Assert.Equal("DEV-FIX-02-CAM", camera.DeviceId);
        }

        [Fact]
        public void GotoPresetConfigViewModelOffersTheCamerasPresetsAndWritesTheChosenOne()
        {
            var viewModel = new GotoPresetConfigViewModel(null, CameraXml(Server(), "DEV-PTZ-01-CAM", null));
            Assert.Equal("Reception", viewModel.Presets[2]);
            // Before a preset is chosen, ToXml must give nothing that parses as an action.
            Assert.Null(GotoPresetAction.CreateFromXML(viewModel.ToXml));
            viewModel.SelectedPresetId = 2;
            // Built from the action alone with no camera configuration, the view model has no
            // presets to offer but keeps the chosen id.
            viewModel = new GotoPresetConfigViewModel(GotoPresetAction.CreateFromXML(viewModel.ToXml), null);
            Assert.Empty(viewModel.Presets);
            Assert.Equal(2, viewModel.SelectedPresetId);
        }
    }
}
