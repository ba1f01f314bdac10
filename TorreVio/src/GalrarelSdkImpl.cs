/*
 * Runs a background thread that pumps Windows Forms messages and hands out a single shared control
 * center created on top of it. CreateInstance and Shutdown lock the same m_mutex object, so
 * starting and stopping cannot interleave. The thread's loop stays alive while m_thread is
 * non-null, and StopSdk ends it by clearing that field and joining.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Owl;

namespace TorreVio
{
    public class GalrarelSdkImpl : IDisposable
    {
        private readonly ky m_mutex;
        private GalrarelControlCenter m_instance = null;
        private uint m_accInstanceCount = 1;
        private SdkInitMode m_initMode = SdkInitMode.Uninitialized;
        private Thread m_thread = null;

        public GalrarelSdkImpl()
        {
            this.m_mutex = new ky();
        }

        /// <summary>
        /// Starts the SDK thread and gives the control center; while it runs, a second call gives
        /// the same control center.
        /// </summary>
        public IGalrarelControlCenter CreateInstance(SdkInitParams initParams)
        {
            lock (this.m_mutex)
            {
                if (this.m_instance == null)
                {
                    // The mode stays set until Shutdown resets it.
                    this.m_initMode = initParams.ServiceMode ? SdkInitMode.Service : SdkInitMode.Gui;
                    // Blocks until Invoker reports it is created, so the control center is built
                    // only once the thread is up.
                    this.StartSdk();
                    this.m_instance = new GalrarelControlCenter(initParams);
                }
                // Later calls get the existing instance, and their initParams are ignored.
                return this.m_instance;
            }
        }

        /// <summary>
        /// Stops the SDK thread; dispose the control center first.
        /// </summary>
        public void Shutdown()
        {
            lock (this.m_mutex)
            {
                this.StopSdk();
                this.m_instance = null;
                this.m_initMode = SdkInitMode.Uninitialized;
            }
        }

        private void SdkThread_()
        {
            _ = Invoker.InvokeObject;
            // m_thread is re-read on each pass, so the loop exits within about one 100 ms sleep
            // after StopSdk clears it.
            while (m_thread != null)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        private void StartSdk()
        {
            this.m_thread = new Thread(this.SdkThread_);
            // As a background thread it does not keep the process alive on exit.
            this.m_thread.IsBackground = true;
            this.m_thread.Start();
            while (!Invoker.IsCreated)
            {
                Thread.Sleep(10);
            }
        }

        private void StopSdk()
        {
            // The local copy lets Join run after the field is cleared.
            Thread thread = this.m_thread;
            if (thread != null)
            {
                // Release is invoked before m_thread is cleared, while the loop is still pumping.
                Invoker.InvokeObject.Invoke((MethodInvoker)Invoker.Release);
                this.m_thread = null;
                thread.Join();
            }
        }

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            // When called with false, nothing is released.
            if (!disposing) return;
            try
            {
            }
            finally
            {
                m_mutex.Dispose();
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
