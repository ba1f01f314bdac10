using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Selriren;
using System.Drawing;

namespace TorreVio
{
    /// <summary>
    /// PTZ control entity; take the lock before moving the camera so other clients cannot drive it
    /// at the same time.
    /// </summary>
    public interface IEntityPtz : IEntity
    {
        //! <summary> Returns whether or not ptz controls are being locked by another client. </summary>
        bool PtzControlsLocked { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> 
        //! Returns whether or not ptz controls are available on the server. False is probably due the ptz defined in the
        //! server whitelist.
        //! </summary>
        bool PtzControlsAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns whether or not this client has acquired the Ptz controls lock for this ptz channel. </summary>
        bool HasPtzControlsLock { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! Lock the ptz controls if available - and then stop any existing movement to allow client to take ownership of the device
        [return: MarshalAs(UnmanagedType.U1)]
        bool AcquirePtzControlsLock();

        //! Unlock the ptz controls if held.
        [return: MarshalAs(UnmanagedType.U1)]
        bool ReleasePtzControlsLock();

        //! <summary> Returns the features and providers that support ptz control of a particular device. </summary>
        PtzCapapabilities Capabilities { get; }

        //! <summary> Returns a list of ptz presets (can be zero list size) </summary>
        List<PtzPreset> Presets { get; }

        //! Important note: all ptz controls return AVG_ERROR_WRONG_TYPE is not implemented by that provider (HDSDI in particular will complain, ONVIF also has issues so check the return value from these controls.

        //! <summary> Move the ptz in the view frame with the given velocity - a value between 0 and 1. </summary>
        AvgError MovePanTilt(PanTiltDirection direction, float velocity);

        //! <summary> Stop the the ptz from panning and/or tilting. </summary>
        AvgError StopPanTilt();

        //! <summary> Configure the continuous pan tilts and zoom using a dual joystick type control surface. </summary>
        AvgError PtzContinuous(PtzMovement movement, float pan, float tilt, float zoom);

        //! <summary> Configure the relative pan, tilts and zoom using a dual joystick type control surface with a variable speed setting. </summary>
        AvgError PtzRelative(PtzMovement movement, float pan, float tilt, float zoom, float panSpeed, float tiltSpeed, float zoomSpeed);

        //! <summary> Configure the camera pan, tilt, and zoom using the on screen rectangle as a reference. </summary>
        AvgError PtzRelativeFov(RectangleF roi);

        //! <summary> Configure the camera to desired version using three configurable parameters (pan, tilt and zoom). </summary>
        AvgError PtzAbsolute(PtzMovement movement, float pan, float tilt, float zoom, float panSpeed, float tiltSpeed, float zoomSpeed);

        //! <summary> Opens or closes the camera iris control. </summary>
        AvgError MoveIris([MarshalAs(UnmanagedType.U1)] bool bOpen);

        //! <summary> Stop any iris movement. </summary>
        AvgError StopIris();

        //! <summary> Zoom The Ptz in or out. </summary>
        AvgError MoveZoom([MarshalAs(UnmanagedType.U1)] bool bZoomIn);

        //! <summary> Stop the ptz from zooming. </summary>
        AvgError StopZoom();

        //! <summary> Instruct camera to focus near or far. </summary>
        AvgError MoveFocus([MarshalAs(UnmanagedType.U1)] bool bFocusNear);

        //! <summary> Stop the ptz from focusing. </summary>
        AvgError StopFocus();

        //! <summary> Choose one discrete action to take when moving the focus. </summary>
        AvgError MoveFocusDiscrete(FocusDiscreteAction focus);


        //! <summary> Control ptz preset functionality. </summary>
        AvgError DoPtzPresetAction(PtzPresetAction action, byte presetIndex);

        //! <summary> Control pattern functionality. </summary>
        AvgError DoPtzPatternAction(PtzPatternAction action, byte patternIndex);

        //! <summary> Overlay the PTZ control help screen (direction arrows) over video output. </summary>
        AvgError DisplayOSD();
    };
};
