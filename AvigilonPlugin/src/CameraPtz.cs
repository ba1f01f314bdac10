/*
 * Sends PTZ commands to one camera through the PTZ entity held on its CameraModel, reporting each
 * command's success as a bool. The constructor logs in through a new AvigilonApiWrapper only when
 * the server has no NVR, then polls for up to two seconds for the camera and PTZ entities. It also
 * copies the camera's capability flags, which gate presets and diagonal moves. Every command
 * returns false when the PTZ entity is missing or the SDK call does not return AvgError.None.
 */
using System;
using System.Threading;
using TorreVio;
using AvigilonPlugin.Enums;
using AvigilonPlugin.Models;
using NLog;

namespace AvigilonPlugin
{
    /// <summary>
    ///     The Camera PTZ class controlls the camera
    /// </summary>
    public class CameraPtz : IDisposable
    {
        /// <summary>
        /// Held by reference; every command reads AvPtz from it at call time, so a PTZ entity set
        /// on the model later is picked up.
        /// </summary>
        private readonly CameraModel _cameraModel;


        /// <summary>
        /// Builds a new instance of Camera to control Camera
        /// </summary>
        public CameraPtz(CameraModel camera)
        {

            _cameraModel = camera;
            AvigilonApiWrapper avigilonApiWrapper = new AvigilonApiWrapper();
            // When the NVR already exists, or login fails, no lookup happens here and AvPtz stays
            // whatever the model already holds.
            if ((camera.Server.NVR == null) && avigilonApiWrapper.TestLogin(camera.Server, false) == ResultCode.ResultCode_Success)
            {
                DateTime timeout = DateTime.Now + new TimeSpan(0, 0, 2);
                while (DateTime.Now < timeout && camera.AvCamera == null)
                {
                    camera.AvCamera =
                        (IEntityCamera)camera.Server.NVR.GetEntityById(camera.DeviceId);
                    camera.AvPtz =
                         (IEntityPtz)camera.Server.NVR.GetEntityById(camera.PtzId);
                    if (camera.AvCamera != null)
                        break;
                    if (camera.AvCamera == null) Thread.Sleep(250);
                }
            }
            // Copied once at construction; later changes to the model's flags do not reach this
            // instance.
            IsPtEnabled = camera.IsPTEnabled;
            IsZEnabled = camera.IsZEnabled;
            IsSimEnabled = camera.IsSIMEnabled;

        }


        public bool IsPtEnabled { get; private set; }

        public bool IsZEnabled { get; private set; }

        public bool IsSimEnabled { get; private set; }

        public bool IsDisposed { get; private set; }


        /// <summary>
        /// used to go to a preset
        /// </summary>
        /// <param name="presetId"></param>
        /// <returns></returns>
        public bool GotoPreset(int presetId)
        {
            bool retVal = false;

            // Presets need pan-tilt or zoom capability. The id is cast to byte, so values above
            // 255 wrap; for example, 300 is sent as 44.
            if (IsPtEnabled || IsZEnabled)
            {
                if (_cameraModel.AvPtz == null)
                {
                    retVal = false;
                }
                else 
                {
                    if (_cameraModel.AvPtz.DoPtzPresetAction(PtzPresetAction.PresetGoto, (byte)presetId) == AvgError.None)
                    {
                        retVal = true;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Starts camera PTZ movement in a specified direction using PtzHoverRegion
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public bool StartMoving(PtzHoverRegion direction)
        {
            bool retVal = false;
            if (_cameraModel.AvPtz == null)
            {
                return retVal;
            }
            switch (direction)
            {
                case PtzHoverRegion.PanLeft:
                    if (_cameraModel.AvPtz.MovePanTilt(PanTiltDirection.Left, 0.5f) == AvgError.None)
                    {
                        retVal = true;
                    }
                    break;
                case PtzHoverRegion.PanRight:
                    if (_cameraModel.AvPtz.MovePanTilt(PanTiltDirection.Right, 0.5f) == AvgError.None)
                    {
                        retVal = true;
                    }
                    break;
                case PtzHoverRegion.TiltUp:
                    if (_cameraModel.AvPtz.MovePanTilt(PanTiltDirection.Up, 0.5f) == AvgError.None)
                    {
                        retVal = true;
                    }
                    break;
                case PtzHoverRegion.TiltDown:
                    if (_cameraModel.AvPtz.MovePanTilt(PanTiltDirection.Down, 0.5f) == AvgError.None)
                    {
                        retVal = true;
                    }
                    break;
            }
            // This switch matches only diagonal regions, which the first switch ignores, so at
            // most one move is sent per call. Diagonals also require IsSimEnabled.
            if (IsSimEnabled)
            {
                switch (direction)
                {
                    case PtzHoverRegion.PanLeftTiltUp:
                        {
                            if (_cameraModel.AvPtz.MovePanTilt(PanTiltDirection.UpLeft, 0.5f) == AvgError.None)
                            {
                                retVal = true;
                            }
                        }
                        break;
                    case PtzHoverRegion.PanRightTiltUp:
                        {
                            if (_cameraModel.AvPtz.MovePanTilt(PanTiltDirection.UpRight, 0.5f) == AvgError.None)
                            {
                                retVal = true;
                            }
                        }
                        break;
                    case PtzHoverRegion.PanLeftTiltDown:
                        {
                            if (_cameraModel.AvPtz.MovePanTilt(PanTiltDirection.DownLeft, 0.5f) == AvgError.None)
                            {
                                retVal = true;
                            }
                        }
                        break;
                    case PtzHoverRegion.PanRightTiltDown:
                        {
                            if (_cameraModel.AvPtz.MovePanTilt(PanTiltDirection.DownRight, 0.5f) == AvgError.None)
                            {
                                retVal = true;
                            }
                        }
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Stops all PTZ movement
        /// </summary>
        /// <returns></returns>
        public bool StopMoving()
        {
            bool retVal = false;
            if (_cameraModel.AvPtz == null)
            {
                return retVal;
            }
            // Stops pan and tilt only; zoom is stopped separately through Zoom with ZOOM_STOP.
            if (_cameraModel.AvPtz.StopPanTilt() == AvgError.None)
            {
                retVal = true;
            }

            return retVal;
        }


        /// <summary>
        /// Codes accepted by Zoom; any other value sends nothing and returns false.
        /// </summary>
        private const int ZOOM_STOP = 0;
        private const int ZOOM_IN = 1;
        private const int ZOOM_OUT = 2;

        /// <summary>
        /// used to zoom in the camera viewer
        /// </summary>
        /// <param name="inOut"></param>
        /// <returns></returns>
        public bool Zoom(int inOut)
        {
            bool retVal = false;

            if (_cameraModel.AvPtz == null)
            {
                return retVal;

            }

            switch (inOut)
            {
                case ZOOM_IN:
                    if (_cameraModel.AvPtz.MoveZoom(true) == AvgError.None)
                    {
                        retVal = true;
                    }
                    break;
                case ZOOM_OUT:
                    if (_cameraModel.AvPtz.MoveZoom(false) == AvgError.None)
                    {
                        retVal = true;
                    }
                    break;
                case ZOOM_STOP:
                    if (_cameraModel.AvPtz.StopZoom() == AvgError.None)
                    {
                        retVal = true;
                    }
                    break;

            }

            return retVal;
        }

        /// <summary>
        /// Holds no resources of its own, so there is nothing to release, and IsDisposed is left
        /// unchanged.
        /// </summary>
        public void Dispose()
        {
        }
    }

}
