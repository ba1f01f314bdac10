/*
 * Wraps a camera entity and turns native manual-record callbacks into .NET events. A
 * Handle...Event method converts the native strings and error code into managed values and packs
 * them into an array. It then passes the matching GuiT_ method to Invoker.BeginInvoke, and that
 * method calls the protected raise_ method, which fires the event only if someone subscribed.
 */
using System;

namespace TorreVio
{
	/// <summary>
	/// A camera Entity wrapper.  Applications can register to receive
	/// notifications about camera entities through this class.
	/// </summary>
	internal partial class EntityCamera
		: Entity
		, IEntityCamera
	{
		#region Properties

		//-------------------------------------------------------------------------
		// Return the EntityType that this wrapper class encapsulates.
		public override EntityType Type
		{
			get { return EntityType.Camera; }
		}

		#endregion Properties

		#region Events

		public virtual event ManualRecordStateChangeHandler ManualRecordStateChange;

		public virtual event ManualRecordErrorHandler ManualRecordError;

		protected virtual void raise_ManualRecordStateChange(
			string nvrUuid,
			string deviceId,
			bool bIsManuallyRecording)
		{
			// Copy the delegate to a local so an unsubscribe between the null check and the call
			// cannot leave a null to invoke.
			ManualRecordStateChangeHandler handler = this.ManualRecordStateChange;
			if (handler != null)
			{
				handler(nvrUuid, deviceId, bIsManuallyRecording);
			}
		}

		protected virtual void raise_ManualRecordError(
			string nvrUuid,
			string deviceId,
			bool bIsManuallyRecording,
			AvgError error)
		{
			ManualRecordErrorHandler handler = this.ManualRecordError;
			if (handler != null)
			{
				handler(nvrUuid, deviceId, bIsManuallyRecording, error);
			}
		}

		#endregion Events

		#region Publics

		public unsafe void HandleManualRecordStateChangeEvent(
			std.NativeString* nvrUuid,
			std.NativeString* deviceId,
			bool bIsManuallyRecording)
		{
			// Strings are converted here, before queuing, so the delayed call receives managed
			// values rather than native pointers; the array order must match the handler's
			// parameters: uuid, device id, flag.
			object[] args = new object[3];
			args[0] = StringOps.StdStringToSystemString(nvrUuid);
			args[1] = StringOps.StdStringToSystemString(deviceId);
			args[2] = bIsManuallyRecording;
			this
				.Invoker
				.BeginInvoke(
					(ManualRecordStateChangeHandler)RaiseManualRecordStateChangeEventGuiT_,
					args);
		}

		public unsafe void HandleManualRecordErrorEvent(
			std.NativeString* nvrUuid,
			std.NativeString* deviceId,
			bool bIsManuallyRecording,
			Galrarel.AvgError_t error)
		{
			object[] args = new object[4];
			args[0] = StringOps.StdStringToSystemString(nvrUuid);
			args[1] = StringOps.StdStringToSystemString(deviceId);
			args[2] = bIsManuallyRecording;
			// The native error code is cast to the managed AvgError enum that the error handler
			// expects.
			args[3] = (AvgError)error;
			this.Invoker.BeginInvoke(
				(ManualRecordErrorHandler)RaiseManualRecordErrorEventGuiT_, args);
		}
		#endregion Publics

		#region Privates

		private void RaiseManualRecordStateChangeEventGuiT_(
			string nvrUuid,
			string deviceId,
			bool bIsManuallyRecording)
		{
			raise_ManualRecordStateChange(
				nvrUuid, deviceId, bIsManuallyRecording);
		}

		private void RaiseManualRecordErrorEventGuiT_(
			string nvrUuid,
			string deviceId,
			bool bIsManuallyRecording,
			AvgError error)
		{
			raise_ManualRecordError(nvrUuid, deviceId, bIsManuallyRecording, error);
		}

		/// <summary>
		/// Both branches only hand off to Entity.Dispose, which releases managed or unmanaged
		/// resources according to the flag.
		/// </summary>
		protected override void Dispose(
			bool booleanArg)
		{
			if (true == booleanArg)
			{
				try
				{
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
	}
}
