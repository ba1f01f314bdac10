using System.Linq;
using System.Xml.Linq;
using TorreVio;
using AvigilonPlugin.Enums;
using AvigilonPlugin.Models;

namespace AvigilonPlugin.UI.ViewModels
{
    /// <summary>
    /// A camera's clip settings as its configuration view edits them, and the presets of its PTZ.
    /// </summary>
    public class CameraConfigViewModel
    {
        private readonly CameraModel _camera;

        /// <summary>
        /// Starts from the camera's configuration; the presets are read from the camera's PTZ on
        /// the server.
        /// </summary>
        public CameraConfigViewModel(XDocument xmlDeviceConfiguration, bool isInTrialMode)
        {
            _camera = CameraModel.Parse(xmlDeviceConfiguration);
            _camera.IsInTrialMode = isInTrialMode;
            PreRecordTime = _camera.PreRecordTime.ToString();
            PostRecordTime = _camera.PostRecordTime.ToString();
            if (!string.IsNullOrEmpty(_camera.PtzId))
            {
                ReadPresets();
            }
        }

        public string Name
        {
            get { return _camera.Name; }
        }

        public bool IsInTrialMode
        {
            get { return _camera.IsInTrialMode; }
        }

        /// <summary>
        /// Seconds of video before an event that a clip shows.
        /// </summary>
        public string PreRecordTime { get; set; }

        /// <summary>
        /// Seconds of video after an event that a clip shows and that manual recording lasts.
        /// </summary>
        public string PostRecordTime { get; set; }

        /// <summary>
        /// The names of the PTZ's presets.
        /// </summary>
        public string[] PresetNames
        {
            get { return _camera.Presets.Values.ToArray(); }
        }

        /// <summary>
        /// Both record times must be whole numbers of seconds, zero or more.
        /// </summary>
        public bool Validate(out string errorMessage)
        {
            int seconds;
            errorMessage = string.Empty;
            if (!int.TryParse(PreRecordTime, out seconds) || seconds < 0)
                errorMessage = "Enter the seconds before the event as a whole number, zero or more.";
            else if (!int.TryParse(PostRecordTime, out seconds) || seconds < 0)
                errorMessage = "Enter the seconds after the event as a whole number, zero or more.";
            return errorMessage.Length == 0;
        }

        /// <summary>
        /// The camera's configuration with the edited settings; a camera needs no refresh.
        /// </summary>
        public XDocument GetDeviceConfig(out bool refreshNeed)
        {
            int seconds;
            refreshNeed = false;
            _camera.PreRecordTime = int.TryParse(PreRecordTime, out seconds) ? seconds : (int?)null;
            _camera.PostRecordTime = int.TryParse(PostRecordTime, out seconds) ? seconds : (int?)null;
            return new XDocument(_camera.ToXmlElement());
        }

        private void ReadPresets()
        {
            if (new AvigilonApiWrapper().TestLogin(_camera.Server, false) == ResultCode.ResultCode_Success)
            {
                IEntityPtz ptz = _camera.Server.NVR.GetEntityById(_camera.PtzId) as IEntityPtz;
                if (ptz != null)
                {
                    _camera.Presets = ptz.Presets.ToDictionary(preset => (int)preset.index, preset => preset.name);
                }
            }
        }
    }
}
