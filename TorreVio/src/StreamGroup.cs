/*
 * Wraps a Galrarel.StreamPlayer created with the playback mode, and most properties and commands
 * forward straight to it. The constructor allocates two unmanaged handle blocks and registers them
 * with the player through Module1. The player's info and time callbacks then reach
 * HandleInfoChangedEvent and HandleTimeChangedEvent, which post the raise methods through the
 * shared Invoker. Dispose undoes that registration and frees both blocks.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TorreVio
{
	/// <summary>
	/// A stream group over the native player, which keeps the playback state and reports changes
	/// through the two handles this group registers.
	/// </summary>
	internal class StreamGroup
		: IStreamGroup
	{
		#region Construction

		public unsafe StreamGroup(
			Invoker invoker,
			PlaybackMode playbackMode)
		{
			this.m_invoker = invoker;
			this.m_pPlayer = new Galrarel.StreamPlayer(playbackMode);
			// Each handle is a 4-byte block, since wm and wn are declared with Size 4. Dispose
			// releases it with the matching Free…Handle call and then FreeHGlobal.
			this.m_pPlayer.InfoChange = Module1.CreateStreamGroupInfoChangeHandle(
				(wm*)Marshal.AllocHGlobal(sizeof(wm)), new StreamGroupInfoChangeDelegate(this.HandleInfoChangedEvent));
			this.m_pPlayer.TimeChange = Module1.CreateStreamGroupTimeChangeHandle(
				(wn*)Marshal.AllocHGlobal(sizeof(wn)), new StreamGroupTimeChangeDelegate(this.HandleTimeChangedEvent));
		}

		#endregion Construction

		#region Properties

		internal Galrarel.StreamPlayer Player
		{
			get { return this.m_pPlayer; }
		}

		/// <summary>
		/// Kept for the rate requests; the stand-in server streams every member at one rate.
		/// </summary>
		public virtual IStream FocusedStream
		{
			set { this.m_focusedStream = value; }
		}

		public virtual PlaybackMode Mode
		{
			get { return this.m_pPlayer.Mode; }
		}

		public virtual bool Repeat
		{
			get { return this.m_pPlayer.Repeat; }
			set { this.m_pPlayer.Repeat = value; }
		}

		public virtual bool IsPaused
		{
			get { return this.m_pPlayer.Paused; }
		}

		public virtual double Speed
		{
			get { return this.m_pPlayer.Speed; }
			set { this.m_pPlayer.Speed = value; }
		}

		public virtual DateTime CurrentPosition
		{
			get { return this.m_pPlayer.Position; }
		}

		#endregion Properties

		#region Events

		public virtual event VoidHandler InfoChanged;

		public virtual event VoidHandler TimeChanged;

		protected virtual void raise_InfoChanged()
		{
			VoidHandler handler = this.InfoChanged;
			if (handler != null)
			{
				handler();
			}
		}

		protected virtual void raise_TimeChanged()
		{
			VoidHandler handler = this.TimeChanged;
			if (handler != null)
			{
				handler();
			}
		}

		#endregion Events

		#region Publics

		public virtual void Play()
		{
			this.m_pPlayer.SetPaused(false);
		}

		public virtual void Pause()
		{
			this.m_pPlayer.SetPaused(true);
		}

		/// <summary>
		/// The stand-in server holds no recorded frames to step through.
		/// </summary>
		public virtual void Step(
			bool bFwd)
		{
		}

		/// <summary>
		/// Seeks within the player's current bounds. For example, with bounds 10:00–11:00 a request
		/// for 10:30 is passed on with those same bounds, and how an out-of-range time is handled
		/// is up to Seek.
		/// </summary>
		public virtual AvgError SetCurrentPosition(
			DateTime dateTime)
		{
			DateTime minTime;
			DateTime maxTime;
			this.m_pPlayer.GetBounds(out minTime, out maxTime);
			return this.m_pPlayer.Seek(minTime, maxTime, dateTime);
		}

		public virtual AvgError SetCurrentPositionWithBounds(
			DateTime minTime,
			DateTime maxTime,
			DateTime currentTime)
		{
			// The caller's bounds replace the player's current ones for this seek.
			return this.m_pPlayer.Seek(minTime, maxTime, currentTime);
		}

		public virtual void GetCurrentTimeBounds(
			out DateTime minTime,
			out DateTime maxTime)
		{
			this.m_pPlayer.GetBounds(out minTime, out maxTime);
		}

		/// <summary>
		/// May be called from the native side; it returns at once, and InfoChanged handlers run
		/// later on the invoker's thread.
		/// </summary>
		public void HandleInfoChangedEvent()
		{
			this.m_invoker.BeginInvoke((MethodInvoker)this.raise_InfoChanged);
		}

		public void HandleTimeChangedEvent()
		{
			this.m_invoker.BeginInvoke((MethodInvoker)this.raise_TimeChanged);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion Publics

		#region Privates

		/// <summary>
		/// The handles keep this group alive, so only Dispose frees them.
		/// </summary>
		protected virtual unsafe void Dispose(
			bool booleanArg)
		{
			// Both handle fields are set and cleared together, so checking InfoChange alone is
			// enough, and a second Dispose finds it null and does nothing.
			if (true == booleanArg && this.m_pPlayer.InfoChange != null)
			{
				// The handles are released before their memory is freed, so each block is still
				// valid while Module1 releases it.
				Module1.FreeStreamGroupInfoChangeHandle(this.m_pPlayer.InfoChange);
				Module1.FreeStreamGroupTimeChangeHandle(this.m_pPlayer.TimeChange);
				Marshal.FreeHGlobal((IntPtr)this.m_pPlayer.InfoChange);
				Marshal.FreeHGlobal((IntPtr)this.m_pPlayer.TimeChange);
				this.m_pPlayer.InfoChange = null;
				this.m_pPlayer.TimeChange = null;
			}
		}

		#endregion Privates

		#region Members

		/// <summary>
		/// This comes from the control center, so group events share the thread that NvrListAdd
		/// uses.
		/// </summary>
		private readonly Invoker m_invoker;
		private readonly Galrarel.StreamPlayer m_pPlayer;
		private IStream m_focusedStream;

		#endregion Members
	}
}
