using System;

namespace TorreVio
{
	#region Implementation

	/// <summary>
	/// Base of every server event wrapper. It owns one native event pointer, and each concrete
	/// subclass reports its specific type through Type.
	/// </summary>
	internal abstract class Event : IEvent, IDisposable
	{

		/// <summary>
		/// The native event handle. Category and LinkMode read through it, so both properties must
		/// not be read after Dispose.
		/// </summary>
		protected readonly global::Owl.AutoNativeEventPtr m_pNativeEvent;

		/// <summary>
		/// Reads the category from the native event on every call; nothing is cached. The native
		/// value is cast straight to EventCategory, so the two numberings must stay aligned.
		/// </summary>
		public virtual EventCategory Category
		{
			get
			{
				unsafe
				{
					return (EventCategory)Utils.NativeMethods.aar__object_event__get_category(m_pNativeEvent.GetRef());
				}
			}
		}

		/// <summary>
		/// Reads the link mode from the native event on every call and casts it directly, so
		/// EventLinkMode must match the native numbering.
		/// </summary>
		public virtual EventLinkMode LinkMode
		{
			get
			{
				unsafe
				{
					return (EventLinkMode)Utils.NativeMethods.aar__object_event__get_link_mode(m_pNativeEvent.GetRef());
				}
			}
		}

		/// <summary>
		/// Each concrete event returns a fixed EventType constant. This value does not come from
		/// the native event.
		/// </summary>
		public abstract EventType Type
		{
			get;
		}


		#region IDisposable

		/// <summary>
		/// The native pointer is disposed only on the disposing path. Subclasses forward both true
		/// and false here, so this is the single place that releases the handle.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					m_pNativeEvent.Dispose();
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// Dispose(bool) runs first, so every override in the chain gets to run before finalization
		/// is suppressed.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion // IDisposable

	}

	/// <summary>
	/// Common base for application-category events. It adds no state of its own.
	/// </summary>
	internal abstract class EventCategoryApplication : Event, IEventCategoryApplication
	{
		/// <summary>
		/// The override chain forwards the disposing flag unchanged. The base call sits in finally
		/// so it runs even if cleanup code added to the try block throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Application event raised when the server stops.
	/// </summary>
	internal class EventApplicationServerStop : EventCategoryApplication, IEventApplicationServerStop
	{
		public override EventType Type
		{
			get
			{
				return EventType.ApplicationServerStop;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Application event for license expiry.
	/// </summary>
	internal class EventApplicationLicenseExpiry : EventCategoryApplication, IEventApplicationLicenseExpiry
	{
		public override EventType Type
		{
			get
			{
				return EventType.ApplicationServerStop;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}


	/// <summary>
	/// Common base for database-category events. It adds no state and only forwards disposal.
	/// </summary>
	internal abstract class EventCategoryDatabase : Event, IEventCategoryDatabase
	{
		/// <summary>
		/// The base call sits in finally so the native handle is still released if code added to
		/// the try block throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Database event raised when the environment is recovered.
	/// </summary>
	internal class EventDatabaseEnvironmentRecovered : EventCategoryDatabase, IEventDatabaseEnvironmentRecovered
	{
		public override EventType Type
		{
			get
			{
				return EventType.DbEnvironmentRecovered;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Database event raised when the environment is deleted.
	/// </summary>
	internal class EventDatabaseEnvironmentDeleted : EventCategoryDatabase, IEventDatabaseEnvironmentDeleted
	{
		public override EventType Type
		{
			get
			{
				return EventType.DbEnvironmentDeleted;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Database event raised when the environment is deleted together with its databases.
	/// </summary>
	internal class EventDatabaseEnvironmentDeletedWithDbs : EventCategoryDatabase, IEventDatabaseEnvironmentDeletedWithDbs
	{
		public override EventType Type
		{
			get
			{
				return EventType.DbEnvironmentDeleteWithDbs;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Database event raised on reindex.
	/// </summary>
	internal class EventDatabaseReindex : EventCategoryDatabase, IEventDatabaseReindex
	{
		public override EventType Type
		{
			get
			{
				return EventType.DbReindex;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Database event raised when the database is lost.
	/// </summary>
	internal class EventDatabaseLost : EventCategoryDatabase, IEventDatabaseLost
	{
		public override EventType Type
		{
			get
			{
				return EventType.DbLost;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}


	/// <summary>
	/// Common base for device-category events. It adds no state and forwards disposal to Event.
	/// </summary>
	internal abstract class EventCategoryDevice : Event, IEventCategoryDevice
	{
		/// <summary>
		/// The disposing flag is passed through unchanged, so only the disposing path reaches the
		/// pointer release in Event.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when communication with the device is lost.
	/// </summary>
	internal class EventDeviceCommunicationLost : EventCategoryDevice, IEventDeviceCommunicationLost
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceCommunicationLost;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised on a connection error.
	/// </summary>
	internal class EventDeviceConnectionError : EventCategoryDevice, IEventDeviceConnectionError
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceConnectionError;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when a digital input turns off.
	/// </summary>
	internal class EventDeviceDigitalInputOff : EventCategoryDevice, IEventDeviceDigitalInputOff
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceDigitalInputOff;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when a digital input turns on.
	/// </summary>
	internal class EventDeviceDigitalInputOn : EventCategoryDevice, IEventDeviceDigitalInputOn
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceDigitalInputOn;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event for a firmware upgrade error.
	/// </summary>
	internal class EventDeviceFwUpgradeError : EventCategoryDevice, IEventDeviceFwUpgradeError
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceMotionStart;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when a license plate matches.
	/// </summary>
	internal class EventDeviceLprMatch : EventCategoryDevice, IEventDeviceLprMatch
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceLprMatch;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when a plate is found.
	/// </summary>
	internal class EventDeviceLprPlateFound : EventCategoryDevice, IEventDeviceLprPlateFound
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceLprPlateFound;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when a plate is lost.
	/// </summary>
	internal class EventDeviceLprPlateLost : EventCategoryDevice, IEventDeviceLprPlateLost
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceLprPlateLost;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when motion starts.
	/// </summary>
	internal class EventDeviceMotionStart : EventCategoryDevice, IEventDeviceMotionStart
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceMotionStart;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when motion stops.
	/// </summary>
	internal class EventDeviceMotionStop : EventCategoryDevice, IEventDeviceMotionStop
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceMotionStop;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when the device sends no data.
	/// </summary>
	internal class EventDeviceNoData : EventCategoryDevice, IEventDeviceNoData
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceNoData;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when recording is interrupted.
	/// </summary>
	internal class EventDeviceRecordInterrupted : EventCategoryDevice, IEventDeviceRecordInterrupted
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceRecordInterrupted;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event marking the end of a text transaction.
	/// </summary>
	internal class EventDeviceTextTransactionEnd : EventCategoryDevice, IEventDeviceTextTransactionEnd
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceTextTransactionEnd;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event marking the start of a text transaction.
	/// </summary>
	internal class EventDeviceTextTransactionStart : EventCategoryDevice, IEventDeviceTextTransactionStart
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceTextTransactionStart;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when the video signal is lost.
	/// </summary>
	internal class EventDeviceVideoSignalLost : EventCategoryDevice, IEventDeviceVideoSignalLost
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceVideoSignalLost;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Device event raised when the video signal is restored.
	/// </summary>
	internal class EventDeviceVideoSignalRestored : EventCategoryDevice, IEventDeviceVideoSignalRestored
	{
		public override EventType Type
		{
			get
			{
				return EventType.DeviceVideoSignalRestored;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}


	/// <summary>
	/// Common base for storage-category events. It adds no state and forwards disposal.
	/// </summary>
	internal abstract class EventCategoryStorage : Event, IEventCategoryStorage
	{
		/// <summary>
		/// The base call sits in finally so release is reached even if code added to the try block
		/// throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Storage event raised when a backup ends.
	/// </summary>
	internal class EventStorageBackupEnded : EventCategoryStorage, IEventStorageBackupEnded
	{
		public override EventType Type
		{
			get
			{
				return EventType.StorageBackupEnded;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Storage event raised when creating a bookmark fails.
	/// </summary>
	internal class EventStorageCreateBookmarkFailed : EventCategoryStorage, IEventStorageCreateBookmarkFailed
	{
		public override EventType Type
		{
			get
			{
				return EventType.StorageCreateBookmarkFailed;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Storage event raised when disk space runs low.
	/// </summary>
	internal class EventStorageLowDiskSpace : EventCategoryStorage, IEventStorageLowDiskSpace
	{
		public override EventType Type
		{
			get
			{
				return EventType.StorageLowDiskSpace;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Storage event raised when a volume fails.
	/// </summary>
	internal class EventStorageVolumeFailed : EventCategoryStorage, IEventStorageVolumeFailed
	{
		public override EventType Type
		{
			get
			{
				return EventType.StorageVolumeFailed;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Storage event raised when a volume is restored.
	/// </summary>
	internal class EventStorageVolumeRestored : EventCategoryStorage, IEventStorageVolumeRestored
	{
		public override EventType Type
		{
			get
			{
				return EventType.StorageVolumeRestored;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Storage event raised when the write queue is full.
	/// </summary>
	internal class EventStorageWriteQueueFull : EventCategoryStorage, IEventStorageWriteQueueFull
	{
		public override EventType Type
		{
			get
			{
				return EventType.StorageWriteQueueFull;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Storage event raised when writes are blocked.
	/// </summary>
	internal class EventStorageWritesBlocked : EventCategoryStorage, IEventStorageWritesBlocked
	{
		public override EventType Type
		{
			get
			{
				return EventType.StorageWritesBlocked;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Storage event raised when writes fail.
	/// </summary>
	internal class EventStorageWritesFailed : EventCategoryStorage, IEventStorageWritesFailed
	{
		public override EventType Type
		{
			get
			{
				return EventType.StorageWritesFailed;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}


	/// <summary>
	/// Common base for system-category events. It adds no state and forwards disposal.
	/// </summary>
	internal abstract class EventCategorySystem : Event, IEventCategorySystem
	{
		/// <summary>
		/// The disposing flag is forwarded unchanged. The base call sits in finally so the native
		/// handle is still released if code added to the try block throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// System event for an email error.
	/// </summary>
	internal class EventSystemEmailError : EventCategorySystem, IEventSystemEmailError
	{
		public override EventType Type
		{
			get
			{
				return EventType.SystemEmailError;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// System event for a hardware error.
	/// </summary>
	internal class EventSystemHardwareError : EventCategorySystem, IEventSystemHardwareError
	{
		public override EventType Type
		{
			get
			{
				return EventType.SystemHardwareError;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// System event for a network error.
	/// </summary>
	internal class EventSystemNetworkError : EventCategorySystem, IEventSystemNetworkError
	{
		public override EventType Type
		{
			get
			{
				return EventType.SystemNetworkError;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// System event raised when a network interface is removed.
	/// </summary>
	internal class EventSystemNetworkInterfaceRemoved : EventCategorySystem, IEventSystemNetworkInterfaceRemoved
	{
		public override EventType Type
		{
			get
			{
				return EventType.SystemNetInterfaceRemoved;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// System event raised when a plugin fails to load.
	/// </summary>
	internal class EventSystemPluginLoadError : EventCategorySystem, IEventSystemPluginLoadError
	{
		public override EventType Type
		{
			get
			{
				return EventType.SystemPluginLoadError;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}


	/// <summary>
	/// Common base for alarm-category events. It adds no state and forwards disposal.
	/// </summary>
	internal abstract class EventCategoryAlarm : Event, IEventCategoryAlarm
	{
		/// <summary>
		/// The base call sits in finally so release is reached even if code added to the try block
		/// throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Alarm event raised when an alarm is acknowledged.
	/// </summary>
	internal class EventAlarmAcknowledged : EventCategoryAlarm, IEventAlarmAcknowledged
	{
		public override EventType Type
		{
			get
			{
				return EventType.AlarmAcknowledged;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Alarm event raised when an alarm is assigned.
	/// </summary>
	internal class EventAlarmAssigned : EventCategoryAlarm, IEventAlarmAssigned
	{
		public override EventType Type
		{
			get
			{
				return EventType.AlarmAssigned;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Alarm event raised when an alarm is purged.
	/// </summary>
	internal class EventAlarmPurged : EventCategoryAlarm, IEventAlarmPurged
	{
		public override EventType Type
		{
			get
			{
				return EventType.AlarmPurged;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Alarm event raised when alarm recording ends.
	/// </summary>
	internal class EventAlarmRecordEnd : EventCategoryAlarm, IEventAlarmRecordEnd
	{
		public override EventType Type
		{
			get
			{
				return EventType.AlarmRecordEnd;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Alarm event raised when alarm recording starts.
	/// </summary>
	internal class EventAlarmRecordStart : EventCategoryAlarm, IEventAlarmRecordStart
	{
		public override EventType Type
		{
			get
			{
				return EventType.AlarmRecordStart;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Alarm event raised when an alarm is triggered.
	/// </summary>
	internal class EventAlarmTriggered : EventCategoryAlarm, IEventAlarmTriggered
	{
		public override EventType Type
		{
			get
			{
				return EventType.AlarmTriggered;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Alarm event raised when an alarm is unassigned.
	/// </summary>
	internal class EventAlarmUnassigned : EventCategoryAlarm, IEventAlarmUnassigned
	{
		public override EventType Type
		{
			get
			{
				return EventType.AlarmUnassigned;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	#endregion // Implementation

}
