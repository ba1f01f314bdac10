/*
 * Wraps one native alarm. The constructor copies the native alarm into a block it allocates
 * itself, and each field getter reads a fresh dictionary that Module1.dnj builds from that copy,
 * falling back to the type's default when a name is absent. The commands write their note, and the
 * acknowledge permission, into that dictionary under the command's name. exg disposes the callback
 * proxy and then exh frees the copy, after which Valid is false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TorreVio
{
	/// <summary>
	/// The half of Alarm that reads the native alarm's fields and passes the commands on to it.
	/// </summary>
	internal partial class Alarm
	{
		public unsafe Alarm(
			Nvr pNvr,
			Galrarel.cv* pAlarm)
		{
			this.m_pNvr = pNvr;
			this.m_pCbProxy = new AlarmCbProxy(this);
			this.m_pNativeImpl = (AlarmNativeImpl*)Marshal.AllocHGlobal(sizeof(AlarmNativeImpl));
			// Assigning through the pointer copies the pointed-to struct by value into the newly
			// allocated block.
			this.m_pNativeImpl->m_alarm = *pAlarm;
		}

		public Invoker Invoker
		{
			get { return this.m_pNvr.Invoker; }
		}

		public virtual unsafe bool Valid
		{
			get { return this.m_pNativeImpl != null; }
		}

		public virtual string ReportingNvrUuid
		{
			get { return this.m_pNvr.NvrUuid; }
		}

		public virtual string AlarmId
		{
			get { return this.Field_<string>("AlarmId"); }
		}

		public virtual string Name
		{
			get { return this.Field_<string>("Name"); }
		}

		public virtual AlarmType Type
		{
			get { return this.Field_<AlarmType>("Type"); }
		}

		public virtual AlarmState State
		{
			get { return this.Field_<AlarmState>("State"); }
		}

		public virtual DateTime TimeOfLastStateChange
		{
			get { return this.Field_<DateTime>("TimeOfLastStateChange"); }
		}

		public virtual void PurgeAlarm(
			string note)
		{
			this.Fields_["PurgeAlarm"] = note;
		}

		public virtual void TriggerAlarm(
			string note)
		{
			this.Fields_["TriggerAlarm"] = note;
		}

		public virtual void AcknowledgeAlarm(
			AlarmAcknowledgePermission ackPermission,
			string note)
		{
			this.Fields_["AcknowledgeAlarm"] = note;
			this.Fields_["AcknowledgePermission"] = ackPermission;
		}

		private unsafe Dictionary<string, object> Fields_
		{
			get { return Module1.dnj(&this.m_pNativeImpl->m_alarm); }
		}

		private T Field_<T>(
			string name)
		{
			object value;
			// A missing name yields default(T): null for AlarmId and Name, DateTime.MinValue for
			// TimeOfLastStateChange. A stored value that cannot be cast to T makes the cast throw.
			return this.Fields_.TryGetValue(name, out value) ? (T)value : default(T);
		}

		/// <summary>
		/// Releases the managed resources, then the native half.
		/// </summary>
		private void exg()
		{
			this.m_pCbProxy.Dispose();
			this.exh();
		}

		private unsafe void exh()
		{
			if (this.m_pNativeImpl != null)
			{
				Marshal.FreeHGlobal((IntPtr)this.m_pNativeImpl);
				// Nulling the pointer makes a repeated call do nothing and turns Valid false.
				this.m_pNativeImpl = null;
			}
		}
	}
}
