/*
 * Connects an Nvr to its native server. The constructor installs a callback proxy on the server
 * and creates the license wrapper for the same server. Properties read the server's details by key
 * from m_pNativeStore, parsing them on every read. Login and Logout forward to that store. The
 * alarm-list handlers copy the native id to a managed string and post the matching raise method
 * through the Invoker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace TorreVio
{
	/// <summary>
	/// The half of Nvr that talks to the server: the session, the server's details and its alarms.
	/// </summary>
	internal partial class Nvr
	{
		#region Construction

		public Nvr(
			Invoker invoker,
			Galrarel.NvrServer pServer)
			: base(invoker, pServer)
		{
			NvrCbProxy pCbProxy = new NvrCbProxy(this);
			this.m_pCbProxy = pCbProxy;
			// Assigning the proxy is what lets the native server call back into this Nvr.
			// LicenseAbilities sets pServer.LicenseProxy in the same way for license changes.
			pServer.Proxy = pCbProxy;
			this.m_alarmMap = new Dictionary<string, Alarm>();
			// The alarm map starts empty here.
			this.m_pLicenseAbilities = new LicenseAbilities(invoker, pServer);
		}

		#endregion Construction

		#region Properties

		public virtual bool Online
		{
			get { return this.Valid; }
		}

		/// <summary>
		/// The stand-in server never shuts down or restarts.
		/// </summary>
		public virtual bool IsShuttingDown
		{
			get { return false; }
		}

		public virtual bool Ready
		{
			get { return this.m_pNativeStore.Authenticated; }
		}

		public virtual bool Authenticated
		{
			get { return this.m_pNativeStore.Authenticated; }
		}

		public virtual bool HasAlarms
		{
			get { return this.m_alarmMap.Count > 0; }
		}

		public virtual List<IAlarm> Alarms
		{
			get { return new List<IAlarm>(this.m_alarmMap.Values); }
		}

		public virtual string Name
		{
			get { return this.m_pNativeStore["name"]; }
		}

		public virtual string Hostname
		{
			get { return this.m_pNativeStore["address"]; }
		}

		public virtual IPAddress Address
		{
			// IPAddress.Parse throws FormatException when the stored entry is a host name rather
			// than an address literal, while Hostname returns the same text unparsed.
			get { return IPAddress.Parse(this.m_pNativeStore["address"]); }
		}

		public virtual ushort Port
		{
			// A value above 65535 makes ushort.Parse throw OverflowException.
			get { return ushort.Parse(this.m_pNativeStore["port"]); }
		}

		public virtual Version NvrSoftwareVersion
		{
			// Version needs at least two components: "4.8" parses, but "4" throws
			// ArgumentException.
			get { return new Version(this.m_pNativeStore["version"]); }
		}

		#endregion Properties

		#region Publics

		public virtual LoginResult Login(
			string userName,
			string passWord,
			uint reserved)
		{
			// The reserved argument is not passed on.
			return this.m_pNativeStore.Login(userName, passWord);
		}

		/// <summary>
		/// The native half offers no extended (salted hash) login; use Login.
		/// </summary>
		public virtual ILoginExInfo LoginExStart(
			string userName,
			uint reserved)
		{
			return null;
		}

		public virtual LoginResult LoginExEnd(
			ILoginExInfo loginExInfo,
			string hash)
		{
			return LoginResult.ErrFailure;
		}

		public virtual AvgError Logout()
		{
			return this.m_pNativeStore.Logout();
		}

		public virtual IAlarm GetAlarmById(
			string alarmId)
		{
			Alarm alarm;
			return this.m_alarmMap.TryGetValue(alarmId, out alarm) ? alarm : null;
		}

		public virtual IAlarm GetAlarmByName(
			string alarmName)
		{
			// The first match in dictionary enumeration order is returned, so with duplicate names
			// which alarm comes back is not fixed.
			return this.m_alarmMap.Values.FirstOrDefault(a => a.Name == alarmName);
		}

		public unsafe void HandleAlarmListAddEvent(
			std.NativeString* addedAlarmId)
		{
			// The native id is converted now, on the calling thread, so the posted call carries
			// only the managed string.
			this.Invoker.BeginInvoke((UuidHandler)this.RaiseAlarmListAddEventGuiT_, StringOps.StdStringToSystemString(addedAlarmId));
		}

		public unsafe void HandleAlarmListRemoveEvent(
			std.NativeString* removedAlarmId)
		{
			this.Invoker.BeginInvoke((UuidHandler)this.RaiseAlarmListRemoveEventGuiT_, StringOps.StdStringToSystemString(removedAlarmId));
		}

		#endregion Publics

		#region Privates

		/// <summary>
		/// Each alarm is disposed before the map is cleared, so no disposed alarm stays reachable
		/// through GetAlarmById.
		/// </summary>
		private void ReleaseManagedResources()
		{
			foreach (Alarm alarm in this.m_alarmMap.Values)
			{
				alarm.Dispose();
			}
			this.m_alarmMap.Clear();
		}

		#endregion Privates
	}
}
