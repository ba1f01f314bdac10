/*
 * Base wrapper for a native entity. The constructor lets the subclass set up its native block and
 * proxy, then registers the info-change handler in that block. Fields are read by key from the
 * native entity on each access, and Valid follows the device's Valid. Release disposes the proxy,
 * then unhooks the handler and frees its handle and the block; EntityCamera's override frees its
 * own handles and then calls this one.
 */
using System.Runtime.InteropServices;

namespace TorreVio
{
	/// <summary>
	/// The half of Entity that talks to the native entity: its details and the info-change handle.
	/// </summary>
	internal abstract partial class Entity
	{
		#region Construction

		/// <summary>
		/// SetupPrivateImpl_ allocates the subclass's native half and proxy; the info-change handle
		/// is then registered in it.
		/// </summary>
		protected unsafe Entity(
			Device pDevice,
			Galrarel.fi* pEntity)
		{
			this.m_pDevice = pDevice;
			this.m_pNativeEntity = pEntity->Entity;
			// This virtual call runs the subclass override before the subclass constructor body
			// has run. The override must set m_pNativeImpl and m_pCbProxy, which the next
			// statement dereferences.
			this.SetupPrivateImpl_(pEntity);
			this.m_pNativeEntity.InfoChange = Module1.CreateEntityInfoChangeHandle(
				&this.m_pNativeImpl->m_infoChange, new EntityInfoChangeDelegate(this.m_pCbProxy.HandleEntityInfoChange));
		}

		~Entity()
		{
			this.Dispose(false);
		}

		#endregion Construction

		#region Properties

		public Invoker Invoker
		{
			get { return this.m_pDevice.Invoker; }
		}

		public virtual bool Valid
		{
			get { return this.m_pDevice.Valid; }
		}

		public virtual bool Enabled
		{
			// Only the exact string "true" counts as enabled.
			get { return this.m_pNativeEntity["enabled"] == "true"; }
		}

		public virtual string DeviceId
		{
			get { return this.m_pNativeEntity["id"]; }
		}

		public virtual uint LogicalId
		{
			// uint.Parse throws if the stored value is missing, negative or not a number.
			get { return uint.Parse(this.m_pNativeEntity["logicalId"]); }
		}

		public virtual string Name
		{
			get { return this.m_pNativeEntity["name"]; }
		}

		public virtual string DisplayName
		{
			get { return this.m_pNativeEntity["displayName"]; }
		}

		public virtual string Description
		{
			get { return this.m_pNativeEntity["description"]; }
		}

		public virtual string Location
		{
			get { return this.m_pNativeEntity["location"]; }
		}

		public virtual string ReportingNvrUuid
		{
			get { return this.m_pDevice.ReportingNvrUuid; }
		}

		public virtual string ReportingDataStoreUuid
		{
			get { return this.m_pDevice.ReportingDataStoreUuid; }
		}

		public virtual Permissions ReportingNvrPermissions
		{
			get { return this.m_pDevice.ReportingNvrPermissions; }
		}

		internal Galrarel.NvrEntity NativeEntity
		{
			get { return this.m_pNativeEntity; }
		}

		#endregion Properties

		#region Privates

		private void ReleaseManagedResources()
		{
			this.m_pCbProxy.Dispose();
			this.ReleaseUnmanagedResources();
		}

		protected virtual unsafe void ReleaseUnmanagedResources()
		{
			if (this.m_pNativeImpl != null)
			{
				// The handler is unhooked first, so the native entity no longer refers to the
				// handle being freed. Nulling the pointer makes a second call skip the block.
				this.m_pNativeEntity.InfoChange = null;
				Module1.FreeEntityInfoChangeHandle(&this.m_pNativeImpl->m_infoChange);
				Marshal.FreeHGlobal((System.IntPtr)this.m_pNativeImpl);
				this.m_pNativeImpl = null;
			}
		}

		#endregion Privates

		#region Members

		protected Galrarel.NvrEntity m_pNativeEntity;

		#endregion Members
	}
}
