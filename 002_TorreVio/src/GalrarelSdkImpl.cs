using System;
using System.Threading;
using System.Windows.Forms;
using Owl;

namespace TorreVio
{
    class GalrarelSdkImpl : IDisposable
    {
        private readonly ky m_mutex;
        private GalrarelControlCenter m_instance = null;
        private uint m_accInstanceCount = 1;
        private SdkInitMode m_initMode = SdkInitMode.SDK_MODE_INVALID;
        private Thread m_thread = null;

        private void SdkThread_()
        {
            // The property is read only for its side effect; the value is discarded.
            _ = Invoker.InvokeObject;
            // Loops until m_thread is set to null, pumping window messages about every 100 ms.
            while (m_thread != null)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        private void StartSdk()
        {
        }

        private void StopSdk()
        {
        }

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            // m_mutex is released only when disposing is true.
            if (!disposing) return;
            try
            {
            }
            finally
            {
                ((IDisposable)m_mutex).Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
