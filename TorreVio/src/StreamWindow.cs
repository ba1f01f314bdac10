using System;
using System.Drawing;
using CsControl = System.Windows.Forms.Control;

namespace TorreVio
{
	/// <summary>
	/// A camera's stream in a stream group, rendered into a control. The displayed source rect is
	/// the part of the camera's image shown; moving and zooming keep it inside the image.
	/// </summary>
	internal class StreamWindow
		: IStreamWindow
	{
		#region Construction

		public StreamWindow(
			EntityCamera pCamera,
			StreamGroup pStreamGroup)
		{
			this.m_pCamera = pCamera;
			this.m_pRenderer = new Galrarel.StreamRenderer(pCamera.NativeEntity, pStreamGroup.Player);
			this.m_displayedSourceRect = this.SourceImageDimensions;
		}

		#endregion Construction

		#region Properties

		public virtual CsControl StreamControl
		{
			set
			{
				this.m_pControl = value;
				this.m_pRenderer.Attach(value);
			}
		}

		public virtual Overlay Overlays { get; set; }

		public virtual bool Enable
		{
			get { return this.m_pRenderer.Enabled; }
			set { this.m_pRenderer.Enabled = value; }
		}

		public virtual Rectangle SourceImageDimensions
		{
			get { return new Rectangle(Point.Empty, this.m_pCamera.DefaultImageSize); }
		}

		public virtual Rectangle DisplayedSourceRect
		{
			get { return Rectangle.Round(this.m_displayedSourceRect); }
			set { this.DisplayedSourceRectF = value; }
		}

		public virtual RectangleF DisplayedSourceRectF
		{
			get { return this.m_displayedSourceRect; }
			set
			{
				Size source = this.m_pCamera.DefaultImageSize;
				float width = Math.Min(value.Width, source.Width);
				float height = Math.Min(value.Height, source.Height);
				this.m_displayedSourceRect = new RectangleF(
					Math.Max(0f, Math.Min(value.X, source.Width - width)),
					Math.Max(0f, Math.Min(value.Y, source.Height - height)),
					width,
					height);
			}
		}

		public virtual Rectangle DisplayTargetRect
		{
			get { return this.m_pControl == null ? Rectangle.Empty : this.m_pControl.ClientRectangle; }
		}

		/// <summary>
		/// The stand-in server streams no audio.
		/// </summary>
		public virtual bool AudioPresent
		{
			get { return false; }
		}

		public virtual bool EnableAudio { get; set; }

		public virtual bool AudioOutPresent
		{
			get { return false; }
		}

		public virtual bool EnableAudioOut { get; set; }

		#endregion Properties

		#region Events

		public virtual event VoidHandler AudioAvailable;

		public virtual event VoidHandler AudioOutAvailable;

		#endregion Events

		#region Publics

		/// <summary>
		/// Moves the displayed rect by a fraction of its own size.
		/// </summary>
		public void Move(
			PointF relativePoint)
		{
			RectangleF rect = this.m_displayedSourceRect;
			rect.Offset(relativePoint.X * rect.Width, relativePoint.Y * rect.Height);
			this.DisplayedSourceRectF = rect;
		}

		/// <summary>
		/// Scales the displayed rect by the factor, keeping the point at the relative position in
		/// place.
		/// </summary>
		public void ZoomIn(
			PointF relativePoint,
			float delta)
		{
			RectangleF rect = this.m_displayedSourceRect;
			float width = rect.Width * delta;
			float height = rect.Height * delta;
			this.DisplayedSourceRectF = new RectangleF(
				rect.X + relativePoint.X * (rect.Width - width),
				rect.Y + relativePoint.Y * (rect.Height - height),
				width,
				height);
		}

		public void ZoomOut(
			PointF relativePoint,
			float delta)
		{
			this.ZoomIn(relativePoint, 1f / delta);
		}

		/// <summary>
		/// The stand-in server holds no recorded frames, so no time is adjusted.
		/// </summary>
		public virtual bool AdjustPlaybackStartTime(
			DateTime startTime,
			out DateTime adjustedStartTime)
		{
			adjustedStartTime = startTime;
			return false;
		}

		public virtual bool AdjustPlaybackEndTime(
			DateTime endTime,
			out DateTime adjustedEndTime)
		{
			adjustedEndTime = endTime;
			return false;
		}

		public void Dispose()
		{
			this.m_pRenderer.Attach(null);
		}

		#endregion Publics

		#region Members

		private readonly EntityCamera m_pCamera;
		private readonly Galrarel.StreamRenderer m_pRenderer;
		private CsControl m_pControl;
		private RectangleF m_displayedSourceRect;

		#endregion Members
	}
}
