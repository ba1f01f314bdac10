// Stand-in for the SDK's native player and renderer: the playback state of a stream group (mode,
// pause, speed, bounds and position) and a renderer that paints the camera's name and the stream's
// time into the target control, since the stand-in server holds no recorded frames.
using System;
using System.Drawing;
using System.Windows.Forms;
using TorreVio;

namespace Galrarel
{
	internal class StreamPlayer
	{
		internal readonly PlaybackMode Mode;
		internal unsafe wm* InfoChange;
		internal unsafe wn* TimeChange;
		internal bool Paused = true;

		private bool m_bRepeat;
		private double m_speed = 1.0;
		private DateTime m_minTime = DateTime.MinValue;
		private DateTime m_maxTime = DateTime.MaxValue;
		private DateTime m_position = DateTime.Now;
		private DateTime m_positionTakenAt = DateTime.Now;

		internal StreamPlayer(PlaybackMode mode)
		{
			this.Mode = mode;
		}

		/// <summary>
		/// Live plays the present; recorded playback runs from the last position at the speed and
		/// stops at the upper bound, or starts again from the lower one when repeating.
		/// </summary>
		internal DateTime Position
		{
			get
			{
				if (this.Paused)
				{
					return this.m_position;
				}
				if (this.Mode == PlaybackMode.Live)
				{
					return DateTime.Now;
				}
				double ticks = (DateTime.Now - this.m_positionTakenAt).Ticks * this.m_speed;
				double span = (this.m_maxTime - this.m_minTime).Ticks;
				double offset = (this.m_position - this.m_minTime).Ticks + ticks;
				if (offset > span)
				{
					offset = this.m_bRepeat ? offset % span : span;
				}
				return this.m_minTime.AddTicks((long)Math.Max(0.0, offset));
			}
		}

		internal bool Repeat
		{
			get { return this.m_bRepeat; }
			set { this.Restart_(); this.m_bRepeat = value; this.NotifyInfoChange_(); }
		}

		internal double Speed
		{
			get { return this.m_speed; }
			set { this.Restart_(); this.m_speed = value; this.NotifyInfoChange_(); }
		}

		internal void SetPaused(bool bPaused)
		{
			this.Restart_();
			this.Paused = bPaused;
			this.NotifyInfoChange_();
		}

		internal void GetBounds(out DateTime minTime, out DateTime maxTime)
		{
			minTime = this.m_minTime;
			maxTime = this.m_maxTime;
		}

		/// <summary>
		/// Seeks recorded playback within its bounds; live playback can't seek.
		/// </summary>
		internal unsafe AvgError Seek(DateTime minTime, DateTime maxTime, DateTime currentTime)
		{
			if (this.Mode == PlaybackMode.Live)
			{
				return AvgError.WrongType;
			}
			if (minTime > currentTime || currentTime > maxTime)
			{
				return AvgError.InvalidArgument;
			}
			this.m_minTime = minTime;
			this.m_maxTime = maxTime;
			this.m_position = currentTime;
			this.m_positionTakenAt = DateTime.Now;
			StreamGroupTimeChangeDelegate timeChange = Module1.HandleTarget<StreamGroupTimeChangeDelegate>(this.TimeChange);
			if (timeChange != null)
			{
				timeChange();
			}
			return AvgError.None;
		}

		private void Restart_()
		{
			this.m_position = this.Position;
			this.m_positionTakenAt = DateTime.Now;
		}

		private unsafe void NotifyInfoChange_()
		{
			StreamGroupInfoChangeDelegate infoChange = Module1.HandleTarget<StreamGroupInfoChangeDelegate>(this.InfoChange);
			if (infoChange != null)
			{
				infoChange();
			}
		}
	}

	/// <summary>
	/// Paints a camera's stream into a control while enabled, four times a second.
	/// </summary>
	internal class StreamRenderer
	{
		private readonly NvrEntity m_camera;
		private readonly StreamPlayer m_player;
		private Control m_control;
		private Timer m_timer;

		internal bool Enabled;

		internal StreamRenderer(NvrEntity camera, StreamPlayer player)
		{
			this.m_camera = camera;
			this.m_player = player;
		}

		internal void Attach(Control control)
		{
			if (this.m_control != null)
			{
				this.m_timer.Dispose();
				this.m_control.Paint -= this.Paint_;
				this.m_control.Invalidate();
			}
			this.m_control = control;
			if (control != null)
			{
				control.Paint += this.Paint_;
				this.m_timer = new Timer();
				this.m_timer.Interval = 250;
				this.m_timer.Tick += (sender, e) => control.Invalidate();
				this.m_timer.Start();
			}
		}

		private void Paint_(object sender, PaintEventArgs e)
		{
			if (this.Enabled)
			{
				e.Graphics.Clear(Color.Black);
				string text = this.m_camera["name"] + Environment.NewLine + this.m_player.Position.ToString("yyyy-MM-dd HH:mm:ss");
				using (Font font = new Font(FontFamily.GenericSansSerif, 12f))
				{
					e.Graphics.DrawString(text, font, Brushes.White, 8f, 8f);
				}
			}
		}
	}
}
