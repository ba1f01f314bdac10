// Stand-in for the video server (NVR) that the SDK's native half talks to: a server that commands
// cameras can't be had here. Its servers, users, devices, entities, PTZ presets and capabilities
// come from the data file that the TORREVIO_NVR_DATA setting names (GalrarelNvr.xml beside the
// assembly by default). It keeps the state that commands change: the login, manual recording and
// the PTZ's preset and movement. It holds no alarms, events, text sources, archives or recorded
// frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using TorreVio;

namespace Galrarel
{
	/// <summary>
	/// An element of the data file; its attributes are read by name.
	/// </summary>
	internal class NvrObject
	{
		protected readonly XElement m_data;

		internal NvrObject(XElement data)
		{
			this.m_data = data;
		}

		internal string this[string name]
		{
			get { return (string)this.m_data.Attribute(name) ?? string.Empty; }
		}
	}

	/// <summary>
	/// One server as a connection sees it: the session's login lives here.
	/// </summary>
	internal class NvrServer : NvrObject
	{
		internal const int DefaultPort = 38880;

		private readonly List<NvrDevice> m_devices;
		private XElement m_user;

		internal NvrCbProxy Proxy;
		internal LicenseAbilitiesCbProxy LicenseProxy;

		private NvrServer(XElement data)
			: base(data)
		{
			this.m_devices = data.Elements("device").Select(d => new NvrDevice(this, d)).ToList();
		}

		/// <summary>
		/// The end points of the servers in the data file, for discovery.
		/// </summary>
		internal static IEnumerable<IPEndPoint> EndPoints
		{
			get { return Servers_().Select(EndPoint_); }
		}

		/// <summary>
		/// Connects to the server listening at the end point, or gives null where none is.
		/// </summary>
		internal static NvrServer Connect(IPEndPoint endPoint)
		{
			XElement server = Servers_().FirstOrDefault(s => EndPoint_(s).Equals(endPoint));
			return server == null ? null : new NvrServer(server);
		}

		private static IEnumerable<XElement> Servers_()
		{
			string path = Environment.GetEnvironmentVariable("TORREVIO_NVR_DATA");
			if (string.IsNullOrEmpty(path))
			{
				path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(NvrServer).Assembly.CodeBase).LocalPath), "GalrarelNvr.xml");
			}
			return XDocument.Load(path).Root.Elements("server");
		}

		private static IPEndPoint EndPoint_(XElement server)
		{
			return new IPEndPoint(IPAddress.Parse((string)server.Attribute("address")), (int)server.Attribute("port"));
		}

		internal bool Authenticated
		{
			get { return this.m_user != null; }
		}

		internal Permissions Permissions
		{
			get { return this.m_user == null ? Permissions.None : (Permissions)Enum.Parse(typeof(Permissions), (string)this.m_user.Attribute("permissions")); }
		}

		internal NvrObject License
		{
			get { return new NvrObject(this.m_data.Element("license")); }
		}

		/// <summary>
		/// The devices the session may see: none before login.
		/// </summary>
		internal List<NvrDevice> Devices
		{
			get { return this.Authenticated ? this.m_devices : new List<NvrDevice>(); }
		}

		internal unsafe LoginResult Login(string userName, string password)
		{
			if (this.m_user != null)
			{
				return LoginResult.ErrAlreadyLoggedIn;
			}
			XElement user = this.m_data.Elements("user").FirstOrDefault(u => (string)u.Attribute("name") == userName);
			if (user == null)
			{
				return LoginResult.ErrNoUser;
			}
			if ((string)user.Attribute("password") != password)
			{
				return LoginResult.ErrBadPassword;
			}
			this.m_user = user;
			this.Proxy.HandleNvrInfoChange();
			this.LicenseProxy.HandleLicenseAbilitiesInfoChange();
			foreach (NvrDevice device in this.m_devices)
			{
				std.NativeString* deviceId = StringOps.SystemStringToStdString(device["id"]);
				this.Proxy.HandleDeviceListAdd(deviceId);
				StringOps.DeleteStdString(deviceId);
				device.NotifyEntityListAdd();
			}
			this.Proxy.NvrReady(true);
			return LoginResult.Successful;
		}

		internal AvgError Logout()
		{
			if (this.m_user == null)
			{
				return AvgError.NotAuthenticated;
			}
			this.m_user = null;
			this.Proxy.NvrReady(false);
			foreach (NvrDevice device in this.m_devices)
			{
				device.NotifyInfoChange();
			}
			return AvgError.None;
		}
	}

	internal class NvrDevice : NvrObject
	{
		internal readonly NvrServer Server;
		internal readonly List<NvrEntity> Entities;
		internal unsafe wv* InfoChange;
		internal unsafe ww* EntityListAdd;

		internal NvrDevice(NvrServer server, XElement data)
			: base(data)
		{
			this.Server = server;
			this.Entities = data.Elements("entity").Select(e => new NvrEntity(this, e)).ToList();
		}

		internal unsafe void NotifyInfoChange()
		{
			DeviceInfoChangeDelegate infoChange = Module1.HandleTarget<DeviceInfoChangeDelegate>(this.InfoChange);
			if (infoChange != null)
			{
				infoChange();
			}
		}

		internal unsafe void NotifyEntityListAdd()
		{
			DeviceEntityListAddDelegate entityListAdd = Module1.HandleTarget<DeviceEntityListAddDelegate>(this.EntityListAdd);
			foreach (NvrEntity entity in this.Entities)
			{
				if (entityListAdd != null)
				{
					std.NativeString* entityId = StringOps.SystemStringToStdString(entity["id"]);
					entityListAdd(entityId);
					StringOps.DeleteStdString(entityId);
				}
			}
		}
	}

	/// <summary>
	/// A camera or the PTZ that controls one, with the state that commands change.
	/// </summary>
	internal class NvrEntity : NvrObject
	{
		internal readonly NvrDevice Device;
		internal readonly List<TorreVio.PtzPreset> Presets;
		internal unsafe wx* InfoChange;
		internal unsafe wy* RecordStateChange;
		internal unsafe wz* RecordError;

		internal bool Recording;
		internal int CurrentPreset = -1;
		internal PanTiltDirection? PanTilt;
		internal bool? ZoomIn;
		internal bool HasLock;

		internal readonly unsafe fi* Native;

		internal unsafe NvrEntity(NvrDevice device, XElement data)
			: base(data)
		{
			this.Device = device;
			this.Presets = data.Elements("preset").Select(p => new TorreVio.PtzPreset { index = (uint)p.Attribute("index"), name = (string)p.Attribute("name") }).ToList();
			this.Native = (fi*)Marshal.AllocHGlobal(sizeof(fi));
			this.Native->m_entity = (int)(IntPtr)GCHandle.Alloc(this, GCHandleType.Weak);
		}

		unsafe ~NvrEntity()
		{
			((GCHandle)new IntPtr(this.Native->m_entity)).Free();
			Marshal.FreeHGlobal((IntPtr)this.Native);
		}

		internal EntityType Type
		{
			get { return (EntityType)Enum.Parse(typeof(EntityType), this["type"]); }
		}

		internal PtzCapapabilities Capabilities
		{
			get { return this["capabilities"].Length == 0 ? PtzCapapabilities.None : (PtzCapapabilities)Enum.Parse(typeof(PtzCapapabilities), this["capabilities"]); }
		}

		/// <summary>
		/// Whether the session may send a command that needs the capability.
		/// </summary>
		internal AvgError Check(PtzCapapabilities capability)
		{
			if (!this.Device.Server.Authenticated)
			{
				return AvgError.NotAuthenticated;
			}
			return (this.Capabilities & capability) == capability ? AvgError.None : AvgError.WrongType;
		}

		internal unsafe void NotifyInfoChange()
		{
			EntityInfoChangeDelegate infoChange = Module1.HandleTarget<EntityInfoChangeDelegate>(this.InfoChange);
			if (infoChange != null)
			{
				infoChange();
			}
		}

		internal unsafe void SetManualRecord(bool bRecord)
		{
			std.NativeString* nvrUuid = StringOps.SystemStringToStdString(this.Device.Server["uuid"]);
			std.NativeString* deviceId = StringOps.SystemStringToStdString(this["id"]);
			if (!this.Device.Server.Authenticated)
			{
				ManualRecordErrorDelegate recordError = Module1.HandleTarget<ManualRecordErrorDelegate>(this.RecordError);
				if (recordError != null)
				{
					recordError(nvrUuid, deviceId, bRecord, (AvgError_t)AvgError.NotAuthenticated);
				}
			}
			else
			{
				this.Recording = bRecord;
				ManualRecordStateChangeDelegate stateChange = Module1.HandleTarget<ManualRecordStateChangeDelegate>(this.RecordStateChange);
				if (stateChange != null)
				{
					stateChange(nvrUuid, deviceId, bRecord);
				}
				this.NotifyInfoChange();
			}
			StringOps.DeleteStdString(nvrUuid);
			StringOps.DeleteStdString(deviceId);
		}

		internal AvgError PresetAction(PtzPresetAction action, byte presetIndex)
		{
			AvgError error = this.Check(PtzCapapabilities.HasPresets);
			int found = this.Presets.FindIndex(p => p.index == presetIndex);
			if (error != AvgError.None)
			{
				return error;
			}
			if (found < 0 && action != PtzPresetAction.PresetSet)
			{
				return AvgError.NotFound;
			}
			if (action == PtzPresetAction.PresetGoto)
			{
				this.CurrentPreset = presetIndex;
				this.PanTilt = null;
				this.ZoomIn = null;
			}
			else if (action == PtzPresetAction.PresetClear)
			{
				this.Presets.RemoveAt(found);
			}
			else if (found < 0)
			{
				this.Presets.Add(new TorreVio.PtzPreset { index = presetIndex, name = "Preset " + presetIndex });
			}
			this.NotifyInfoChange();
			return AvgError.None;
		}

		/// <summary>
		/// Starts or, with null, stops panning and tilting; a diagonal needs simultaneous pan-tilt.
		/// </summary>
		internal AvgError MovePanTilt(PanTiltDirection? direction, float velocity)
		{
			PtzCapapabilities needed = PtzCapapabilities.HasPanTilt;
			if (direction == PanTiltDirection.UpLeft || direction == PanTiltDirection.UpRight || direction == PanTiltDirection.DownLeft || direction == PanTiltDirection.DownRight)
			{
				needed |= PtzCapapabilities.HasSimPanTilt;
			}
			AvgError error = this.Check(needed);
			if (error == AvgError.None && (velocity < 0f || velocity > 1f))
			{
				error = AvgError.InvalidArgument;
			}
			if (error == AvgError.None)
			{
				this.PanTilt = direction;
				this.CurrentPreset = -1;
				this.NotifyInfoChange();
			}
			return error;
		}

		internal AvgError MoveZoom(bool? bZoomIn)
		{
			AvgError error = this.Check(PtzCapapabilities.HasZoomControl);
			if (error == AvgError.None)
			{
				this.ZoomIn = bZoomIn;
				this.CurrentPreset = -1;
				this.NotifyInfoChange();
			}
			return error;
		}
	}
}
