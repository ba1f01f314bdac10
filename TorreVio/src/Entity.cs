using System;

namespace TorreVio
{
	/// <summary>
	/// Base wrapper for an Entity object.  Applications can register to receive
	/// notifications about an entity through this class.
	/// </summary>
	internal abstract partial class Entity
		: IEntity
		, IDisposable
	{
		#region Properties

		//-------------------------------------------------------------------------
		// Return the EntityType that this wrapper class encapsulates.
		public abstract EntityType Type { get; }

		public virtual IDevice ParentDevice
		{
			get
			{
				return m_pDevice;
			}
		}

		#endregion Properties

		#region Events

		//-------------------------------------------------------------------------
		// The event to register a callback that will be invoked whenever information
		// in this object is updated.
		public virtual event VoidHandler InfoChanged;

		/// <summary>
		/// The handler is copied to a local so a concurrent unsubscribe cannot null it between the
		/// check and the call.
		/// </summary>
		protected virtual void raise_InfoChanged()
		{
			VoidHandler handler = this.InfoChanged;
			if (handler != null)
			{
				handler();
			}
		}

		#endregion Events

		#region Publics

		/// <summary>
		/// Queues the raise on the Invoker's thread and returns at once; subscribers are called
		/// asynchronously.
		/// </summary>
		public void HandleInfoChangedEvent()
		{
			Invoker.BeginInvoke(
				(System.Windows.Forms.MethodInvoker)this.RaiseInfoChangedEventGuiT_);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion Publics

		#region Privates

		protected abstract unsafe void SetupPrivateImpl_(
			Galrarel.fi* pEntity);

		private void RaiseInfoChangedEventGuiT_()
		{
			raise_InfoChanged();
		}

		/// <summary>
		/// Managed cleanup happens only when called from Dispose(); otherwise only unmanaged
		/// resources are released.
		/// </summary>
		protected virtual void Dispose(
			bool booleanArg)
		{
			if (true == booleanArg)
			{
				this.ReleaseManagedResources();
			}
			else
			{
				this.ReleaseUnmanagedResources();
			}
		}
		#endregion Privates

		#region Members

		protected EntityCbProxy m_pCbProxy;
		protected unsafe EntityNativeImpl* m_pNativeImpl;

		protected Device m_pDevice;

		#endregion Members

	}
}
