/*
 * Forwards device and text-source list callbacks that carry native string ids to a DataStore. The
 * store is reached through a weak reference, so the proxy never keeps it alive. Each handler reads
 * the target once and skips the call if the store is gone.
 */
using System;

namespace TorreVio
{
	internal class DataStoreCbProxy
		: IDisposable
	{
		public DataStoreCbProxy(
			DataStore pParent)
		{
			this.m_parent = new WeakReference(pParent);
		}

		public unsafe void HandleDeviceListAdd(
			std.NativeString* addedDeviceId)
		{
			DataStore dataStore = this.m_parent.Target as DataStore;
			if (dataStore != null)
			{
				dataStore.HandleDeviceListAddEvent(addedDeviceId);
			}
		}

		public unsafe void HandleTextSourceListAdd(
			std.NativeString* addedTextSourceId)
		{
			DataStore dataStore = this.m_parent.Target as DataStore;
			if (dataStore != null)
			{
				dataStore.HandleTextSourceListAddEvent(addedTextSourceId);
			}
		}

		public unsafe void HandleTextSourceListRemove(
			std.NativeString* removedTextSourceId)
		{
			DataStore dataStore = this.m_parent.Target as DataStore;
			if (dataStore != null)
			{
				dataStore.HandleTextSourceListRemoveEvent(removedTextSourceId);
			}
		}

		protected virtual void Dispose(
			bool booleanArg)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Protected so FileArchiveCbProxy and NvrCbProxy can resolve the target as their own
		/// subtype.
		/// </summary>
		protected WeakReference m_parent;
	}
}
