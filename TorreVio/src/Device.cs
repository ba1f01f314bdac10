using System;
using System.Collections.Generic;

namespace TorreVio
{
	/// <summary>
	/// A wrapper around a Device object.  Applications can register to receive
	/// notifications about a Device object through this interface.
	/// </summary>
	internal partial class Device
		: IDevice
		, IDisposable
	{
		#region Events

		//-------------------------------------------------------------------------
		// The event to register a callback that will be invoked whenever information
		// in this object is updated.
		public virtual event VoidHandler InfoChanged;

		public virtual event UuidHandler EntityListAdd;

		protected virtual void raise_InfoChanged()
		{
			VoidHandler handler = this.InfoChanged;
			if (handler != null)
			{
				handler();
			}
		}

		protected virtual void raise_EntityListAdd(
			string entityId)
		{
			UuidHandler handler = this.EntityListAdd;
			if (handler != null)
			{
				handler(entityId);
			}
		}

		#endregion Events

		#region Publics

		public DataStore GetParent()
		{
			return this.m_pDataStore;
		}

		/// <summary>
		/// Handlers run later on the Invoker's thread, not on the native thread that reported the
		/// change.
		/// </summary>
		public void HandleInfoChangedEvent()
		{
			Invoker.BeginInvoke((System.Windows.Forms.MethodInvoker)this.RaiseInfoChangedEventGuiT_);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion Publics

		#region Privates

		private void RaiseInfoChangedEventGuiT_()
		{
			raise_InfoChanged();
		}

		private void RaiseEntityListAddEventGuiT_(
			string addedEntityId)
		{
			raise_EntityListAdd(addedEntityId);
		}

		/// <summary>
		/// True means a call from Dispose(), which releases managed resources and then always
		/// disposes the map mutex. False releases only unmanaged resources.
		/// </summary>
		protected virtual void Dispose(
			bool booleanArg)
		{
			if (true == booleanArg)
			{
				try
				{
					this.ReleaseManagedResources();
				}
				finally
				{
					this.m_mapMutex.Dispose();
				}
			}
			else
			{
				this.ReleaseUnmanagedResources();
			}
		}
		#endregion Privates

		#region Members

		private DeviceCbProxy m_pCbProxy;
		private unsafe DeviceNativeImpl* m_pNativeImpl;

		private DataStore m_pDataStore;

		// Maps entity ids to their wrappers.
		private Dictionary<string, Entity> m_entityMap;

		/// <summary>
		/// Disposed in the finally of Dispose(true), so it must not be used after disposal.
		/// </summary>
		private readonly Owl.ku m_mapMutex;

		#endregion Members

	}
}
