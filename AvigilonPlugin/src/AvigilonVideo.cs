/*
 * Connects a video-server plugin to its host application. The host calls Initialize first, which
 * sets up the static SDK objects and keeps the HostObject that the licensing and service-machine
 * checks depend on. Device and action configuration controls are built on request and kept in
 * fields, so later read, validate and dispose calls for the same namespace or action can find them
 * again. ExecuteAction turns a device specification into a live or replay video view, or starts
 * clip creation or a preset move off the calling thread. Each action result is stored under a new
 * Guid until DisposeAction releases it. Licensing data comes from a local license file on the
 * service machine and from the host everywhere else.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Controls;
using System.AddIn;
using NLog;
using PluginSupport;
using PluginSupport.Enums;
using PluginViews;
using TorreVio;
using AvigilonPlugin.Enums;
using AvigilonPlugin.Models;
using AvigilonPlugin.Actions;
using AvigilonPlugin.UI.Views;
using System.Windows.Forms;
using AvigilonPlugin.Licensing;
using System.Drawing;
using PluginSupport.PluginVariables;
using AvigilonPlugin.UI.ViewModels;
using AvigilonPlugin.Properties;

namespace AvigilonPlugin
{
    /// <summary>
    /// The System.AddIn attribute lets the host's add-in discovery find and name this class.
    /// </summary>
    [AddIn("Avigilon 4 Video Server Plugin", Version = "1.0b",
         Description = "This plugin provides support of Avigilon 4 Video server connections in PremiSys",
         Publisher = "TelmeVan")]
    public class AvigilonVideo : PremisysDeviceViewBaseB
    {
        /// <summary>
        /// Holds one configuration control per device namespace id. GetDeviceConfigurationControl
        /// fills it, and ReadDeviceConfiguration, ValidateDeviceConfigurationControl and
        /// DisposeDevice read it back by id. A later control for the same id replaces the earlier
        /// entry.
        /// </summary>
        private readonly Dictionary<short, FrameworkElement> _deviceUiMap = new Dictionary<short, FrameworkElement>();

        /// <summary>
        /// Maps the Guid handed out by ExecuteAction to the element that call produced. The element
        /// may be null. DisposeAction removes entries from this map.
        /// </summary>
        private readonly Dictionary<Guid, FrameworkElement> _deviceActionMap = new Dictionary<Guid, FrameworkElement>();


        /// <summary>
        /// Starts as a logger that discards everything, so log calls made before InitializeLogging
        /// are silently dropped. The field is static, so every instance shares the logger once it
        /// is configured.
        /// </summary>
        private static Logger _log = LogManager.CreateNullLogger();
        private const string LicenseFileName = "Avigilon.lf";

        /// <summary>
        /// These two ids identify the server and camera device types. They are used as switch keys
        /// for icons, configuration controls, disposal and licensing lookups.
        /// </summary>
        private const int AvigilonVideoServerNamespaceId = 1084;
        private const int AvigilonVideoCameraNamespaceId = 1085;

        /// <summary>
        /// This is the timeout in milliseconds passed to Ping.Send, so 5000 means five seconds.
        /// </summary>
        private const int PingTimeout = 5000;

        private HostObject _host;
        /// <summary>
        /// Created lazily by the LicenseFile property and only needed on the service machine.
        /// </summary>
        private AvigilonPlugin.Licensing.VideoLicenseFile _licenseFile;

        // For video clip creation
        private AvigilonPlugin.UI.Views.DisplayVideoClipConfig _displayClipControl;

        // For goto preset.
        private AvigilonPlugin.UI.ViewModels.GotoPresetConfigViewModel _gotoPresetConfigViewModel;
        /// <summary>
        /// The action configuration fields hold only the most recently built control or view model.
        /// ReadActionConfiguration serialises whichever one is current.
        /// </summary>
        private GotoPresetConfig _gotoPresetControl;

        /// <summary>
        /// These SDK objects are static, so all instances share them. Each InitSdk call overwrites
        /// them.
        /// </summary>
        private static SdkInitParams initParams;
        private static GalrarelSdkImpl m_sdk;
        private static IGalrarelControlCenter m_controlCenter;

        public static Logger Log { get { return _log; } }

        /// <summary>
        /// Returns null when InitSdk did not create a control center.
        /// </summary>
        public static IGalrarelControlCenter ControlCenter { get { return m_controlCenter; } }

        public override event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// The host must call this before anything that touches _host. That includes the licensing
        /// helpers, Dispose and ShowLicenseUpgradeDialog.
        /// </summary>
        public override void Initialize(HostObject hostObj)
        {
            Trace.TraceInformation("Avigilon: Initialize");
            // InitSdk runs before _host is assigned. It does not depend on the host.
            InitSdk();
            _host = hostObj;
        }

        /// <summary>
        /// Replaces the static SDK and control-center references with new ones.
        /// </summary>
        public void InitSdk()
        {
            // Turns off automatic discovery and service mode.
            initParams = new SdkInitParams(4, 8);
            initParams.AutoDiscoverNvrs = false;
            initParams.ServiceMode = false;


            m_sdk = new GalrarelSdkImpl();
            // Reset here so that a control center left over from an earlier call is not kept when
            // the file check below fails.
            m_controlCenter = null;

            // The control center is created only when this file exists in the Windows system
            // folder. Otherwise ControlCenter stays null and Dispose skips it.
            string filename = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\d3dx9_34.dll";

            if (File.Exists(filename))
            {
                m_controlCenter = m_sdk.CreateInstance(initParams);
            }
        }


        /// <summary>
        /// Returns the specification built fresh on every read. The embedded spec resource is
        /// parsed, and three child elements are appended under its first license element: the trial
        /// flag, the allowed license count and the remaining trial period. The resource must
        /// contain a license element, otherwise the Add call fails on null.
        /// </summary>
        public override XDocument PluginSpecification
        {
            get
            {
                Trace.TraceInformation("Avigilon: PluginSpecification get");
                XDocument xmlSpec = XDocument.Parse(Properties.Resources.PluginSpecs);
                // All three licensing values come from the license file on the service machine and
                // from the host elsewhere.
                bool isInTrialMode = IsInTrialMode;
                int totalCount = GetTotalLicenseCount();
                int trialPeriod = GetTrialPeriod();
                XElement licenseElement = xmlSpec.Descendants("license").FirstOrDefault();
                licenseElement.Add(new XElement("trialmode", isInTrialMode));
                licenseElement.Add(new XElement("allowed", totalCount));
                licenseElement.Add(new XElement("trialPeriod", trialPeriod));
                return xmlSpec;
            }
        }

        public override bool ValidateActionConfiguration(short actionId, XDocument xmlActionConfiguration, out string errorMessage)
        {
            Trace.TraceInformation("Avigilon: ValidateActionConfiguration");
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// A null configuration counts as valid. Only a present document is checked, against its
        /// root element, by ServerModel.Validate.
        /// </summary>
        public override bool ValidateDeviceConfiguration(short deviceNamespaceId, XDocument xmlDeviceConfiguration, out string errorMessage)
        {
            Trace.TraceInformation("Avigilon: ValidateDeviceConfiguration");
            bool retVal = true;
            errorMessage = string.Empty;
            if (xmlDeviceConfiguration != null)
            {
                retVal = ServerModel.Validate(xmlDeviceConfiguration.Root, out errorMessage);
            }

            return retVal;
        }

        /// <summary>
        /// Dispatches on the action id and returns a new Guid paired with the resulting element.
        /// Ids with no matching case, and the actions that only start background work, give a null
        /// element. The pair is still recorded in _deviceActionMap, so every call needs a matching
        /// DisposeAction to remove its entry.
        /// </summary>
        public override KeyValuePair<Guid, FrameworkElement>? ExecuteAction(short actionId, Dictionary<string, string> pluginVariables, XDocument xmlDeviceSpec, XDocument xmlActionConfiguration, out string errorMessage)
        {
            Trace.TraceInformation("Avigilon: ExecuteAction " + actionId);
            errorMessage = string.Empty;
            FrameworkElement uiElement = null;
            switch ((VideoAction)actionId)
            {
                case VideoAction.DisplayLiveVideo:
                    uiElement = DisplayLiveVideo(xmlDeviceSpec);
                    break;
                case VideoAction.DisplayVideoClip:
                    Log.Info("Avigilon.ExecuteAction - start display video clip.");
                    // The plugin variables are needed only by the clip display, which substitutes
                    // them into the action configuration.
                    uiElement = DisplayVideoClip(xmlDeviceSpec, xmlActionConfiguration, pluginVariables);
                    break;
                case VideoAction.CreateVideoClip:
                    // Returns at once, because the clip is created on a separate thread, and no
                    // element is produced.
                    CreateVideoClip(xmlDeviceSpec);
                    break;
                case VideoAction.GotoPreset:   // Goto Preset
                    GotoPreset(xmlDeviceSpec, xmlActionConfiguration);
                    break;
                case VideoAction.DisplayLiveVideoAndCreateVideoClip:
                    // On a service host no video is shown and a clip is created instead. Elsewhere
                    // only live video is displayed.
                    if (IsHostedByService)
                        CreateVideoClip(xmlDeviceSpec);
                    else
                        uiElement = DisplayLiveVideo(xmlDeviceSpec);
                    break;
            }

            // A fresh Guid is used for each call, so the Add below never hits a duplicate key.
            KeyValuePair<Guid, FrameworkElement>? retKeyValuePair = new KeyValuePair<Guid, FrameworkElement>(Guid.NewGuid(), uiElement);

            // add this to a second dictionary.
            _deviceActionMap.Add(retKeyValuePair.Value.Key, retKeyValuePair.Value.Value);

            return retKeyValuePair;
        }

        #region Device UI Methods
        /// <summary>
        /// The icon id is matched against the device namespace ids. Any other id returns null.
        /// </summary>
        public override Bitmap RetrieveIconImage(short iconId)
        {
            Trace.TraceInformation("Avigilon: RetrieveIconImage");
            Bitmap iconImage = null;

            switch (iconId)
            {
                case AvigilonVideoServerNamespaceId:
                    iconImage = Resources.video_track_48;
                    break;
                case AvigilonVideoCameraNamespaceId:
                    iconImage = Resources.single_cam_48;
                    break;
            }

            return iconImage;
        }

        /// <summary>
        /// Only cameras have a multiple-device icon. The server id and any other id return null.
        /// </summary>
        public override Bitmap RetrieveMultipleDeviceIcon(short deviceNamespaceId)
        {
            Trace.TraceInformation("Avigilon: RetrieveMultipleDeviceIcon");
            Bitmap bitmap = null;
            if (deviceNamespaceId == AvigilonVideoCameraNamespaceId)
            {
                bitmap = Resources.double_cam_48;
            }
            return bitmap;
        }

        /// <summary>
        /// Builds the configuration view for a server or a camera and registers it in _deviceUiMap
        /// under the namespace id. The later read, validate and dispose calls work on this
        /// registered view.
        /// </summary>
        public override FrameworkElement GetDeviceConfigurationControl(short deviceNamespaceId, XDocument xmlDeviceConfiguration, Dictionary<short, XDocument> mapNamespaceIdToConfiguration)
        {
            Trace.TraceInformation("Avigilon: GetDeviceConfigurationControl");
            FrameworkElement uiElement = null;
            switch (deviceNamespaceId)
            {
                case AvigilonVideoServerNamespaceId:
                    {
                        // A server view is built even when the configuration is null.
                        ServerConfigViewModel viewModel = new ServerConfigViewModel(xmlDeviceConfiguration);
                        uiElement = new ServerConfigView(viewModel);
                    }
                    break;
                case AvigilonVideoCameraNamespaceId:
                    {
                        try
                        {
                            // A camera view is built only from an existing configuration. A null
                            // configuration, or a XAML load failure caught below, returns null and
                            // registers nothing.
                            if (xmlDeviceConfiguration != null)
                            {
                                // The camera view model also receives the current trial-mode
                                // state.
                                CameraConfigViewModel viewModel = new CameraConfigViewModel(xmlDeviceConfiguration, IsInTrialMode);
                                uiElement = new CameraConfigView(viewModel);
                            }
                        }
                        catch (System.Windows.Markup.XamlParseException e)
                        {
                            WriteToLog(e);
                            uiElement = null;
                        }
                    }
                    break;
            }

            if (uiElement != null)
            {
                // Only non-null views are registered. A previous entry for the same id is
                // replaced.
                UpdateDeviceUiMap(deviceNamespaceId, uiElement);
            }

            return uiElement;
        }
        #endregion

        public override XDocument ReadDeviceConfiguration(short deviceNamespaceId)
        {
            Trace.TraceInformation("Avigilon: ReadDeviceConfiguration");

            //This method obsolete. Please Use ReadDeviceConfiguration(short deviceNamespaceId, out bool refreshNeed) insted 
            throw new NotImplementedException("Method obsolete. Please Use insted  ReadDeviceConfiguration(short deviceNamespaceId, out bool refreshNeed)");
        }

        /// <summary>
        /// Reads the configuration back from the view model behind the registered control. It
        /// returns null with refreshNeed false when no control is registered for the id, or when
        /// the DataContext is not the expected view-model type. refreshNeed comes straight from the
        /// view model's GetDeviceConfig.
        /// </summary>
        public override XDocument ReadDeviceConfiguration(short deviceNamespaceId, out bool refreshNeed)
        {
            Trace.TraceInformation("Avigilon: ReadDeviceConfiguration");
            XDocument xmlDeviceConfig = null;
            refreshNeed = false;
            if (_deviceUiMap.ContainsKey(deviceNamespaceId) && _deviceUiMap[deviceNamespaceId] != null)
            {
                switch (deviceNamespaceId)
                {
                    case AvigilonVideoServerNamespaceId:
                        {
                            ServerConfigViewModel viewModel = _deviceUiMap[deviceNamespaceId].DataContext as ServerConfigViewModel;
                            if (viewModel != null)
                            {
                                xmlDeviceConfig = viewModel.GetDeviceConfig(out refreshNeed);
                            }
                        }
                        break;
                    case AvigilonVideoCameraNamespaceId:
                        {
                            CameraConfigViewModel viewModel = _deviceUiMap[deviceNamespaceId].DataContext as CameraConfigViewModel;
                            if (viewModel != null)
                            {
                                xmlDeviceConfig = viewModel.GetDeviceConfig(out refreshNeed);
                            }
                        }
                        break;
                }
            }
            return xmlDeviceConfig;
        }

        /// <summary>
        /// Serialises the current state of the action configuration control built by the last
        /// GetActionConfigurationControl call. Undefined ids map to Unknown, which has no case
        /// here, and actions without a configuration control return null.
        /// </summary>
        public override XDocument ReadActionConfiguration(short actionId)
        {
            Trace.TraceInformation("Avigilon: ReadActionConfiguration");
            XDocument xmlActionConfig = null;
            VideoAction videoAction = ParseAction(actionId);
            switch (videoAction)
            {
                case VideoAction.DisplayVideoClip:
                    if (_displayClipControl != null)
                    {
                        xmlActionConfig = _displayClipControl.ToXml;
                    }
                    break;
                case VideoAction.GotoPreset:
                    if (_gotoPresetConfigViewModel != null)
                    {
                        xmlActionConfig = _gotoPresetConfigViewModel.ToXml;
                    }
                    break;
            }


            return xmlActionConfig;
        }

        /// <summary>
        /// The license is invalid only in trial mode with no trial period left. For example, a
        /// trial period of 0 gives false, while any count outside trial mode gives true.
        /// </summary>
        public override bool ValidLicense
        {
            get
            {
                Trace.TraceInformation("Avigilon: ValidLicense get");
                if (IsInTrialMode)
                {
                    int trialPeriod = GetTrialPeriod();
                    if (trialPeriod <= 0)
                        return false;
                }
                return true;
            }
        }


        #region Validate device / action configuration methods

        /// <summary>
        /// Delegates validation to the view model of the registered control. Without a registered
        /// control, or with an unexpected DataContext type, it returns false with an empty message.
        /// </summary>
        public override bool ValidateDeviceConfigurationControl(short deviceNamespaceId, out string errorMessage)
        {
            Trace.TraceInformation("Avigilon: ValidateDeviceConfigurationControl");
            errorMessage = string.Empty;
            bool retVal = false;
            if (_deviceUiMap.ContainsKey(deviceNamespaceId) && _deviceUiMap[deviceNamespaceId] != null)
            {
                switch (deviceNamespaceId)
                {

                    case AvigilonVideoServerNamespaceId:
                        {
                            ServerConfigViewModel viewModel = _deviceUiMap[deviceNamespaceId].DataContext as ServerConfigViewModel;
                            if (viewModel != null)
                            {
                                retVal = viewModel.Validate(out errorMessage);
                            }
                        }
                        break;
                    case AvigilonVideoCameraNamespaceId:
                        {
                            CameraConfigViewModel viewModel = _deviceUiMap[deviceNamespaceId].DataContext as CameraConfigViewModel;
                            if (viewModel != null)
                            {
                                retVal = viewModel.Validate(out errorMessage);
                            }
                        }
                        break;
                }
            }
            return retVal;
        }

        public override bool ValidateActionConfigurationControl(short actionId, out string errorMessage)
        {
            Trace.TraceInformation("Avigilon: ValidateActionConfigurationControl");
            errorMessage = string.Empty;
            bool retVal = true;
            return retVal;
        }

        #endregion

        /// <summary>
        /// Only a server-namespace request whose configuration parses into a ServerModel is sent to
        /// the wrapper for discovery. Every other case returns null.
        /// </summary>
        public override XDocument DiscoverDescendents(short deviceNamespaceId, XDocument deviceConfiguration)
        {
            AvigilonApiWrapper avigilonWrapper = new AvigilonApiWrapper();
            ServerModel serverModel = new ServerModel();
            XDocument xDoc = null;
            string message = string.Empty;
            // If the namespace check fails, short-circuit evaluation skips TryParse, and
            // serverModel keeps the empty instance created above.
            if (deviceNamespaceId == AvigilonVideoServerNamespaceId
                && ServerModel.TryParse(deviceConfiguration.Root, out serverModel, out message))
            {
                try
                {
                    xDoc = avigilonWrapper.DiscoverDescendents(serverModel);
                }
                catch (Exception exception)
                {
                    // A discovery exception is written to Trace rather than the NLog log, and null
                    // is returned.
                    Trace.Write("Exception was catched in the DiscoverDescendents: " + exception.Message);
                }
            }
            return xDoc;
        }

        /// <summary>
        /// Cameras offer exactly two actions for alarm acknowledgement: displaying a clip and
        /// displaying live video. Any other namespace gets null with an empty message.
        /// </summary>
        public override short[] GetAcknowledgeAlarmActionsIds(short namespaceId, out string errorMessage)
        {
            Trace.TraceInformation("Avigilon: GetAcknowledgeAlarmActionsIds");
            errorMessage = string.Empty;
            short[] actionIds = null;
            if (namespaceId == AvigilonVideoCameraNamespaceId)
            {
                actionIds = new short[] { (short)VideoAction.DisplayVideoClip, (short)VideoAction.DisplayLiveVideo };
            }
            return actionIds;
        }

        /// <summary>
        /// Disposes the registered configuration control if it implements IDisposable. The entry is
        /// then removed, so a later read or validate for that id finds nothing. Ids not in the map
        /// are ignored.
        /// </summary>
        public override void DisposeDevice(short deviceNamespaceId)
        {
            Trace.TraceInformation("Avigilon: DisposeDevice");
            if (_deviceUiMap.ContainsKey(deviceNamespaceId) && _deviceUiMap[deviceNamespaceId] != null)
            {
                switch (deviceNamespaceId)
                {
                    case AvigilonVideoServerNamespaceId:
                        {
                            IDisposable view = _deviceUiMap[deviceNamespaceId] as IDisposable;
                            if (view != null)
                            {
                                view.Dispose();
                            }
                        }
                        break;
                    case AvigilonVideoCameraNamespaceId:
                        {
                            IDisposable view = _deviceUiMap[deviceNamespaceId] as IDisposable;
                            if (view != null)
                            {
                                view.Dispose();
                            }
                        }
                        break;
                }

                _deviceUiMap.Remove(deviceNamespaceId);
            }


        }

        /// <summary>
        /// Releases the static SDK objects, which affects every instance sharing them. On the
        /// service machine it also disposes the license file, which the LicenseFile property builds
        /// first if it has not been read yet.
        /// </summary>
        public override void Dispose()
        {
            Trace.TraceInformation("Avigilon: Dispose");
            if (_host.IsCurrentMachineServiceMachine)              // service
            {
                LicenseFile.Dispose();
            }

            if (m_controlCenter != null)
            {
                m_controlCenter.Dispose();
            }

            // Shutdown runs on every call, whether or not a control center was created.
            m_sdk.Shutdown();
        }

        /// <summary>
        /// Releases an element returned by ExecuteAction. Unknown Guids and entries stored with a
        /// null element are left untouched. A null entry therefore stays in the map.
        /// </summary>
        public override void DisposeAction(short deviceNamespaceId, short actionID, Guid guid)
        {
            Log.Info("Start AvigilonVideo.DisposeAction(...)");

            Trace.TraceInformation("Avigilon: DisposeAction");
            // check to see if it is in the dictionary.
            if (_deviceActionMap.ContainsKey(guid) && _deviceActionMap[guid] != null)
            {
                // detail is about avigilon sdk object.
                //   such as livewindow clip, replaywindow clip.
                if (_deviceActionMap[guid] is IDisposable)
                {
                    (_deviceActionMap[guid] as IDisposable).Dispose();
                }

                // remove the element at guid.
                _deviceActionMap.Remove(guid);
            }
        }

        public override string[] EnumerateVariablesUsedByAction(short actionId, string[] pluginVariables, XDocument xmlActionConfiguration)
        {
            Trace.TraceInformation("Avigilon: EnumerateVariablesUsedByAction");
            return null;
        }

        /// <summary>
        /// Builds the configuration control for an action and keeps it in a field so
        /// ReadActionConfiguration can serialise it later. Actions other than clip display and
        /// preset move return null.
        /// </summary>
        public override FrameworkElement GetActionConfigurationControl(short actionId, string[] pluginVariables, XDocument xmlActionConfig, XDocument xmlDeviceConfig)
        {
            Trace.TraceInformation("Avigilon: GetActionConfigurationControl");
            FrameworkElement uiElement = null;
            VideoAction videoAction = ParseAction(actionId);
            switch (videoAction)
            {
                case VideoAction.DisplayVideoClip:
                    {
                        CameraModel cameraModel = null;
                        if (xmlDeviceConfig != null)
                        {
                            // The camera is parsed here only to decide whether a control is shown.
                            // With a null or unparsable device configuration, no control is built
                            // and the previous _displayClipControl is kept.
                            cameraModel = CameraModel.Parse(xmlDeviceConfig);
                        }
                        DisplayVideoClipAction displayVideoClipAction = DisplayVideoClipAction.CreateFromXML(xmlActionConfig);
                        if (cameraModel != null)
                        {
                            _displayClipControl = new DisplayVideoClipConfig(displayVideoClipAction);
                            uiElement = _displayClipControl;
                        }
                    }
                    break;
                case VideoAction.GotoPreset:
                    {
                        CameraModel cameraModel = null;
                        if (xmlDeviceConfig != null)
                        {
                            cameraModel = CameraModel.Parse(xmlDeviceConfig);
                        }
                        GotoPresetAction gotoPresetAction = GotoPresetAction.CreateFromXML(xmlActionConfig);
                        // The view model is created before the camera check, so
                        // ReadActionConfiguration can still serialise it when no control is shown.
                        _gotoPresetConfigViewModel = new GotoPresetConfigViewModel(gotoPresetAction, xmlDeviceConfig);
                        if (cameraModel != null)
                        {
                            // A camera without presets gets a plain label instead of the selector.
                            // _gotoPresetControl is cleared so no earlier selector remains.
                            if (cameraModel.Presets == null || cameraModel.Presets.Count == 0)
                            {
                                uiElement = new System.Windows.Controls.Label() { Content = "No Presets Exist" };
                                _gotoPresetControl = null;
                            }
                            else
                            {
                                _gotoPresetControl = new GotoPresetConfig();
                                _gotoPresetControl.DataContext = _gotoPresetConfigViewModel;
                                uiElement = _gotoPresetControl;
                            }
                        }
                    }
                    break;
            }

            return uiElement;
        }

        /// <summary>
        /// Only the service machine may upgrade. Other machines show a message box and return
        /// false. On the service machine, a modal activation form is opened with the same license
        /// path and password the LicenseFile property uses. The method returns true only when the
        /// form closes with OK.
        /// </summary>
        public override bool ShowLicenseUpgradeDialog()
        {
            Trace.TraceInformation("Avigilon: ShowLicenseUpgradeDialog");
            if (!_host.IsCurrentMachineServiceMachine) //service machine
            {
                System.Windows.MessageBox.Show("Please perform the license upgrade on the Licensing Server.");
                return false;
            }


            string licenseFilePath = GetLicenseFilePath();
            string licenseFilePwd = GetLicenseFilePwd();
            LicenseActivationMainForm mainForm = new LicenseActivationMainForm();
            mainForm.Initialize(licenseFilePath, licenseFilePwd);
            mainForm.ShowDialog();
            if (mainForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public override short GetDeviceCurrentStateId(short deviceNamespaceId, XDocument deviceConfig)
        {
            Trace.TraceInformation("Avigilon: GetDeviceCurrentStateId");
            DeviceStates currentState = DeviceStates.NORMAL;
            if (deviceConfig != null && deviceConfig.Root != null)
            {
                switch (deviceConfig.Root.Name.ToString())
                {
                    case "server":
                        ServerModel serverModel = null;
                        string errorMessage;
                        if (!ServerModel.TryParse(deviceConfig.Root, out serverModel, out errorMessage))
                        {
                            break;
                        }
                        break;
                    case "camera":
                        CameraModel cameraModel = null;
                        CameraModel.TryParse(deviceConfig, out cameraModel);
                        break;
                }
            }
            return (short)currentState;
        }

        /// <summary>
        /// Configurations are equal only when both roots exist and share a name. Server roots are
        /// compared as parsed ServerModels, and a parse failure on either side gives false. Camera
        /// documents are compared by CameraModel.Equals. Any other root name gives false.
        /// </summary>
        public override bool IsDevicesEqual(XDocument xmlDeviceConfig1, XDocument xmlDeviceConfig2)
        {
            Trace.TraceInformation("Avigilon: IsDevicesEqual");
            bool retVal = false;
            if (xmlDeviceConfig1.Root != null && xmlDeviceConfig2.Root != null &&
                xmlDeviceConfig1.Root.Name.Equals(xmlDeviceConfig2.Root.Name))
            {
                switch (xmlDeviceConfig1.Root.Name.ToString())
                {
                    case "server":
                        ServerModel serverModel1 = null;
                        ServerModel serverModel2 = null;
                        string message;
                        if (ServerModel.TryParse(xmlDeviceConfig1.Root, out serverModel1, out message)
                            && ServerModel.TryParse(xmlDeviceConfig2.Root, out serverModel2, out message))
                        {
                            retVal = ServerModel.Equals(serverModel1, serverModel2);
                        }
                        else
                        {
                            retVal = false;
                        }
                        break;
                    case "camera":
                        retVal = CameraModel.Equals(xmlDeviceConfig1, xmlDeviceConfig2);
                        break;
                }
            }
            return retVal;
        }

        public override bool IsAutoDiscover
        {
            get
            {
                Trace.TraceInformation("Avigilon: IsAutoDiscover get");
                return true;
            }
        }

        public override void RegisterStateMonitoring(short deviceNamespaceId, XDocument deviceConfig)
        {
            Trace.TraceInformation("Avigilon: RegisterStateMonitoring");
        }

        public override void UnRegisterStateMonitoring(short deviceNamespaceId, XDocument deviceConfig)
        {
            Trace.TraceInformation("Avigilon: UnRegisterStateMonitoring");
        }

        /// <summary>
        /// Sends log output to a file under loggingPath, rolls it into an archives subfolder past a
        /// size limit, and makes _log a named logger from the new configuration. Assigning
        /// LogManager.Configuration replaces the process-wide NLog setup, not just this plugin's.
        /// </summary>
        public override bool InitializeLogging(string loggingPath)
        {
            Trace.TraceInformation("Avigilon: InitializeLogging - " + loggingPath);

            var config = new NLog.Config.LoggingConfiguration();
            var fileTarget = new NLog.Targets.FileTarget();
            config.AddTarget("file", fileTarget);
            fileTarget.Layout = "${date:format=MM/dd/yyyy hh\\:mm\\:ss.fff tt} [${level}] ${message}";
            fileTarget.FileName = Path.Combine(loggingPath, "Avigilon.log");
            fileTarget.ArchiveFileName = Path.Combine(loggingPath, @"archives\Avigilon.{#####}.log");
            // The limit is 52428800 bytes, which is 50 × 1024 × 1024, or 50 MiB. Rolling numbering
            // with three archive files keeps at most three archived logs beside the current one.
            fileTarget.ArchiveAboveSize = 52428800;
            fileTarget.ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Rolling;
            fileTarget.MaxArchiveFiles = 3;
            fileTarget.ConcurrentWrites = true;

            // The "*" pattern matches every logger name, and Debug and all higher levels go to the
            // file.
            var rule = new NLog.Config.LoggingRule("*", NLog.LogLevel.Debug, fileTarget);
            config.LoggingRules.Add(rule);

            // Activate the configuration
            NLog.LogManager.Configuration = config;
            _log = NLog.LogManager.GetLogger("AvigilonVideo");

            return true;
        }

        /// <summary>
        /// Writes one error line with the exception's source, throwing type, method, message and
        /// the first inner exception's message. For a null exception, all five fields are logged as
        /// empty strings.
        /// </summary>
        internal static void WriteToLog(Exception exception)
        {
            string errorSource = String.Empty, errorClass = String.Empty, errorMethod = String.Empty, errorMessage = String.Empty, innerMessage = String.Empty;
            if (exception != null)
            {
                errorSource = exception.Source;
                errorClass = exception.TargetSite.DeclaringType.FullName;
                errorMethod = exception.TargetSite.Name;
                errorMessage = exception.Message;
                if (exception.InnerException != null)
                    innerMessage = exception.InnerException.Message;

            }
            Log.Error("Error-Source:{0}; Error-Class: {1}; Error-Method: {2}; Error-Message: {3}; Inner-Error-Message: {4}", errorSource, errorClass, errorMethod, errorMessage, innerMessage);
        }

        /// <summary>
        /// Maps the log type to an NLog level.
        /// </summary>
        internal static void WriteToLog(string message, LogTypes logType)
        {
            switch (logType)
            {
                case LogTypes.Error:
                    Log.Error(message);
                    break;

                case LogTypes.Info:
                    Log.Info(message);
                    break;

                case LogTypes.Debug:
                    break;
            }
        }
        #region helper methods
        /// <summary>
        /// The entry is removed before Add, because Dictionary.Add throws on an existing key. The
        /// replaced element is not disposed here.
        /// </summary>
        private void UpdateDeviceUiMap(short namespaceId, FrameworkElement uiElement)
        {
            if (_deviceUiMap.ContainsKey(namespaceId))
                _deviceUiMap.Remove(namespaceId);

            _deviceUiMap.Add(namespaceId, uiElement);
        }

        private static PingReply PingHost(string hostIP)
        {
            Ping pingSender = new Ping();
            byte[] buffer = new byte[32];
            // The options set a TTL of 128 and the don't-fragment flag on a 32-byte zero payload.
            PingOptions pingOptions = new PingOptions(128, true);
            return pingSender.Send(hostIP, PingTimeout, buffer, pingOptions);
        }

        /// <summary>
        /// Ids not defined in VideoAction become Unknown, so the switches using this fall through
        /// to their null result instead of taking a wrong case.
        /// </summary>
        private static VideoAction ParseAction(short actionId)
        {
            bool definedAction = Enum.IsDefined(typeof(VideoAction), actionId);
            if (!definedAction)
            {
                return VideoAction.Unknown;
            }
            return (VideoAction)actionId;
        }

        /// <summary>
        /// Moves the camera to the configured preset on a BackgroundWorker, so ExecuteAction
        /// returns without waiting for the camera. Nothing is started when the action configuration
        /// is null, the parsed action is null or the camera does not parse.
        /// </summary>
        private void GotoPreset(XDocument xmlDeviceSpec, XDocument xmlActionConfiguration)
        {
            CameraModel camera = CameraModel.Parse(xmlDeviceSpec);
            if (camera != null)
                camera.IsInTrialMode = IsInTrialMode;

            if (xmlActionConfiguration != null)
            {
                // The cast assumes the configuration describes a preset action. Any other action
                // type from CreateFromXML makes the cast throw.
                GotoPresetAction gotoPresetAction = (GotoPresetAction)VideoActionBase.CreateFromXML(xmlActionConfiguration);
                if (gotoPresetAction != null && camera != null)
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(gotoPresetBackgroundWorker_DoWork);
                    // The worker reads the action at index 0 and the camera at index 1, so this
                    // order must match gotoPresetBackgroundWorker_DoWork.
                    worker.RunWorkerAsync(new object[] { gotoPresetAction, camera });
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread. It unpacks the action and camera by position, sends the preset
        /// id to a CameraPtz built for the camera, and always disposes that CameraPtz in finally,
        /// even when the move throws.
        /// </summary>
        private void gotoPresetBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];
            GotoPresetAction gotoPreset = args[0] as GotoPresetAction;
            CameraModel camera = args[1] as CameraModel;
            CameraPtz ptz = null;
            try
            {
                ptz = new CameraPtz(camera);
                ptz.GotoPreset(gotoPreset.PresetId);
            }
            catch (System.Windows.Markup.XamlParseException exception)
            {
                WriteToLog(exception);
            }
            finally
            {
                if (ptz != null)
                {
                    ptz.Dispose();
                }
            }
        }

        /// <summary>
        /// Create and play the video clip.
        /// </summary>
        private FrameworkElement DisplayVideoClip(XDocument xmlDeviceSpec, XDocument xmlActionConfiguration, Dictionary<string, string> pluginVariables)
        {
            // The camera is parsed before the action configuration is checked. A null
            // configuration or camera gives a null element.
            FrameworkElement uiElement = null;
            CameraModel camera = CameraModel.Parse(xmlDeviceSpec);
            if (camera != null)
                camera.IsInTrialMode = IsInTrialMode;
            if (xmlActionConfiguration != null)
            {
                Log.Info("Avigilon.DisplayVideoClip - build config objects from XML.");

                // Resolve the plug-in variables in the action configuration
                //   before it is passed to VideoActionBase.CreateFromXML; their values are
                //   escaped so that the configuration stays well-formed XML.
                string message = xmlActionConfiguration.ToString().Replace("&lt;", "<").Replace("&gt;", ">");
                // Each variable value is escaped before conversion, so the substituted text cannot
                // break the reparsed document.
                List<PluginVariable> variables = PluginVariableHelper.Convert(pluginVariables.ToDictionary(pair => pair.Key, pair => System.Security.SecurityElement.Escape(pair.Value)));
                IEnumerable<PluginVariable> usedVariables = PluginVariableHelper.ExtractPluginVariablesFromMessage(variables, message);
                // Each used variable rewrites the whole message string in turn.
                foreach (PluginVariable variable in usedVariables)
                {
                    message = variable.Parse(message);
                }

                xmlActionConfiguration = XDocument.Parse(message);

                // This cast assumes the configuration is a clip-display action.
                DisplayVideoClipAction videoClipAction = (DisplayVideoClipAction)VideoActionBase.CreateFromXML(xmlActionConfiguration);
                if (videoClipAction != null && camera != null)
                {
                    // Play the video clip.
                    try
                    {
                        Log.Info("Avigilon.DisplayVideoClip - display clip run play video.");
                        camera.Mode = DisplayMode.ReplayRecordedVideo;
                        // The replay window runs from the retrieval time minus the pre-record
                        // seconds to the retrieval time plus the post-record seconds. For example,
                        // a retrieval at 10:00:00 with 10 s pre and 20 s post replays 09:59:50
                        // through 10:00:20.
                        camera.ReplayBeginTime = videoClipAction.RetrievalTime.AddSeconds(-1 * camera.PreRecordTime.Value);
                        camera.ReplayEndTime = videoClipAction.RetrievalTime.AddSeconds(camera.PostRecordTime.Value);

                        ReplayVideoViewModel viewModel = new ReplayVideoViewModel(camera);


                        uiElement = new ReplayVideoView(viewModel);
                    }
                    catch (System.Windows.Markup.XamlParseException exception)
                    {
                        WriteToLog(exception);
                    }
                }
            }
            return uiElement;
        }

        /// <summary>
        /// Creates the clip on a new thread and returns immediately. The thread is a foreground
        /// thread by default, so the process waits for it. Any exception, including a parse
        /// failure, is logged rather than escaping the thread.
        /// </summary>
        private static void CreateVideoClip(XDocument xmlDeviceSpec)
        {
            Thread thread = new Thread(new ThreadStart(() =>
            {
                CameraModel camera = null;
                try
                {
                    // A specification that does not parse into a camera is skipped without
                    // logging.
                    if (CameraModel.TryParse(xmlDeviceSpec, out camera))
                    {
                        AvigilonApiWrapper avigilonWrapper = new AvigilonApiWrapper();
                        avigilonWrapper.CreateVideoClip(camera);
                    }
                }
                catch (Exception e)
                {
                    WriteToLog(e);
                }
            }));
            thread.Start();
        }

        /// <summary>
        /// Builds a live view when the specification parses into a camera. The camera also carries
        /// the trial-mode flag. A parse failure or a XAML load error returns null.
        /// </summary>
        private FrameworkElement DisplayLiveVideo(XDocument xmlDeviceSpec)
        {
            Log.Info("Start AvigilonVideo.DisplayLiveVideo.");

            FrameworkElement uiElement = null;
            CameraModel camera = null;
            if (CameraModel.TryParse(xmlDeviceSpec, out camera))
            {
                try
                {
                    camera.IsInTrialMode = IsInTrialMode;
                    camera.Mode = DisplayMode.LiveVideo;
                    LiveVideoViewModel viewModel = new LiveVideoViewModel(camera);
                    uiElement = new LiveVideoView(viewModel);

                    Log.Info("Finish Avigilon.DisplayLiveVideo.");
                }
                catch (System.Windows.Markup.XamlParseException exception)
                {
                    WriteToLog(exception);
                }
            }
            return uiElement;
        }

        #endregion

        #region Licensing Related

        /// <summary>
        /// On the service machine the flag comes from the license file, and on other machines from
        /// the host, asked under the server namespace id. The licensing helpers below follow the
        /// same split.
        /// </summary>
        private bool IsInTrialMode
        {
            get
            {
                if (_host.IsCurrentMachineServiceMachine)              // service
                {
                    return LicenseFile.IsInTrialMode;
                }
                return _host.IsPluginInTrialMode(AvigilonVideoServerNamespaceId);
            }
        }

        private int GetTotalLicenseCount()
        {
            if (_host.IsCurrentMachineServiceMachine)              // service
            {
                return LicenseFile.TotalLicenseCount;
            }
            return _host.GetPluginTotalLicenseCount(AvigilonVideoServerNamespaceId);
        }

        private int GetTrialPeriod()
        {
            if (_host.IsCurrentMachineServiceMachine)              // service
            {
                return LicenseFile.TrialPeriod;
            }
            return _host.GetPluginTrialPeriod(AvigilonVideoServerNamespaceId);
        }

        /// <summary>
        /// The license file is created and initialised with its path and password on first read and
        /// reused afterwards for this instance. Only service-machine code paths read it.
        /// </summary>
        private VideoLicenseFile LicenseFile
        {
            get
            {
                if (_licenseFile == null)
                {
                    string licenseFilePath = GetLicenseFilePath();
                    string licenseFilePwd = GetLicenseFilePwd();
                    _licenseFile = new VideoLicenseFile();
                    _licenseFile.Initialize(licenseFilePath, licenseFilePwd);
                }
                return _licenseFile;
            }
        }

        /// <summary>
        /// Joins the host's license folder and the license file name with a backslash. For example,
        /// a folder "D:\L" gives "D:\L\" followed by the file name.
        /// </summary>
        private string GetLicenseFilePath()
        {
            var licenseFolderPath = _host.LicenseFolderPath;
            string path = String.Format("{0}\\{1}", licenseFolderPath, LicenseFileName);
            return path;
        }

        /// <summary>
        /// The host decrypts the embedded constant. The result is used both for the LicenseFile
        /// property and for the activation form.
        /// </summary>
        private string GetLicenseFilePwd()
        {
            var encryptedPwd = "<ENCRYPTED_LICENSE_FILE_PASSWORD>";
            var password = _host.DecryptString(encryptedPwd);
            return password;
        }

        #endregion


    }
}
