/*
 * Holds one camera's identity, PTZ capabilities, clip settings and presets together with its
 * server. It converts the camera to and from a camera configuration element that nests the
 * server's element. TryParse is the single reader that Parse and Equals go through, and it rejects
 * a document without a camera root, a device id and a valid server. The SDK entities, trial flag,
 * display mode and replay window are runtime state that ToXmlElement does not write, so they do
 * not survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TorreVio;
using AvigilonPlugin.Enums;

namespace AvigilonPlugin.Models
{
    /// <summary>
    /// A camera of a video server, kept in the camera device's configuration XML with its server,
    /// its PTZ, its clip settings and presets.
    /// </summary>
    public class CameraModel
    {
        /// <summary>
        /// Root element name that TryParse demands; ServerModel.Validate checks for the same name
        /// to reach the nested server element.
        /// </summary>
        private const string XML_Camera = "camera";
        private const string XML_Preset = "preset";

        public CameraModel(string deviceId, uint logicalId, string name, string description, ServerModel server, int globalNumber, bool isActive,
            bool isPTEnabled, bool isZEnabled, bool isSIMEnabled, string ptzId, int presetId, int? preRecordTime, int? postRecordTime)
        {
            DeviceId = deviceId;
            LogicalId = logicalId;
            Name = name;
            Description = description;
            Server = server;
            GlobalNumber = globalNumber;
            IsActive = isActive;
            IsPTEnabled = isPTEnabled;
            IsZEnabled = isZEnabled;
            IsSIMEnabled = isSIMEnabled;
            PtzId = ptzId;
            PresetId = presetId;
            PreRecordTime = preRecordTime;
            PostRecordTime = postRecordTime;
            // Presets always starts non-null, so ToXmlElement can enumerate it even when a
            // configuration had no presets element.
            Presets = new Dictionary<int, string>();
        }

        public string DeviceId { get; private set; }

        public uint LogicalId { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public ServerModel Server { get; private set; }

        public int GlobalNumber { get; private set; }

        public bool IsActive { get; private set; }

        public bool IsPTEnabled { get; private set; }

        public bool IsZEnabled { get; private set; }

        public bool IsSIMEnabled { get; private set; }

        public string PtzId { get; private set; }

        /// <summary>
        /// The camera's chosen preset; -1 for none.
        /// </summary>
        public int PresetId { get; private set; }

        /// <summary>
        /// Seconds of video before an event that a clip shows.
        /// </summary>
        public int? PreRecordTime { get; set; }

        /// <summary>
        /// Seconds of video after an event that a clip shows, and that manual recording lasts.
        /// </summary>
        public int? PostRecordTime { get; set; }

        /// <summary>
        /// The PTZ's presets by id.
        /// </summary>
        public Dictionary<int, string> Presets { get; set; }

        /// <summary>
        /// From here to ReplayEndTime the properties are runtime state only: ToXmlElement writes
        /// none of them, so a parsed camera has them at their defaults.
        /// </summary>
        public IEntityCamera AvCamera { get; set; }

        public IEntityPtz AvPtz { get; set; }

        public bool IsInTrialMode { get; set; }

        public DisplayMode Mode { get; set; }

        public DateTime ReplayBeginTime { get; set; }

        public DateTime ReplayEndTime { get; set; }

        /// <summary>
        /// The configuration XML of the camera, holding its server's.
        /// </summary>
        public XElement ToXmlElement()
        {
            // A null value is written as an empty element: a PreRecordTime of null gives an empty
            // prerecordtime element, which ReadSeconds reads back as null. Booleans are written as
            // true or false, which the bool? casts in TryParse can read.
            return new XElement(XML_Camera,
                                new XElement("deviceid", DeviceId),
                                new XElement("logicalid", LogicalId),
                                new XElement("name", Name),
                                new XElement("description", Description),
                                new XElement("globalnumber", GlobalNumber),
                                new XElement("isactive", IsActive),
                                new XElement("ispt", IsPTEnabled),
                                new XElement("isz", IsZEnabled),
                                new XElement("issim", IsSIMEnabled),
                                new XElement("ptzid", PtzId),
                                new XElement("presetid", PresetId),
                                new XElement("prerecordtime", PreRecordTime),
                                new XElement("postrecordtime", PostRecordTime),
                                new XElement("presets", Presets.Select(preset => new XElement(XML_Preset, new XAttribute("id", preset.Key), preset.Value))),
                                Server.ToXmlElement());
        }

        /// <summary>
        /// The camera of a configuration, or null when it holds none or its server's is not valid.
        /// </summary>
        public static CameraModel Parse(XDocument cameraConfig)
        {
            // The bool result is dropped; a null return is the only sign of failure.
            CameraModel camera;
            TryParse(cameraConfig, out camera);
            return camera;
        }

        public static bool TryParse(XDocument cameraConfig, out CameraModel camera)
        {
            camera = null;
            XElement root = cameraConfig == null ? null : cameraConfig.Root;
            ServerModel server;
            string errorMessage;
            // This rejects, for example, a document whose root is server, a camera with an empty
            // deviceid, or one whose server element has port 0 or no user name.
            if (root == null || root.Name != XML_Camera || string.IsNullOrEmpty((string)root.Element("deviceid"))
                || !ServerModel.TryParse(root.Element("server"), out server, out errorMessage))
                return false;
            // Missing elements take defaults: logicalid and globalnumber become 0, the four flags
            // false, and presetid -1 for none. An element that is present but holds unparsable
            // text, such as logicalid holding abc, makes its cast throw a FormatException instead.
            camera = new CameraModel((string)root.Element("deviceid"), (uint?)root.Element("logicalid") ?? 0, (string)root.Element("name"),
                                     (string)root.Element("description"), server, (int?)root.Element("globalnumber") ?? 0,
                                     (bool?)root.Element("isactive") ?? false, (bool?)root.Element("ispt") ?? false,
                                     (bool?)root.Element("isz") ?? false, (bool?)root.Element("issim") ?? false,
                                     (string)root.Element("ptzid"), (int?)root.Element("presetid") ?? -1,
                                     ReadSeconds(root.Element("prerecordtime")), ReadSeconds(root.Element("postrecordtime")));
            // Without a presets element, the empty dictionary from the constructor stays. With
            // one, a preset lacking an id attribute makes the cast throw, and two presets sharing
            // an id make ToDictionary throw.
            XElement presets = root.Element("presets");
            if (presets != null)
                camera.Presets = presets.Elements(XML_Preset).ToDictionary(preset => (int)preset.Attribute("id"), preset => preset.Value);
            return true;
        }

        /// <summary>
        /// Two configurations are the same camera when the device id and the server match.
        /// </summary>
        public static bool Equals(XDocument cameraConfig1, XDocument cameraConfig2)
        {
            // If either configuration fails to parse, the result is false. Hosts compare without
            // case and ports as integers, so host CAM1 on port 080 matches cam1 on port 80.
            CameraModel camera1 = Parse(cameraConfig1);
            CameraModel camera2 = Parse(cameraConfig2);
            return camera1 != null && camera2 != null && camera1.DeviceId == camera2.DeviceId
                   && ServerModel.Equals(camera1.Server, camera2.Server);
        }

        /// <summary>
        /// Unlike the int? casts above, this returns null instead of throwing for empty or
        /// non-numeric text, and it keeps negatives such as -5.
        /// </summary>
        private static int? ReadSeconds(XElement element)
        {
            int seconds;
            if (element != null && int.TryParse(element.Value, out seconds))
                return seconds;
            return null;
        }
    }
}
