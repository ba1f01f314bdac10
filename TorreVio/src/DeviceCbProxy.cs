/*
 * Relays info-change and entity-list callbacks to a Device held only weakly, so the proxy does not
 * extend the device's lifetime; once the device is collected, every call becomes a no-op.
 */
using System;

namespace TorreVio
{
	internal class DeviceCbProxy
		: IDisposable
	{
		public DeviceCbProxy(
			Device pParent)
		{
			this.m_parent = new System.WeakReference(pParent);
		}

		public void HandleDeviceInfoChange()
		{
			Device device = m_parent.Target as Device;
			if (device != null)
			{
				device.HandleInfoChangedEvent();
			}
		}

		public unsafe void HandleDeviceEntityListAdd(
			std.NativeString* addedEntityId)
		{
			Device device = m_parent.Target as Device;
			if (device != null)
			{
				device.HandleEntityListAddEvent(addedEntityId);
			}
		}

		protected virtual void Dispose(
			bool booleanArg)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private System.WeakReference m_parent;
	}
}
