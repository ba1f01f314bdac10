using System;
using System.Threading;
using TorreVio;
using AvigilonPlugin.Models;

namespace AvigilonPlugin.UI.ViewModels
{
    /// <summary>
    /// Replays a camera's recording between its ReplayBeginTime and ReplayEndTime into the replay
    /// view's video panel.
    /// </summary>
    public class ReplayVideoViewModel : IDisposable
    {
        private readonly CameraModel _camera;
        private readonly object _lock = new object();
        private IStreamGroup _streamGroup;
        private AvigilonApiWrapper _wrapper;
        private bool _disposed;

        public ReplayVideoViewModel(CameraModel camera)
        {
            _camera = camera;
        }

        public bool IsInTrialMode
        {
            get { return _camera.IsInTrialMode; }
        }

        /// <summary>
        /// Starts the replay into the panel with this handle, off the caller's thread since logging
        /// in and opening the stream wait on the server.
        /// </summary>
        public void Play(IntPtr videoPanelHandle)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                AvigilonApiWrapper wrapper = new AvigilonApiWrapper();
                IStreamGroup streamGroup = wrapper.ReplayVideo(null, videoPanelHandle, _camera, _camera.ReplayBeginTime, _camera.ReplayEndTime);
                lock (_lock)
                {
                    _streamGroup = streamGroup;
                    _wrapper = wrapper;
                    if (_disposed)
                        Dispose();
                }
            });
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
                _streamGroup = null;
                _wrapper = null;
            }
        }
    }
}
