/*
 * Wraps native event records in managed objects arranged in three levels. Event holds the native
 * pointer and the fields common to every event, an abstract class per category adds the fields
 * that category shares, and a concrete class per event kind adds its own fields and reports a
 * fixed EventType. Every property except Type, Category and LinkMode calls Field_, which asks
 * native code for the value by a string name on each access, so nothing is cached and a repeated
 * read crosses into native code again. Disposal walks the chain of Dispose(bool) overrides up to
 * Event, which disposes the shared pointer wrapper, so callers must read the fields they need
 * before calling Dispose.
 */
using System;

namespace TorreVio
{
	#region Implementation

	/// <summary>
	/// Root of every event wrapper in this file: it owns the AutoNativeEventPtr that all derived
	/// getters read through, and its Dispose(bool) is the end of each disposal chain.
	/// </summary>
	internal abstract class Event : IEvent, IDisposable
	{
		/// <summary>
		/// Both pointers go straight into a new AutoNativeEventPtr and this class keeps no other
		/// reference to them, so every later native call gets the event pointer through
		/// m_pNativeEvent.GetRef().
		/// </summary>
		protected unsafe Event(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
		{
			this.m_pNativeEvent = new Owl.AutoNativeEventPtr(pEvent, pDeleter);
		}

		/// <summary>
		/// Reads a field of the native event by the name of the member that returns it.
		/// </summary>
		protected unsafe T Field_<T>(string name)
		{
			// The string literal in each calling getter is what selects the native field. Renaming
			// a property without its literal leaves the lookup as it was, while editing the
			// literal changes which field is read.
			return Utils.NativeMethods.aar__object_event__get_field<T>(this.m_pNativeEvent.GetRef(), name);
		}

		/// <summary>
		/// Like the other Field_-based getters, this repeats the native lookup on every access
		/// instead of storing the value.
		/// </summary>
		public virtual string NvrUuid
		{
			get { return this.Field_<string>("NvrUuid"); }
		}

		public virtual ulong Id
		{
			get { return this.Field_<ulong>("Id"); }
		}

		/// <summary>
		/// Returned as a raw ulong, as is LinkedEventId below; nothing here resolves either id to
		/// another event object.
		/// </summary>
		public virtual ulong TriggeringEventId
		{
			get { return this.Field_<ulong>("TriggeringEventId"); }
		}

		public virtual ulong LinkedEventId
		{
			get { return this.Field_<ulong>("LinkedEventId"); }
		}

		/// <summary>
		/// The DateTime is whatever Field_ produces for T = DateTime; this getter applies no
		/// time-zone or range adjustment.
		/// </summary>
		public virtual DateTime TimeStamp
		{
			get { return this.Field_<DateTime>("TimeStamp"); }
		}

		public virtual string Name
		{
			get { return this.Field_<string>("Name"); }
		}

		public virtual string Message
		{
			get { return this.Field_<string>("Message"); }
		}


		/// <summary>
		/// Every native access in this file goes through this field. Because it is readonly, it
		/// stays the same wrapper for the object's whole life, including after Dispose.
		/// </summary>
		protected readonly global::Owl.AutoNativeEventPtr m_pNativeEvent;

		/// <summary>
		/// Unlike the named-field getters, the category comes from its own native call. Its numeric
		/// result is cast to EventCategory, and a C# enum cast does no range check, so a value with
		/// no matching member is returned unchanged.
		/// </summary>
		public virtual EventCategory Category
		{
			get
			{
				// Needed because GetRef returns a raw pointer, which may only be used in an unsafe
				// context.
				unsafe
				{
					return (EventCategory)Utils.NativeMethods.aar__object_event__get_category(m_pNativeEvent.GetRef());
				}
			}
		}

		/// <summary>
		/// Read the same way as Category, through a dedicated native call whose result is cast to
		/// EventLinkMode without validation.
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
		/// Each concrete class returns a constant here, so Type reflects which wrapper class was
		/// built, not a value read from the native event.
		/// </summary>
		public abstract EventType Type
		{
			get;
		}


		#region IDisposable

		/// <summary>
		/// Only the disposing path touches the wrapper. Every override in this file forwards the
		/// flag unchanged, so with disposing false the whole chain ends here without releasing
		/// anything.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Hands off to AutoNativeEventPtr.Dispose, which runs its Clear. Any getter
					// called after this still goes through the same wrapper.
					m_pNativeEvent.Dispose();
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// Dispose(true) dispatches virtually to the most derived override, which then walks back
		/// up the chain to this class.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Tells the runtime not to run a finalizer for this object, since the native wrapper
			// has already been disposed.
			GC.SuppressFinalize(this);
		}

		#endregion // IDisposable

	}

	/// <summary>
	/// Category base for application events. It adds no fields, so its subclasses see the common
	/// Event fields plus their own.
	/// </summary>
	internal abstract class EventCategoryApplication : Event, IEventCategoryApplication
	{
		protected unsafe EventCategoryApplication(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		/// <summary>
		/// Same shape as every override in this file. The empty try is where per-class cleanup
		/// would go, and the finally makes sure base.Dispose still runs with the same flag even if
		/// such cleanup throws.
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
					// With disposing false, Event.Dispose(false) releases nothing, so this branch
					// only keeps the chain intact.
					base.Dispose(false);
				}
			}
		}
	}

	/// <summary>
	/// Has no extra fields; overriding Type is its only addition.
	/// </summary>
	internal class EventApplicationServerStop : EventCategoryApplication, IEventApplicationServerStop
	{
		public unsafe EventApplicationServerStop(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public override EventType Type
		{
			get
			{
				return EventType.ApplicationServerStop;
			}
		}

		/// <summary>
		/// Example: Dispose() on this class calls this method with true, which calls
		/// EventCategoryApplication.Dispose(true), then Event.Dispose(true), which disposes the
		/// shared wrapper once.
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
	/// Adds license counters. Each is a separate Field_ lookup, so reading all nine properties
	/// costs nine native calls.
	/// </summary>
	internal class EventApplicationLicenseExpiry : EventCategoryApplication, IEventApplicationLicenseExpiry
	{
		public unsafe EventApplicationLicenseExpiry(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual bool IsValid
		{
			get { return this.Field_<bool>("IsValid"); }
		}

		/// <summary>
		/// Signed int, so the type admits negative values; nothing here clamps it.
		/// </summary>
		public virtual int DaysTillExpiry
		{
			get { return this.Field_<int>("DaysTillExpiry"); }
		}

		/// <summary>
		/// This and the other Remaining* counters are ushort, so each is delivered in the range 0
		/// to 65535 with no further checks.
		/// </summary>
		public virtual ushort RemainingDeviceConnections
		{
			get { return this.Field_<ushort>("RemainingDeviceConnections"); }
		}

		public virtual ushort RemainingLANClients
		{
			get { return this.Field_<ushort>("RemainingLANClients"); }
		}

		public virtual ushort RemainingLprChannels
		{
			get { return this.Field_<ushort>("RemainingLprChannels"); }
		}

		public virtual ushort RemainingSdkClients
		{
			get { return this.Field_<ushort>("RemainingSdkClients"); }
		}

		public virtual ushort RemainingIntegrationClients
		{
			get { return this.Field_<ushort>("RemainingIntegrationClients"); }
		}

		public virtual ushort RemainingAudioChannels
		{
			get { return this.Field_<ushort>("RemainingAudioChannels"); }
		}

		public virtual ushort RemainingTextTransactSources
		{
			get { return this.Field_<ushort>("RemainingTextTransactSources"); }
		}

		/// <summary>
		/// The constant here is the only thing that ties this class to ApplicationLicenseExpiry;
		/// the native event is not asked.
		/// </summary>
		public override EventType Type
		{
			get
			{
				return EventType.ApplicationLicenseExpiry;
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
	/// Adds DatabaseName, which all five database event classes below inherit.
	/// </summary>
	internal abstract class EventCategoryDatabase : Event, IEventCategoryDatabase
	{
		protected unsafe EventCategoryDatabase(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		/// <summary>
		/// Shared by every database event through inheritance; a subclass must not declare its own
		/// DatabaseName, or it would hide this one.
		/// </summary>
		public virtual string DatabaseName
		{
			get { return this.Field_<string>("DatabaseName"); }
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
	/// No fields beyond DatabaseName and the common ones; Type alone tells it apart from its
	/// siblings.
	/// </summary>
	internal class EventDatabaseEnvironmentRecovered : EventCategoryDatabase, IEventDatabaseEnvironmentRecovered
	{
		public unsafe EventDatabaseEnvironmentRecovered(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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

	internal class EventDatabaseEnvironmentDeleted : EventCategoryDatabase, IEventDatabaseEnvironmentDeleted
	{
		public unsafe EventDatabaseEnvironmentDeleted(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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
	/// The EventType member returned here is DbEnvironmentDeleteWithDbs, whose spelling differs
	/// from the class name, so searching by one name will not find the other.
	/// </summary>
	internal class EventDatabaseEnvironmentDeletedWithDbs : EventCategoryDatabase, IEventDatabaseEnvironmentDeletedWithDbs
	{
		public unsafe EventDatabaseEnvironmentDeletedWithDbs(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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

	internal class EventDatabaseReindex : EventCategoryDatabase, IEventDatabaseReindex
	{
		public unsafe EventDatabaseReindex(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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
	/// Like the other database events, it adds only its Type constant.
	/// </summary>
	internal class EventDatabaseLost : EventCategoryDatabase, IEventDatabaseLost
	{
		public unsafe EventDatabaseLost(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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
	/// Adds DeviceId and DeviceName for all device events. Storage events that also expose DeviceId
	/// declare their own copy because they do not derive from this class.
	/// </summary>
	internal abstract class EventCategoryDevice : Event, IEventCategoryDevice
	{
		protected unsafe EventCategoryDevice(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string DeviceId
		{
			get { return this.Field_<string>("DeviceId"); }
		}

		public virtual string DeviceName
		{
			get { return this.Field_<string>("DeviceName"); }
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
	/// Besides the inherited device fields, this class adds only Reason.
	/// </summary>
	internal class EventDeviceCommunicationLost : EventCategoryDevice, IEventDeviceCommunicationLost
	{
		public unsafe EventDeviceCommunicationLost(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		/// <summary>
		/// Read through Field_ as RebootReason, so the conversion to the enum happens inside that
		/// call, not by an explicit cast as in Category.
		/// </summary>
		public virtual RebootReason Reason
		{
			get { return this.Field_<RebootReason>("Reason"); }
		}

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
	/// No event-specific fields; the inherited DeviceId and DeviceName identify the device.
	/// </summary>
	internal class EventDeviceConnectionError : EventCategoryDevice, IEventDeviceConnectionError
	{
		public unsafe EventDeviceConnectionError(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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
	/// DigitalInputOff and DigitalInputOn are separate classes with no fields of their own,
	/// distinguished only by the Type they return.
	/// </summary>
	internal class EventDeviceDigitalInputOff : EventCategoryDevice, IEventDeviceDigitalInputOff
	{
		public unsafe EventDeviceDigitalInputOff(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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

	internal class EventDeviceDigitalInputOn : EventCategoryDevice, IEventDeviceDigitalInputOn
	{
		public unsafe EventDeviceDigitalInputOn(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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
	/// Carries only the device fields; nothing else about the failed upgrade is exposed here.
	/// </summary>
	internal class EventDeviceFwUpgradeError : EventCategoryDevice, IEventDeviceFwUpgradeError
	{
		public unsafe EventDeviceFwUpgradeError(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public override EventType Type
		{
			get
			{
				return EventType.DeviceFwUpgradeError;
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
	/// Detected and candidate plates are read as two independent strings; comparing them is left to
	/// the caller.
	/// </summary>
	internal class EventDeviceLprMatch : EventCategoryDevice, IEventDeviceLprMatch
	{
		public unsafe EventDeviceLprMatch(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string DetectedLicensePlate
		{
			get { return this.Field_<string>("DetectedLicensePlate"); }
		}

		public virtual string CandidateLicensePlate
		{
			get { return this.Field_<string>("CandidateLicensePlate"); }
		}

		/// <summary>
		/// The float is passed through as delivered; this getter enforces no range or scale.
		/// </summary>
		public virtual float Confidence
		{
			get { return this.Field_<float>("Confidence"); }
		}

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
	/// PlateFound and PlateLost expose the same two fields but share no class below
	/// EventCategoryDevice, so a change to one must be repeated in the other.
	/// </summary>
	internal class EventDeviceLprPlateFound : EventCategoryDevice, IEventDeviceLprPlateFound
	{
		public unsafe EventDeviceLprPlateFound(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string LicensePlateString
		{
			get { return this.Field_<string>("LicensePlateString"); }
		}

		public virtual float Confidence
		{
			get { return this.Field_<float>("Confidence"); }
		}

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

	internal class EventDeviceLprPlateLost : EventCategoryDevice, IEventDeviceLprPlateLost
	{
		public unsafe EventDeviceLprPlateLost(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string LicensePlateString
		{
			get { return this.Field_<string>("LicensePlateString"); }
		}

		public virtual float Confidence
		{
			get { return this.Field_<float>("Confidence"); }
		}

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
	/// MotionStart and MotionStop are field-less and differ only in Type.
	/// </summary>
	internal class EventDeviceMotionStart : EventCategoryDevice, IEventDeviceMotionStart
	{
		public unsafe EventDeviceMotionStart(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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

	internal class EventDeviceMotionStop : EventCategoryDevice, IEventDeviceMotionStop
	{
		public unsafe EventDeviceMotionStop(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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
	/// Adds NoDataDuration, exposed as System.ValueType.
	/// </summary>
	internal class EventDeviceNoData : EventCategoryDevice, IEventDeviceNoData
	{
		public unsafe EventDeviceNoData(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		/// <summary>
		/// Typed as System.ValueType, so callers receive a boxed value and must cast it to its
		/// concrete type before using it.
		/// </summary>
		public virtual ValueType NoDataDuration
		{
			get { return this.Field_<ValueType>("NoDataDuration"); }
		}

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

	internal class EventDeviceRecordInterrupted : EventCategoryDevice, IEventDeviceRecordInterrupted
	{
		public unsafe EventDeviceRecordInterrupted(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		/// <summary>
		/// Like NoDataDuration, this comes back boxed as ValueType and needs a cast by the caller.
		/// </summary>
		public virtual ValueType LastRecordingTime
		{
			get { return this.Field_<ValueType>("LastRecordingTime"); }
		}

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
	/// TextTransactionEnd and TextTransactionStart each declare their own TextSourceId, read from
	/// the event through Field_.
	/// </summary>
	internal class EventDeviceTextTransactionEnd : EventCategoryDevice, IEventDeviceTextTransactionEnd
	{
		public unsafe EventDeviceTextTransactionEnd(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		/// <summary>
		/// A plain string from the event. Transaction exposes a property of the same name, but it
		/// reads its own wrapped object, not this event.
		/// </summary>
		public virtual string TextSourceId
		{
			get { return this.Field_<string>("TextSourceId"); }
		}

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

	internal class EventDeviceTextTransactionStart : EventCategoryDevice, IEventDeviceTextTransactionStart
	{
		public unsafe EventDeviceTextTransactionStart(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string TextSourceId
		{
			get { return this.Field_<string>("TextSourceId"); }
		}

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
	/// VideoSignalLost and VideoSignalRestored carry only the device fields and are told apart by
	/// Type.
	/// </summary>
	internal class EventDeviceVideoSignalLost : EventCategoryDevice, IEventDeviceVideoSignalLost
	{
		public unsafe EventDeviceVideoSignalLost(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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

	internal class EventDeviceVideoSignalRestored : EventCategoryDevice, IEventDeviceVideoSignalRestored
	{
		public unsafe EventDeviceVideoSignalRestored(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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
	/// The storage category has no shared fields. DeviceId appears in three storage classes and
	/// VolumePath in three, each declared separately.
	/// </summary>
	internal abstract class EventCategoryStorage : Event, IEventCategoryStorage
	{
		protected unsafe EventCategoryStorage(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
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

	internal class EventStorageBackupEnded : EventCategoryStorage, IEventStorageBackupEnded
	{
		public unsafe EventStorageBackupEnded(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		/// <summary>
		/// Read as one BackupStateFlags value from the native field; no decomposition into
		/// individual states happens here.
		/// </summary>
		public virtual BackupStateFlags Flags
		{
			get { return this.Field_<BackupStateFlags>("Flags"); }
		}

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
	/// Adds BookmarkName, the only storage event here that names a bookmark.
	/// </summary>
	internal class EventStorageCreateBookmarkFailed : EventCategoryStorage, IEventStorageCreateBookmarkFailed
	{
		public unsafe EventStorageCreateBookmarkFailed(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string BookmarkName
		{
			get { return this.Field_<string>("BookmarkName"); }
		}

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
	/// Adds the affected volume root and a size percentage.
	/// </summary>
	internal class EventStorageLowDiskSpace : EventCategoryStorage, IEventStorageLowDiskSpace
	{
		public unsafe EventStorageLowDiskSpace(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string VolumeRoot
		{
			get { return this.Field_<string>("VolumeRoot"); }
		}

		/// <summary>
		/// Whatever scale the native field uses passes through unchanged; this getter neither
		/// multiplies nor clamps it.
		/// </summary>
		public virtual float PercentOfTargetSize
		{
			get { return this.Field_<float>("PercentOfTargetSize"); }
		}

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
	/// Adds VolumePath and a typed Reason. VolumeRestored below carries the path but no reason.
	/// </summary>
	internal class EventStorageVolumeFailed : EventCategoryStorage, IEventStorageVolumeFailed
	{
		public unsafe EventStorageVolumeFailed(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string VolumePath
		{
			get { return this.Field_<string>("VolumePath"); }
		}

		public virtual StorageVolumeFailedReason Reason
		{
			get { return this.Field_<StorageVolumeFailedReason>("Reason"); }
		}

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

	internal class EventStorageVolumeRestored : EventCategoryStorage, IEventStorageVolumeRestored
	{
		public unsafe EventStorageVolumeRestored(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string VolumePath
		{
			get { return this.Field_<string>("VolumePath"); }
		}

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
	/// Shares DeviceId and BeginTime with WritesBlocked, which has no IsBlocked; the two classes
	/// are unrelated below EventCategoryStorage.
	/// </summary>
	internal class EventStorageWriteQueueFull : EventCategoryStorage, IEventStorageWriteQueueFull
	{
		public unsafe EventStorageWriteQueueFull(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string DeviceId
		{
			get { return this.Field_<string>("DeviceId"); }
		}

		/// <summary>
		/// An event-specific time read from its own field, separate from the TimeStamp inherited
		/// from Event.
		/// </summary>
		public virtual DateTime BeginTime
		{
			get { return this.Field_<DateTime>("BeginTime"); }
		}

		public virtual bool IsBlocked
		{
			get { return this.Field_<bool>("IsBlocked"); }
		}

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

	internal class EventStorageWritesBlocked : EventCategoryStorage, IEventStorageWritesBlocked
	{
		public unsafe EventStorageWritesBlocked(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string DeviceId
		{
			get { return this.Field_<string>("DeviceId"); }
		}

		public virtual DateTime BeginTime
		{
			get { return this.Field_<DateTime>("BeginTime"); }
		}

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

	internal class EventStorageWritesFailed : EventCategoryStorage, IEventStorageWritesFailed
	{
		public unsafe EventStorageWritesFailed(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string DeviceId
		{
			get { return this.Field_<string>("DeviceId"); }
		}

		public virtual string VolumePath
		{
			get { return this.Field_<string>("VolumePath"); }
		}

		/// <summary>
		/// A uint count, so it cannot be negative; zero is passed through like any other value.
		/// </summary>
		public virtual uint NumFailed
		{
			get { return this.Field_<uint>("NumFailed"); }
		}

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
	/// The system category adds no fields. Its subclasses return strings, numbers or
	/// interface-typed objects from Field_.
	/// </summary>
	internal abstract class EventCategorySystem : Event, IEventCategorySystem
	{
		protected unsafe EventCategorySystem(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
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
	/// Email and Smtp are fetched through Field_ with an interface type, so each access repeats the
	/// native lookup and nothing is stored on this object.
	/// </summary>
	internal class EventSystemEmailError : EventCategorySystem, IEventSystemEmailError
	{
		public unsafe EventSystemEmailError(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual IEmailMessage Email
		{
			get { return this.Field_<IEmailMessage>("Email"); }
		}

		public virtual ISmtpSettings Smtp
		{
			get { return this.Field_<ISmtpSettings>("Smtp"); }
		}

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
	/// All three fields are separate string lookups; nothing here links TrapObjectId to ObjectId.
	/// </summary>
	internal class EventSystemHardwareError : EventCategorySystem, IEventSystemHardwareError
	{
		public unsafe EventSystemHardwareError(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string Description
		{
			get { return this.Field_<string>("Description"); }
		}

		public virtual string TrapObjectId
		{
			get { return this.Field_<string>("TrapObjectId"); }
		}

		public virtual string ObjectId
		{
			get { return this.Field_<string>("ObjectId"); }
		}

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

	internal class EventSystemNetworkError : EventCategorySystem, IEventSystemNetworkError
	{
		public unsafe EventSystemNetworkError(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		/// <summary>
		/// Interface-typed result; each access repeats the native read.
		/// </summary>
		public virtual INetworkInterface Interface
		{
			get { return this.Field_<INetworkInterface>("Interface"); }
		}

		/// <summary>
		/// Port is a ushort, delivered in the range 0 to 65535.
		/// </summary>
		public virtual ushort Port
		{
			get { return this.Field_<ushort>("Port"); }
		}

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
	/// Returns EventType.SystemNetInterfaceRemoved, a shorter name than the class name.
	/// </summary>
	internal class EventSystemNetworkInterfaceRemoved : EventCategorySystem, IEventSystemNetworkInterfaceRemoved
	{
		public unsafe EventSystemNetworkInterfaceRemoved(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual INetworkInterface Interface
		{
			get { return this.Field_<INetworkInterface>("Interface"); }
		}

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
	/// Adds only PluginName to the common fields.
	/// </summary>
	internal class EventSystemPluginLoadError : EventCategorySystem, IEventSystemPluginLoadError
	{
		public unsafe EventSystemPluginLoadError(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string PluginName
		{
			get { return this.Field_<string>("PluginName"); }
		}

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
	/// Adds AlarmId and AlarmName, which all seven alarm event classes below inherit.
	/// </summary>
	internal abstract class EventCategoryAlarm : Event, IEventCategoryAlarm
	{
		protected unsafe EventCategoryAlarm(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string AlarmId
		{
			get { return this.Field_<string>("AlarmId"); }
		}

		public virtual string AlarmName
		{
			get { return this.Field_<string>("AlarmName"); }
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
	/// Adds acknowledgement details on top of the alarm identity.
	/// </summary>
	internal class EventAlarmAcknowledged : EventCategoryAlarm, IEventAlarmAcknowledged
	{
		public unsafe EventAlarmAcknowledged(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual AlarmAcknowledgeType AcknowledgementType
		{
			get { return this.Field_<AlarmAcknowledgeType>("AcknowledgementType"); }
		}

		public virtual string Note
		{
			get { return this.Field_<string>("Note"); }
		}

		/// <summary>
		/// Separate from the TimeStamp inherited from Event; each comes from its own native field,
		/// and nothing here relates the two.
		/// </summary>
		public virtual DateTime AcknowledgementTimeStamp
		{
			get { return this.Field_<DateTime>("AcknowledgementTimeStamp"); }
		}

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
	/// Carries the assignee as a numeric id and a name, read as independent fields.
	/// </summary>
	internal class EventAlarmAssigned : EventCategoryAlarm, IEventAlarmAssigned
	{
		public unsafe EventAlarmAssigned(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual uint UserId
		{
			get { return this.Field_<uint>("UserId"); }
		}

		public virtual string UserName
		{
			get { return this.Field_<string>("UserName"); }
		}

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
	/// Exposes a Note, as Acknowledged does, but declares it separately because the two classes
	/// share no base below EventCategoryAlarm.
	/// </summary>
	internal class EventAlarmPurged : EventCategoryAlarm, IEventAlarmPurged
	{
		public unsafe EventAlarmPurged(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual string Note
		{
			get { return this.Field_<string>("Note"); }
		}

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
	/// AlarmRecordEnd and AlarmRecordStart add no fields; only Type differs.
	/// </summary>
	internal class EventAlarmRecordEnd : EventCategoryAlarm, IEventAlarmRecordEnd
	{
		public unsafe EventAlarmRecordEnd(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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

	internal class EventAlarmRecordStart : EventCategoryAlarm, IEventAlarmRecordStart
	{
		public unsafe EventAlarmRecordStart(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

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

	internal class EventAlarmTriggered : EventCategoryAlarm, IEventAlarmTriggered
	{
		public unsafe EventAlarmTriggered(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public virtual AlarmTriggerType TriggerType
		{
			get { return this.Field_<AlarmTriggerType>("TriggerType"); }
		}

		/// <summary>
		/// Like AcknowledgementTimeStamp, this is read separately from the inherited TimeStamp.
		/// </summary>
		public virtual DateTime TriggerTimeStamp
		{
			get { return this.Field_<DateTime>("TriggerTimeStamp"); }
		}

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
	/// Unlike Assigned, this class exposes no user fields, only the inherited alarm identity.
	/// </summary>
	internal class EventAlarmUnassigned : EventCategoryAlarm, IEventAlarmUnassigned
	{
		public unsafe EventAlarmUnassigned(Galrarel.db* pEvent, Owl.IAutoNativePtrDeleter* pDeleter)
			: base(pEvent, pDeleter)
		{
		}

		public override EventType Type
		{
			get
			{
				return EventType.AlarmUnassigned;
			}
		}

		/// <summary>
		/// As in every class above, this override only forwards the flag to its base inside a
		/// finally.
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

	#endregion // Implementation

}
