/*
 * Keeps the list of connected video servers and creates the objects that play and query their
 * streams. AddNvr resolves or takes an end point, connects through Galrarel.NvrServer.Connect,
 * wraps the server in an Nvr, and adds it to m_nvrs. Every access to m_nvrs runs under a lock on
 * the list itself. Each new Nvr, stream group and requestor gets the single m_invoker, so all
 * their events are posted through one Invoker, and NvrListAdd is posted rather than raised inline.
 * Dispose disposes every held Nvr and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace TorreVio
{
	/// <summary>
	/// The control center GalrarelSdkImpl.CreateInstance gives: it holds the servers added to this
	/// SDK instance and creates the streams and requestors.
	/// </summary>
	internal class GalrarelControlCenter
		: IGalrarelControlCenter
	{
		#region Construction

		/// <summary>
		/// The field initializers for m_invoker and m_nvrs run before this body, so AddNvr can use
		/// them here. AddNvr's result is ignored, so an end point where Connect returns null is
		/// skipped without error.
		/// </summary>
		public GalrarelControlCenter(
			SdkInitParams initParams)
		{
			if (initParams.AutoDiscoverNvrs)
			{
				foreach (IPEndPoint endPoint in Galrarel.NvrServer.EndPoints)
				{
					this.AddNvr(endPoint);
				}
			}
		}

		#endregion Construction

		#region Properties

		public virtual int DefaultNvrPortNumber
		{
			get { return Galrarel.NvrServer.DefaultPort; }
		}

		public virtual bool HasNvrs
		{
			get { return this.m_nvrs.Count > 0; }
		}

		/// <summary>
		/// Returns a copy taken under the lock, so a caller can enumerate it while other threads
		/// add or remove servers, and changes to the returned list do not reach the center.
		/// </summary>
		public virtual List<INvr> Nvrs
		{
			get
			{
				lock (this.m_nvrs)
				{
					return this.m_nvrs.Cast<INvr>().ToList();
				}
			}
		}

		/// <summary>
		/// The native half opens no file archives, so there are none.
		/// </summary>
		public virtual bool HasFileArchives
		{
			get { return false; }
		}

		public virtual List<IFileArchive> FileArchives
		{
			get { return new List<IFileArchive>(); }
		}

		public virtual ulong SystemLimitedRxDataRate { get; set; }

		public virtual ImageQuality DecompressionBias { get; set; }

		public virtual bool Deinterlacing { get; set; }

		public virtual bool Monochrome { get; set; }

		public virtual float GlobalAudioVolume { get; set; }

		#endregion Properties

		#region Events

		public virtual event UuidHandler NvrListAdd;

		public virtual event Uuid2Handler FileArchiveListAdd;

		protected virtual void raise_NvrListAdd(
			string nvrUuid)
		{
			UuidHandler handler = this.NvrListAdd;
			if (handler != null)
			{
				handler(nvrUuid);
			}
		}

		#endregion Events

		#region Publics

		/// <summary>
		/// Only the first resolved address is used. A SocketException from the DNS lookup becomes
		/// NotFound, while a port outside 0–65535 makes the IPEndPoint constructor throw, and that
		/// is not caught here.
		/// </summary>
		public virtual AvgError AddNvr(
			string hostname,
			int port)
		{
			try
			{
				return this.AddNvr(new IPEndPoint(Dns.GetHostAddresses(hostname)[0], port));
			}
			catch (SocketException)
			{
				return AvgError.NotFound;
			}
		}

		/// <summary>
		/// Connects to the server at the end point; a server already added is kept as it is, and an
		/// address where no server listens gives NotFound.
		/// </summary>
		public virtual AvgError AddNvr(
			IPEndPoint endPoint)
		{
			lock (this.m_nvrs)
			{
				// Duplicates are matched by address alone, so a second end point with the same
				// address and another port returns None and adds nothing. GetNvr takes the same
				// lock again, which works because Monitor locks are reentrant on one thread.
				if (this.GetNvr(endPoint.Address) == null)
				{
					Galrarel.NvrServer server = Galrarel.NvrServer.Connect(endPoint);
					if (server == null)
					{
						return AvgError.NotFound;
					}
					Nvr nvr = new Nvr(this.m_invoker, server);
					this.m_nvrs.Add(nvr);
					// The UUID is read now, but handlers run later on the invoker's thread, so
					// they never run while m_nvrs is locked.
					this.m_invoker.BeginInvoke((UuidHandler)this.RaiseNvrListAddEventGuiT_, nvr.NvrUuid);
				}
			}
			return AvgError.None;
		}

		/// <summary>
		/// Removal and Dispose both happen inside the lock, so no other call can find the Nvr after
		/// it is disposed. No event is raised for a removal.
		/// </summary>
		public virtual AvgError RemoveNvr(
			string nvrUuid)
		{
			lock (this.m_nvrs)
			{
				Nvr nvr = this.m_nvrs.Find(n => n.NvrUuid == nvrUuid);
				if (nvr == null)
				{
					return AvgError.NotFound;
				}
				this.m_nvrs.Remove(nvr);
				nvr.Dispose();
			}
			return AvgError.None;
		}

		public virtual INvr GetNvr(
			string nvrUuid)
		{
			lock (this.m_nvrs)
			{
				return this.m_nvrs.Find(n => n.NvrUuid == nvrUuid);
			}
		}

		public virtual INvr GetNvr(
			IPAddress address)
		{
			lock (this.m_nvrs)
			{
				// Each Nvr's Address parses its stored address text on every comparison.
				return this.m_nvrs.Find(n => n.Address.Equals(address));
			}
		}

		public virtual IFileArchive GetFileArchive(
			string dataStoreUuid)
		{
			return null;
		}

		public virtual AvgError OpenFileArchive(
			string backupFile,
			out string dataStoreUuid)
		{
			dataStoreUuid = null;
			return AvgError.NotSupported;
		}

		public virtual void CloseAllFileArchives()
		{
		}

		/// <summary>
		/// The group gets the shared invoker, so its InfoChanged and TimeChanged are posted the
		/// same way as NvrListAdd.
		/// </summary>
		public virtual IStreamGroup CreateStreamGroup(
			PlaybackMode playbackMode)
		{
			return new StreamGroup(this.m_invoker, playbackMode);
		}

		[Obsolete("Please use CreateStreamWindow to create a stream with a window target and CreateStreamCallback to create a stream with a callback target")]
		public virtual AvgError CreateStreamCamera(
			IEntityCamera camera,
			IStreamGroup streamGroup,
			out IStream stream)
		{
			IStreamWindow streamWindow;
			// The returned stream is the new window, or null when CreateStreamWindow rejects its
			// arguments.
			AvgError error = this.CreateStreamWindow(camera, streamGroup, out streamWindow);
			stream = streamWindow;
			return error;
		}

		/// <summary>
		/// Export, backup, event streaming and callback streams are not offered by the native half:
		/// they give NotSupported or null.
		/// </summary>
		public virtual AvgError CreateStreamCallback(
			IEntityCamera camera,
			IStreamGroup streamGroup,
			MediaCoding streamFrameType,
			out IStreamCallback stream)
		{
			stream = null;
			return AvgError.NotSupported;
		}

		public virtual AvgError CreateStreamWindow(
			IEntityCamera camera,
			IStreamGroup streamGroup,
			out IStreamWindow stream)
		{
			// Only the concrete types this SDK creates are accepted. Null, or another
			// implementation of either interface, gives InvalidArgument with a null stream.
			EntityCamera entityCamera = camera as EntityCamera;
			StreamGroup group = streamGroup as StreamGroup;
			if (entityCamera == null || group == null)
			{
				stream = null;
				return AvgError.InvalidArgument;
			}
			stream = new StreamWindow(entityCamera, group);
			return AvgError.None;
		}

		public virtual AvgError CreateExport(
			ExportParams exportParams,
			IEntityCamera camera,
			DateTime startTime,
			DateTime endTime,
			string outputName,
			out IExport exportInf)
		{
			exportInf = null;
			return AvgError.NotSupported;
		}

		public virtual IRequestor CreateRequestor()
		{
			return new Requestor(this.m_invoker);
		}

		public virtual IEventStreamer CreateEventStreamer()
		{
			return null;
		}

		public virtual IBackup CreateBackup(
			string nvrUuid,
			List<string> deviceIds,
			DateTime startTime,
			DateTime endTime,
			bool bDeleteOldest)
		{
			return null;
		}

		/// <summary>
		/// Every Nvr is disposed under the lock before the list is cleared. No removal event is
		/// raised.
		/// </summary>
		public void Dispose()
		{
			lock (this.m_nvrs)
			{
				foreach (Nvr nvr in this.m_nvrs)
				{
					nvr.Dispose();
				}
				this.m_nvrs.Clear();
			}
		}

		#endregion Publics

		#region Privates

		/// <summary>
		/// AddNvr posts this method as the delegate, so the posted call still reaches the virtual
		/// raise_NvrListAdd.
		/// </summary>
		private void RaiseNvrListAddEventGuiT_(
			string nvrUuid)
		{
			raise_NvrListAdd(nvrUuid);
		}

		#endregion Privates

		#region Members

		/// <summary>
		/// Invoker posts through a static control, so every Invoker instance delivers to the same
		/// thread.
		/// </summary>
		private readonly Invoker m_invoker = new Invoker();
		/// <summary>
		/// Also serves as the lock object for every member that reads or changes the list.
		/// </summary>
		private readonly List<Nvr> m_nvrs = new List<Nvr>();

		#endregion Members
	}
}
