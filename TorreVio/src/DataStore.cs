/*
 * Holds one native server and hands out Device wrappers for its devices. Each wrapper is created
 * the first time its device id is seen and kept in a map keyed by that id, so every later lookup
 * returns the same object. Entity lookups walk all devices and take the first match. Native list
 * notices are handed to the Invoker, which raises the managed events later. Dispose disposes every
 * cached device, clears the map and drops the callback proxy, which also makes Valid false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorreVio
{
	/// <summary>
	/// Base of Nvr and FileArchive: the devices of the store, wrapped once each as they are asked
	/// for or reported by the native side.
	/// </summary>
	internal abstract class DataStore
		: IDataStore
		, IDisposable
	{
		#region Construction

		protected DataStore(
			Invoker invoker,
			Galrarel.NvrServer pNativeStore)
		{
			this.m_invoker = invoker;
			this.m_pNativeStore = pNativeStore;
		}

		#endregion Construction

		#region Properties

		public Invoker Invoker
		{
			get { return this.m_invoker; }
		}

		public virtual string DataStoreUuid
		{
			get { return this.m_pNativeStore["uuid"]; }
		}

		public virtual string NvrUuid
		{
			get { return this.m_pNativeStore["uuid"]; }
		}

		public virtual bool Valid
		{
			get { return this.m_pCbProxy != null; }
		}

		public virtual Permissions CurrentPermissions
		{
			get { return this.m_pNativeStore.Permissions; }
		}

		public virtual bool HasDevices
		{
			get { return this.m_pNativeStore.Devices.Count > 0; }
		}

		public virtual List<IDevice> Devices
		{
			// Each read builds a new list but reuses the cached wrappers, creating any that are
			// missing.
			get { return this.m_pNativeStore.Devices.ConvertAll<IDevice>(this.GetDevice_); }
		}

		/// <summary>
		/// The stand-in server holds no text sources.
		/// </summary>
		public virtual List<ITextSource> TextSources
		{
			get { return new List<ITextSource>(); }
		}

		#endregion Properties

		#region Events

		public virtual event UuidHandler DeviceListAdd;

		public virtual event UuidHandler TextSourceAdd;

		public virtual event UuidHandler TextSourceRemove;

		protected virtual void raise_DeviceListAdd(
			string deviceId)
		{
			// The delegate is copied to a local first, so a handler removed after the null check
			// cannot make the call fail.
			UuidHandler handler = this.DeviceListAdd;
			if (handler != null)
			{
				handler(deviceId);
			}
		}

		protected virtual void raise_TextSourceAdd(
			string textSourceId)
		{
			UuidHandler handler = this.TextSourceAdd;
			if (handler != null)
			{
				handler(textSourceId);
			}
		}

		protected virtual void raise_TextSourceRemove(
			string textSourceId)
		{
			UuidHandler handler = this.TextSourceRemove;
			if (handler != null)
			{
				handler(textSourceId);
			}
		}

		#endregion Events

		#region Publics

		public virtual IDevice GetDeviceById(
			string deviceId)
		{
			Galrarel.NvrDevice pNativeDevice = this.m_pNativeStore.Devices.Find(d => d["id"] == deviceId);
			// An unknown id gives null without adding anything to the map.
			return pNativeDevice == null ? null : this.GetDevice_(pNativeDevice);
		}

		public virtual IEntity GetEntityById(
			string deviceId)
		{
			// Reading Devices wraps every native device first, so this call may create wrappers.
			// The search stops at the first device that returns an entity, and the result is null
			// when none does.
			return this.Devices.Select(d => d.GetEntityById(deviceId)).FirstOrDefault(e => e != null);
		}

		public virtual IEntity GetEntityByLogicalId(
			uint logicalId)
		{
			// Same first-match search as GetEntityById, keyed on the logical id.
			return this.Devices.Select(d => d.GetEntityByLogicalId(logicalId)).FirstOrDefault(e => e != null);
		}

		public virtual ITextSource GetTextSourceById(
			string textSourceId)
		{
			return null;
		}

		/// <summary>
		/// The native half offers no event or transaction queries, so every query is null.
		/// </summary>
		public virtual IQuery QueryEventsGreaterThanId(
			ulong eventId,
			EventLinkMode eventLinkMode,
			bool bIncludeLinkedEvents)
		{
			return null;
		}

		public virtual IQuery QueryEventsTimeStamp(
			DateTime timeStampBegin,
			DateTime timeStampEnd,
			EventLinkMode eventLinkMode,
			bool bIncludeLinkedEvents)
		{
			return null;
		}

		public virtual IQuery QueryEventsType(
			DateTime timeStampBegin,
			DateTime timeStampEnd,
			EventLinkMode eventLinkMode,
			bool bIncludeLinkedEvents,
			List<EventType> eventTypes)
		{
			return null;
		}

		public virtual IQuery QueryEventsCategory(
			DateTime timeStampBegin,
			DateTime timeStampEnd,
			EventLinkMode eventLinkMode,
			bool bIncludeLinkedEvents,
			List<EventCategory> categories,
			List<EventType> filteredEvents)
		{
			return null;
		}

		public virtual IQuery QueryEventsDeviceId(
			DateTime timeStampBegin,
			DateTime timeStampEnd,
			EventLinkMode eventLinkMode,
			bool bIncludeLinkedEvents,
			List<string> deviceIds)
		{
			return null;
		}

		public virtual IQuery QueryEventsActive()
		{
			return null;
		}

		public virtual IQuery QueryRecordingEvents(
			DateTime timeStampBegin,
			DateTime timeStampEnd,
			List<string> deviceIds)
		{
			return null;
		}

		public virtual IQuery QueryTransactions(
			DateTime timeStampBegin,
			DateTime timeStampEnd,
			List<string> textSourceIds)
		{
			return null;
		}

		/// <summary>
		/// The wrapper is made at once, on the native thread, so that it takes the device's own
		/// notices; the event is raised later on the Invoker's thread.
		/// </summary>
		public unsafe void HandleDeviceListAddEvent(
			std.NativeString* addedDeviceId)
		{
			string deviceId = StringOps.StdStringToSystemString(addedDeviceId);
			this.GetDeviceById(deviceId);
			this.Invoker.BeginInvoke((UuidHandler)this.raise_DeviceListAdd, deviceId);
		}

		public unsafe void HandleTextSourceListAddEvent(
			std.NativeString* addedTextSourceId)
		{
			// Text-source notices go straight to the Invoker; no wrapper is made, since
			// TextSources holds none.
			this.Invoker.BeginInvoke((UuidHandler)this.raise_TextSourceAdd, StringOps.StdStringToSystemString(addedTextSourceId));
		}

		public unsafe void HandleTextSourceListRemoveEvent(
			std.NativeString* removedTextSourceId)
		{
			this.Invoker.BeginInvoke((UuidHandler)this.raise_TextSourceRemove, StringOps.StdStringToSystemString(removedTextSourceId));
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Tells the runtime not to finalize this object, since its resources were released
			// just above.
			GC.SuppressFinalize(this);
		}

		#endregion Publics

		#region Privates

		private Device GetDevice_(
			Galrarel.NvrDevice pNativeDevice)
		{
			lock (this.m_deviceMap)
			{
				Device device;
				// The lock covers lookup and insert together, so two threads asking for the same
				// new id still get one shared wrapper.
				if (!this.m_deviceMap.TryGetValue(pNativeDevice["id"], out device))
				{
					device = new Device(this, pNativeDevice);
					this.m_deviceMap.Add(pNativeDevice["id"], device);
				}
				return device;
			}
		}

		protected virtual void Dispose(
			bool booleanArg)
		{
			// Only the disposing call releases anything, and only once. The proxy doubles as the
			// flag, so a second Dispose, or Dispose(false), does nothing.
			if (true == booleanArg && this.m_pCbProxy != null)
			{
				lock (this.m_deviceMap)
				{
					foreach (Device device in this.m_deviceMap.Values)
					{
						device.Dispose();
					}
					// This runs under the same lock that GetDevice_ takes, so no wrapper can be
					// created or returned while the map is being emptied.
					this.m_deviceMap.Clear();
				}
				this.m_pCbProxy.Dispose();
				this.m_pCbProxy = null;
			}
		}

		#endregion Privates

		#region Members

		protected DataStoreCbProxy m_pCbProxy;
		protected readonly Galrarel.NvrServer m_pNativeStore;
		private readonly Invoker m_invoker;
		private readonly Dictionary<string, Device> m_deviceMap = new Dictionary<string, Device>();

		#endregion Members
	}
}
