using System.Collections.Generic;
using System.Xml.Linq;
using AvigilonPlugin.Actions;
using AvigilonPlugin.Models;

namespace AvigilonPlugin.UI.ViewModels
{
    /// <summary>
    /// The go to preset action as its configuration view edits it: one of the camera's presets.
    /// </summary>
    public class GotoPresetConfigViewModel
    {
        /// <summary>
        /// Starts from the action's preset, and offers the presets of the camera's configuration.
        /// </summary>
        public GotoPresetConfigViewModel(GotoPresetAction action, XDocument xmlDeviceConfig)
        {
            CameraModel camera = CameraModel.Parse(xmlDeviceConfig);
            Presets = camera == null ? new Dictionary<int, string>() : camera.Presets;
            SelectedPresetId = action == null ? -1 : action.PresetId;
        }

        /// <summary>
        /// The camera's preset names by id.
        /// </summary>
        public Dictionary<int, string> Presets { get; private set; }

        /// <summary>
        /// The chosen preset's id; -1 while none is chosen.
        /// </summary>
        public int SelectedPresetId { get; set; }

        /// <summary>
        /// The action's configuration XML.
        /// </summary>
        public XDocument ToXml
        {
            get { return GotoPresetAction.GeneratePresetActionXml(SelectedPresetId); }
        }
    }
}
