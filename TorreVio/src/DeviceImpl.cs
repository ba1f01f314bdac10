/*
 * Wraps one native device. Its descriptive fields are read by key from the native object on each
 * access. Its entities get wrappers that are created on first lookup and cached by entity id: an
 * EntityPtz for PTZ entities and an EntityCamera otherwise. The constructor hooks the proxy's
 * info-change and entity-added handlers into the native device. Release runs in order: entities
 * disposed, proxy disposed, then the native handlers unhooked and their handles and memory freed.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TorreVio
{
	/// <summary>
	/// The half of Device that talks to the native device: its details, and its entities wrapped
	/// once each.
	/// </summary>
	internal partial class Device
	{
		#region Construction

		/// <summary>
		/// Registers the proxy's handlers with the native device through handles held in native
		/// memory, which ReleaseUnmanagedResources frees.
		/// </summary>
		public unsafe Device(
			DataStore pDataStore,
			Galrarel.NvrDevice pNativeDevice)
		{
			this.m_pDataStore = pDataStore;
			this.m_pNativeDevice = pNativeDevice;
			this.m_entityMap = new Dictionary<string, Entity>();
			this.m_mapMutex = new Owl.ku();
			this.m_pCbProxy = new DeviceCbProxy(this);
			// The block has to be allocated before the two registrations below, which take the
			// addresses of its fields.
			this.m_pNativeImpl = (DeviceNativeImpl*)Marshal.AllocHGlobal(sizeof(DeviceNativeImpl));
			pNativeDevice.InfoChange = Module1.CreateDeviceInfoChangeHandle(
				&this.m_pNativeImpl->m_infoChange, new DeviceInfoChangeDelegate(this.m_pCbProxy.HandleDeviceInfoChange));
			pNativeDevice.EntityListAdd = Module1.CreateDeviceEntityListAddHandle(
				&this.m_pNativeImpl->m_entityListAdd, new DeviceEntityListAddDelegate(this.m_pCbProxy.HandleDeviceEntityListAdd));
		}

		~Device()
		{
			this.Dispose(false);
		}

		#endregion Construction

		#region Properties

		public Invoker Invoker
		{
			get { return this.m_pDataStore.Invoker; }
		}

		/// <summary>
		/// A device is valid while the session that listed it is logged in.
		/// </summary>
		public virtual bool Valid
		{
			get { return this.m_pNativeDevice.Server.Authenticated; }
		}

		public virtual string DeviceId
		{
			get { return this.m_pNativeDevice["id"]; }
		}

		public virtual string Name
		{
			get { return this.m_pNativeDevice["name"]; }
		}

		public virtual string DisplayName
		{
			get { return this.m_pNativeDevice["displayName"]; }
		}

		public virtual string Description
		{
			get { return this.m_pNativeDevice["description"]; }
		}

		public virtual string Location
		{
			get { return this.m_pNativeDevice["location"]; }
		}

		public virtual string SerialNumber
		{
			get { return this.m_pNativeDevice["serial"]; }
		}

		public virtual string Manufacturer
		{
			get { return this.m_pNativeDevice["manufacturer"]; }
		}

		public virtual string Model
		{
			get { return this.m_pNativeDevice["model"]; }
		}

		public virtual string ReportingNvrUuid
		{
			get { return this.m_pDataStore.NvrUuid; }
		}

		public virtual string ReportingDataStoreUuid
		{
			get { return this.m_pDataStore.DataStoreUuid; }
		}

		public virtual Permissions ReportingNvrPermissions
		{
			get { return this.m_pDataStore.CurrentPermissions; }
		}

		public virtual bool Connected
		{
			// Only the exact string "true" counts; any other value or casing reads as not
			// connected.
			get { return this.m_pNativeDevice["connected"] == "true"; }
		}

		public virtual List<IEntity> Entities
		{
			get { return this.m_pNativeDevice.Entities.ConvertAll<IEntity>(this.GetEntity_); }
		}

		#endregion Properties

		#region Publics

		public virtual IEntity GetEntityById(
			string deviceId)
		{
			// When no entity has the id, Find gives null and GetEntity_ returns null.
			return this.GetEntity_(this.m_pNativeDevice.Entities.Find(e => e["id"] == deviceId));
		}

		public virtual IEntity GetEntityByLogicalId(
			uint logicalId)
		{
			// The id is compared as text, so logical id 7 matches "7" but not "07".
			return this.GetEntity_(this.m_pNativeDevice.Entities.Find(e => e["logicalId"] == logicalId.ToString()));
		}

		public unsafe void HandleEntityListAddEvent(
			std.NativeString* addedEntityId)
		{
			string entityId = StringOps.StdStringToSystemString(addedEntityId);
			// The lookup creates and caches the wrapper now, on the calling thread, before the
			// event is queued on the Invoker.
			this.GetEntityById(entityId);
			this.Invoker.BeginInvoke((UuidHandler)this.RaiseEntityListAddEventGuiT_, entityId);
		}

		#endregion Publics

		#region Privates

		private unsafe Entity GetEntity_(
			Galrarel.NvrEntity pNativeEntity)
		{
			if (pNativeEntity == null)
			{
				return null;
			}
			// Lookup and insert share one lock, so concurrent callers asking for the same new id
			// get a single wrapper.
			lock (this.m_mapMutex)
			{
				Entity entity;
				if (!this.m_entityMap.TryGetValue(pNativeEntity["id"], out entity))
				{
					// Any type other than Ptz, including Camera, becomes an EntityCamera.
					if (pNativeEntity.Type == EntityType.Ptz)
					{
						entity = new EntityPtz(this, pNativeEntity.Native);
					}
					else
					{
						entity = new EntityCamera(this, pNativeEntity.Native);
					}
					this.m_entityMap.Add(pNativeEntity["id"], entity);
				}
				return entity;
			}
		}

		private void ReleaseManagedResources()
		{
			lock (this.m_mapMutex)
			{
				foreach (Entity entity in this.m_entityMap.Values)
				{
					entity.Dispose();
				}
				// The map is cleared after disposing, so a later lookup builds a new wrapper
				// instead of returning a disposed one.
				this.m_entityMap.Clear();
			}
			this.m_pCbProxy.Dispose();
			this.ReleaseUnmanagedResources();
		}

		private unsafe void ReleaseUnmanagedResources()
		{
			if (this.m_pNativeImpl != null)
			{
				// The native callbacks are unhooked before their handles are freed, so the native
				// device no longer refers to a freed handle.
				this.m_pNativeDevice.InfoChange = null;
				this.m_pNativeDevice.EntityListAdd = null;
				Module1.FreeDeviceInfoChangeHandle(&this.m_pNativeImpl->m_infoChange);
				Module1.FreeDeviceEntityListAddHandle(&this.m_pNativeImpl->m_entityListAdd);
				Marshal.FreeHGlobal((System.IntPtr)this.m_pNativeImpl);
				// Nulling the pointer makes any repeated call skip the block.
				this.m_pNativeImpl = null;
			}
		}

		#endregion Privates

		#region Members

		private readonly Galrarel.NvrDevice m_pNativeDevice;

		#endregion Members
	}
}
