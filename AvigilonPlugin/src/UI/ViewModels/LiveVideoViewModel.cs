using System;
using System.Threading;
using TorreVio;
using AvigilonPlugin.Enums;
using AvigilonPlugin.Models;

namespace AvigilonPlugin.UI.ViewModels
{
    /// <summary>
    /// Plays a camera's live stream into the live view's video panel and moves its PTZ.
    /// </summary>
    public class LiveVideoViewModel : IDisposable
    {
        private readonly CameraModel _camera;
        private readonly object _lock = new object();
        private IStreamGroup _streamGroup;
        private AvigilonApiWrapper _wrapper;
        private CameraPtz _ptz;
        private bool _disposed;

        public LiveVideoViewModel(CameraModel camera)
        {
            _camera = camera;
        }

        public bool IsInTrialMode
        {
            get { return _camera.IsInTrialMode; }
        }

        /// <summary>
        /// Starts the live stream into the panel with this handle, off the caller's thread since
        /// logging in and opening the stream wait on the server.
        /// </summary>
        public void Play(IntPtr videoPanelHandle)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                AvigilonApiWrapper wrapper = new AvigilonApiWrapper();
                IStreamGroup streamGroup = wrapper.PlayLiveVideo(null, videoPanelHandle, _camera);
                CameraPtz ptz = new CameraPtz(_camera);
                lock (_lock)
                {
                    _streamGroup = streamGroup;
                    _wrapper = wrapper;
                    _ptz = ptz;
                    if (_disposed)
                        Dispose();
                }
            });
        }

        /// <summary>
        /// Moves the PTZ the way the hovered region points.
        /// </summary>
        public bool StartMoving(PtzHoverRegion region)
        {
            CameraPtz ptz = _ptz;
            return ptz != null && ptz.StartMoving(region);
        }

        public bool StopMoving()
        {
            CameraPtz ptz = _ptz;
            return ptz != null && ptz.StopMoving();
        }

        /// <summary>
        /// Zooms in (1), out (2), or stops zooming (0).
        /// </summary>
        public bool Zoom(int inOut)
        {
            CameraPtz ptz = _ptz;
            return ptz != null && ptz.Zoom(inOut);
        }

        /// <summary>
        /// Releases the stream group and its window, also when the stream opens after this call.
        /// </summary>
        public void Dispose()
        {
            lock (_lock)
            {
                _disposed = true;
                if (_streamGroup != null)
                    _streamGroup.Dispose();
                if (_wrapper != null && _wrapper.m_streamWindow != null)
                    _wrapper.m_streamWindow.Dispose();
                if (_ptz != null)
                    _ptz.Dispose();
                _streamGroup = null;
                _wrapper = null;
                _ptz = null;
            }
        }
    }
}
