/*
 * Wraps an NVR data store and republishes its notifications as .NET events: info change,
 * readiness, and alarm add and remove. Incoming Handle...Event calls pass a GuiT_ method to
 * Invoker.BeginInvoke. That method calls the matching protected raise_ method, which invokes the
 * event's subscribers if there are any. It also exposes the license abilities object it holds.
 */
using System.Collections.Generic;

namespace TorreVio
{
	/// <summary>
	/// A wrapper around an NVR object.  Applications can register to receive
	/// notifications about an NVR through this interface.
	/// </summary>
	internal partial class Nvr
		: DataStore
		, INvr
	{
		#region Properties

		/// <summary>
		/// Return an interface to the object representing the current license
		/// abilities.
		/// </summary>
		public virtual ILicenseAbilities License
		{
			get { return this.m_pLicenseAbilities; }
		}

		#endregion Properties

		#region Events

		public virtual event VoidHandler InfoChanged;

		public virtual event BoolHandler NvrReady;

		public virtual event UuidHandler AlarmAdd;

		public virtual event UuidHandler AlarmRemove;

		protected virtual void raise_InfoChanged()
		{
			// The local copy keeps the null check and the call on the same delegate, even if a
			// subscriber detaches in between.
			VoidHandler handler = this.InfoChanged;
			if (handler != null)
			{
				handler();
			}
		}

		protected virtual void raise_NvrReady(
			bool bReady)
		{
			BoolHandler handler = this.NvrReady;
			if (handler != null)
			{
				handler(bReady);
			}
		}

		protected virtual void raise_AlarmAdd(
			string alarmId)
		{
			UuidHandler handler = this.AlarmAdd;
			if (handler != null)
			{
				handler(alarmId);
			}
		}

		protected virtual void raise_AlarmRemove(
			string alarmId)
		{
			UuidHandler handler = this.AlarmRemove;
			if (handler != null)
			{
				handler(alarmId);
			}
		}

		#endregion Events

		#region Publics

		public void HandleInfoChangedEvent()
		{
			this.Invoker.BeginInvoke((System.Windows.Forms.MethodInvoker)this.RaiseInfoChangedEventGuiT_);
		}

		public void HandleNvrReadyEvent(
			bool bReady)
		{
			// The flag goes as the single BeginInvoke argument, matching the BoolHandler
			// parameter.
			this.Invoker.BeginInvoke((BoolHandler)this.RaiseNvrReadyEventGuiT_, bReady);
		}

		#endregion Publics

		#region Privates

		private void RaiseInfoChangedEventGuiT_()
		{
			this.raise_InfoChanged();
		}

		private void RaiseNvrReadyEventGuiT_(
			bool bReady)
		{
			raise_NvrReady(bReady);
		}

		private void RaiseAlarmListAddEventGuiT_(
			string addedAlarmId)
		{
			raise_AlarmAdd(addedAlarmId);
		}

		private void RaiseAlarmListRemoveEventGuiT_(
			string removedAlarmId)
		{
			raise_AlarmRemove(removedAlarmId);
		}

		/// <summary>
		/// On explicit disposal, Nvr's own managed resources are released first, and the finally
		/// ensures DataStore's disposal still runs if that release throws; the finalizer path adds
		/// nothing here.
		/// </summary>
		protected override void Dispose(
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
					base.Dispose(booleanArg);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(booleanArg);
				}
			}
		}
		#endregion Privates

		#region Members

		private Dictionary<string, Alarm> m_alarmMap;
		private LicenseAbilities m_pLicenseAbilities;
		#endregion Members
	}
}
