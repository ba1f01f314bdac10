/*
 * Pairs an IP address with a mask as two settable references, and uses the standard dispose
 * pattern, whose base cleanup step is empty.
 */
using System;
using System.Net;

namespace TorreVio
{
    public class NetworkInterfaceAddress : IDisposable
    {
        IPAddress m_address;
        IPAddress m_mask;

        /// <summary>
        /// Stores both arguments as given, with no null checks and no check that the two share an
        /// address family.
        /// </summary>
        public NetworkInterfaceAddress(IPAddress address, IPAddress mask)
        {
            m_address = address;
            m_mask = mask;
        }

        public IPAddress Address
        {
            get
            {
                return m_address;
            }
            set
            {
                m_address = value;
            }
        }

        public IPAddress Mask
        {
            get
            {
                return m_mask;
            }
            set
            {
                m_mask = value;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// This method disposes of the class.
        /// </summary>
        protected virtual void Dispose(bool bDisposing)
        {
        }

        public void Dispose()
        {
            // Passes true so that overrides can release managed resources, then suppresses
            // finalization because cleanup has already run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
