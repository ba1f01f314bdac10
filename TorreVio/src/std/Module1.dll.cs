/*
 * Provides the glue between a native media library and managed code, plus a Windows Forms control
 * that displays a stream. The Module1 helpers pin managed callback delegates with GCHandle values
 * stored in native slots, zero fields of native structures, and copy preset records field by
 * field. ErrorHelper and Constants give the sign rule for error codes and the sentinel ids. Alarm
 * uses a weakly referencing proxy to receive native info changes and raises its InfoChanged event
 * through Invoker. ImagePanel hands view changes to an attached StreamWindow, turns mouse input
 * into pan and zoom steps, and raises click events itself from raw button-up messages.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.VisualC;

namespace std
{
	/// <summary>
	/// Fixed 28-byte sequential layout. CopyPtzPreset relies on it when it treats the bytes at
	/// offset 4 of a preset as one of these values.
	/// </summary>
	[NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=28), UnsafeValueType]
	internal struct NativeString
	{
		[SpecialName]
		public unsafe static void Copy(NativeString* destination, NativeString* source)
		{
			Module1.dkx(destination, source);
		}

		[SpecialName]
		public unsafe static void Destroy(NativeString* value)
		{
			Module1.dky(value);
		}
	}

	/// <summary>
	/// Exposes only a copy entry point, which passes both pointers straight to Module1.
	/// </summary>
	[DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
	internal struct NativeObject
	{
		[SpecialName]
		public unsafe static void Copy(NativeObject* destination, NativeObject* source)
		{
			Module1.cri(destination, source);
		}
	}
}

internal partial class Module1
{
	/// <summary>
	/// Allocates a normal GCHandle so the delegate stays reachable while native code holds the
	/// slot, and stores the handle value in the slot's first four bytes. Returns the same pointer
	/// so a caller can use it inline; every Create below follows this pattern.
	/// </summary>
	internal static unsafe wf* CreateQueryResponseFrameHandle(wf* handle, TorreVio.QueryResponseFrameDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	/// <summary>
	/// Call only on a slot filled by the matching Create. It rebuilds the GCHandle from the stored
	/// int, frees it so the delegate can be collected, and zeroes the slot.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void FreeQueryResponseFrameHandle(wf* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	internal static unsafe wj* CreateStreamAudioAvailableHandle(wj* handle, TorreVio.StreamAudioAvailableDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeStreamAudioAvailableHandle(wj* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	internal static unsafe wk* CreateStreamAudioOutAvailableHandle(wk* handle, TorreVio.StreamAudioOutAvailableDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeStreamAudioOutAvailableHandle(wk* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	internal static unsafe wm* CreateStreamGroupInfoChangeHandle(wm* handle, TorreVio.StreamGroupInfoChangeDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeStreamGroupInfoChangeHandle(wm* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	internal static unsafe wn* CreateStreamGroupTimeChangeHandle(wn* handle, TorreVio.StreamGroupTimeChangeDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeStreamGroupTimeChangeHandle(wn* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	internal static unsafe wr* CreateTextSourceInfoChangeHandle(wr* handle, TorreVio.TextSourceInfoChangeDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeTextSourceInfoChangeHandle(wr* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	internal static unsafe wv* CreateDeviceInfoChangeHandle(wv* handle, TorreVio.DeviceInfoChangeDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeDeviceInfoChangeHandle(wv* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	internal static unsafe ww* CreateDeviceEntityListAddHandle(ww* handle, TorreVio.DeviceEntityListAddDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeDeviceEntityListAddHandle(ww* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Zeroes only the four bytes at offset 24 and leaves the rest of the structure as it was.
	/// </summary>
	internal static unsafe void ClearEntityNativeImpl(TorreVio.EntityNativeImpl* entity)
	{
		*(int*)((byte*)entity + 24) = 0;
	}

	internal static unsafe wx* CreateEntityInfoChangeHandle(wx* handle, TorreVio.EntityInfoChangeDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeEntityInfoChangeHandle(wx* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Zeroes the camera-specific ints at offsets 48 and 56, then the shared entity field at offset
	/// 24, since the camera pointer is reused as an entity pointer.
	/// </summary>
	internal static unsafe void ClearEntityCameraNativeImpl(TorreVio.EntityCameraNativeImpl* camera)
	{
		*(int*)((byte*)camera + 48) = 0;
		*(int*)((byte*)camera + 56) = 0;
		Module1.ClearEntityNativeImpl((TorreVio.EntityNativeImpl*)camera);
	}

	internal static unsafe wy* CreateManualRecordStateChangeHandle(wy* handle, TorreVio.ManualRecordStateChangeDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeManualRecordStateChangeHandle(wy* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	internal static unsafe wz* CreateManualRecordErrorHandle(wz* handle, TorreVio.ManualRecordErrorDelegate callback)
	{
		*(int*)handle = (int)(IntPtr)GCHandle.Alloc(callback);
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeManualRecordErrorHandle(wz* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Copies the leading byte directly and the string at offset 4 through AssignNativeString, then
	/// returns destination so calls can be chained.
	/// </summary>
	internal static unsafe Galrarel.PtzPreset* CopyPtzPreset(Galrarel.PtzPreset* destination, Galrarel.PtzPreset* source)
	{
		*(byte*)destination = *(byte*)source;
		Module1.AssignNativeString((std.NativeString*)((byte*)destination + 4), (std.NativeString*)((byte*)source + 4));
		return destination;
	}
}

namespace TorreVio
{
	/// <summary>
	/// Sorts AvgError codes by sign: zero and any positive value count as success, any negative
	/// value counts as an error.
	/// </summary>
	public class ErrorHelper
	{
		private ErrorHelper()
		{
		}

		/// <summary>
		/// U1 marshals the bool as a single byte. For example, a code of 0 or 5 gives true, and -1
		/// gives false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsSuccess(AvgError error)
		{
			return (int)error >= 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsError(AvgError error)
		{
			return (int)error < 0;
		}
	}

	/// <summary>
	/// Sentinel ids, exposed as properties so they cannot be reassigned. The private constructor
	/// blocks instantiation.
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// uint.MaxValue, 4294967295, the all-ones 32-bit value.
		/// </summary>
		public static uint InvalidLogicalId
		{
			get
			{
				return uint.MaxValue;
			}
		}

		public static ulong DefaultId
		{
			get
			{
				return 0uL;
			}
		}

		/// <summary>
		/// All 64 bits set, 0xFFFFFFFFFFFFFFFF, produced by an unchecked cast of -1.
		/// </summary>
		public static ulong InProgressLinkedEventId
		{
			get
			{
				return unchecked((ulong)(-1L));
			}
		}

		public static ulong MissingLinkedEventId
		{
			get
			{
				// One below the in-progress value, 0xFFFFFFFFFFFFFFFE.
				return unchecked((ulong)(-2L));
			}
		}

		private Constants()
		{
		}
	}

	/// <summary>
	/// Callback target that holds its Alarm only weakly, so the proxy on its own does not keep the
	/// Alarm alive.
	/// </summary>
	internal class AlarmCbProxy : IDisposable
	{
		private WeakReference m_parent;

		public AlarmCbProxy(Alarm pParent)
		{
			m_parent = new WeakReference(pParent);
		}

		/// <summary>
		/// If the Alarm has already been collected, Target is null and the notification is dropped
		/// silently.
		/// </summary>
		public void HandleAlarmInfoChange()
		{
			Alarm alarm = m_parent.Target as Alarm;
			if (alarm != null)
			{
				alarm.HandleInfoChangedEvent();
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal partial class Alarm : IAlarm, IDisposable
	{
		/// <summary>
		/// Backing delegate for InfoChanged. Add and remove are synchronized on the instance, so
		/// concurrent subscriptions cannot lose each other.
		/// </summary>
		private VoidHandler m_infoChanged;

		private AlarmCbProxy m_pCbProxy;

		private unsafe AlarmNativeImpl* m_pNativeImpl;

		private Nvr m_pNvr;

		public virtual event VoidHandler InfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_infoChanged = (VoidHandler)Delegate.Combine(this.m_infoChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_infoChanged = (VoidHandler)Delegate.Remove(this.m_infoChanged, value);
			}
		}

		/// <summary>
		/// Copies the delegate to a local first, so a handler removed on another thread between the
		/// null check and the call cannot cause a null invocation.
		/// </summary>
		[SpecialName]
		protected virtual void raise_InfoChanged()
		{
			VoidHandler vh = this.m_infoChanged;
			if (vh != null)
			{
				vh.Invoke();
			}
		}

		/// <summary>
		/// Passes the native object at offset 4 of the native implementation through Module1.dnj
		/// before the assign call. UnassignAlarm uses the same offset.
		/// </summary>
		public virtual unsafe void AssignAlarm()
		{
			Module1.dlr(Module1.dnj((Galrarel.cv*)((byte*)m_pNativeImpl + 4)));
		}

		public virtual unsafe void UnassignAlarm()
		{
			Module1.dls(Module1.dnj((Galrarel.cv*)((byte*)m_pNativeImpl + 4)));
		}

		/// <summary>
		/// Queues the event through Invoker.BeginInvoke instead of raising it inline, so
		/// subscribers run wherever Invoker dispatches, not on the notifying thread.
		/// </summary>
		public void HandleInfoChangedEvent()
		{
			Invoker.BeginInvoke(new MethodInvoker(this.RaiseInfoChangedAlarmGuiT_));
		}

		private void RaiseInfoChangedAlarmGuiT_()
		{
			this.raise_InfoChanged();
		}

		/// <summary>
		/// Explicit disposal runs exg and finalization runs exh. This object's own Dispose always
		/// passes true and suppresses finalization.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.exg();
			}
			else
			{
				this.exh();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Displays a StreamWindow's image. It keeps the overlay choice across window swaps and
	/// implements optional pan and zoom by mouse.
	/// </summary>
	[ToolboxBitmap(typeof(ImagePanel), "TorreVio.ImagePanel.ico"), Description("Streams images from an Galrarel Control Center server.")]
	public class ImagePanel : Control
	{
		private StreamWindow m_streamWindow;

		private ResourceManager m_pResourceManager;

		private bool m_bAutoMouse;

		private ImagePanelMouseAction m_mouseAction;

		private bool m_bPanning;

		private Point m_lastMousePt;

		private Cursor m_pOpenHandCursor;

		private IntPtr m_openHandIcon;

		private Cursor m_pClosedHandCursor;

		private IntPtr m_closedHandIcon;

		private Cursor m_pZoomInCursor;

		private IntPtr m_zoomInIcon;

		private Cursor m_pZoomOutCursor;

		private IntPtr m_zoomOutIcon;

		private bool m_bOverlaysApplied;

		private Overlay m_currentOverlays;

		private bool m_bDoubleClicking;

		private Bitmap m_pGalrarelBitmap;

		/// <summary>
		/// A failure while setting styles or loading resources disposes the base control before the
		/// exception leaves, so no half-built control remains registered.
		/// </summary>
		public ImagePanel()
		{
			this.m_streamWindow = null;
			this.m_bAutoMouse = true;
			this.m_bPanning = false;
			this.m_bOverlaysApplied = false;
			this.m_currentOverlays = Overlay.None;
			this.m_bDoubleClicking = false;
			bool constructed = false;
			try
			{
				// The Selectable style lets OnMouseDown take keyboard focus with Focus().
				this.SetStyle(ControlStyles.Selectable, true);
				this.UpdateStyles();
				this.LoadResources_();
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Each handle is released at most once and then nulled or zeroed, so calling this again
		/// does nothing. Cursors are disposed before the icons they were built from.
		/// </summary>
		private unsafe void ReleaseResources_()
		{
			if (this.m_pOpenHandCursor != null)
			{
				this.m_pOpenHandCursor.Dispose();
				this.m_pOpenHandCursor = null;
			}
			if (this.m_pClosedHandCursor != null)
			{
				this.m_pClosedHandCursor.Dispose();
				this.m_pClosedHandCursor = null;
			}
			if (this.m_pZoomInCursor != null)
			{
				this.m_pZoomInCursor.Dispose();
				this.m_pZoomInCursor = null;
			}
			if (this.m_pZoomOutCursor != null)
			{
				this.m_pZoomOutCursor.Dispose();
				this.m_pZoomOutCursor = null;
			}
			// These icons come from Bitmap.GetHicon and are released separately with DestroyIcon.
			if (!this.m_openHandIcon.Equals(IntPtr.Zero))
			{
				Module1.DestroyIcon((HICON__*)this.m_openHandIcon.ToPointer());
				this.m_openHandIcon = IntPtr.Zero;
			}
			if (!this.m_closedHandIcon.Equals(IntPtr.Zero))
			{
				Module1.DestroyIcon((HICON__*)this.m_closedHandIcon.ToPointer());
				this.m_closedHandIcon = IntPtr.Zero;
			}
			if (!this.m_zoomInIcon.Equals(IntPtr.Zero))
			{
				Module1.DestroyIcon((HICON__*)this.m_zoomInIcon.ToPointer());
				this.m_zoomInIcon = IntPtr.Zero;
			}
			if (!this.m_zoomOutIcon.Equals(IntPtr.Zero))
			{
				Module1.DestroyIcon((HICON__*)this.m_zoomOutIcon.ToPointer());
				this.m_zoomOutIcon = IntPtr.Zero;
			}
			if (this.m_pGalrarelBitmap != null)
			{
				this.m_pGalrarelBitmap.Dispose();
				this.m_pGalrarelBitmap = null;
			}
		}

		/// <summary>
		/// Detaches the old window by clearing its StreamControl, then attaches the new one. A
		/// value that is not a StreamWindow is stored as null and leaves the panel detached.
		/// </summary>
		[Obsolete("Please use StreamWindow instead"), Browsable(false)]
		public IStream Stream
		{
			get
			{
				return m_streamWindow;
			}
			set
			{
				StreamWindow oldWindow = this.m_streamWindow;
				if (oldWindow != null)
				{
					oldWindow.StreamControl = null;
				}
				StreamWindow newWindow = value as StreamWindow;
				this.m_streamWindow = newWindow;
				if (newWindow != null)
				{
					// If no overlay was set yet, the first attached window supplies its own
					// overlays. After that, the panel's choice is pushed to every newly attached
					// window.
					if (!this.m_bOverlaysApplied)
					{
						this.m_currentOverlays = newWindow.Overlays;
						this.m_bOverlaysApplied = true;
					}
					this.Overlays = this.m_currentOverlays;
					StreamWindow streamWindow = this.m_streamWindow;
					if (streamWindow != null)
					{
						streamWindow.StreamControl = this;
					}
				}
			}
		}

		/// <summary>
		/// Same detach-and-attach sequence as the obsolete Stream property, so both share one
		/// window and one overlay state.
		/// </summary>
		[Browsable(false)]
		public IStreamWindow StreamWindow
		{
			get
			{
				return m_streamWindow;
			}
			set
			{
				StreamWindow oldWindow = this.m_streamWindow;
				if (oldWindow != null)
				{
					oldWindow.StreamControl = null;
				}
				StreamWindow newWindow = value as StreamWindow;
				this.m_streamWindow = newWindow;
				if (newWindow != null)
				{
					if (!this.m_bOverlaysApplied)
					{
						this.m_currentOverlays = newWindow.Overlays;
						this.m_bOverlaysApplied = true;
					}
					this.Overlays = this.m_currentOverlays;
					StreamWindow streamWindow = this.m_streamWindow;
					if (streamWindow != null)
					{
						streamWindow.StreamControl = this;
					}
				}
			}
		}

		[Description("Specifies the overlays to show on the image panel.")]
		public Overlay Overlays
		{
			get
			{
				return m_currentOverlays;
			}
			set
			{
				// Marking overlays as applied makes later-attached windows receive this value
				// instead of supplying their own.
				this.m_currentOverlays = value;
				this.m_bOverlaysApplied = true;
				StreamWindow streamWindow = this.m_streamWindow;
				if (streamWindow != null)
				{
					streamWindow.Overlays = value;
				}
			}
		}

		/// <summary>
		/// Changing this refreshes the cursor at once, since ResetCursor_ clears it when default
		/// behaviour is off.
		/// </summary>
		[Description("Specifies whether the control should implement basic mouse controls.")]
		public bool DefaultMouseBehavior
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bAutoMouse;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_bAutoMouse = value;
				this.ResetCursor_();
			}
		}

		[Description("Specifies the default action that should occur when the user clicks on the image panel.")]
		public ImagePanelMouseAction DefaultMouseAction
		{
			get
			{
				return m_mouseAction;
			}
			set
			{
				this.m_mouseAction = value;
				this.ResetCursor_();
			}
		}

		/// <summary>
		/// An empty Rectangle means no window is attached. DisplayedSourceRect below follows the
		/// same rule, and its setter does nothing without a window.
		/// </summary>
		[Browsable(false)]
		public Rectangle SourceImageDimensions
		{
			get
			{
				StreamWindow streamWindow = this.m_streamWindow;
				if (streamWindow != null)
				{
					return streamWindow.SourceImageDimensions;
				}
				return default(Rectangle);
			}
		}

		[Description("Specifies the part of the image to display.")]
		public Rectangle DisplayedSourceRect
		{
			get
			{
				StreamWindow streamWindow = this.m_streamWindow;
				if (streamWindow != null)
				{
					return streamWindow.DisplayedSourceRect;
				}
				return default(Rectangle);
			}
			set
			{
				StreamWindow streamWindow = this.m_streamWindow;
				if (streamWindow != null)
				{
					streamWindow.DisplayedSourceRect = value;
				}
			}
		}

		/// <summary>
		/// Move, ZoomIn and ZoomOut take coordinates as fractions of the panel and do nothing while
		/// no window is attached.
		/// </summary>
		public void Move(PointF relativePoint)
		{
			StreamWindow streamWindow = this.m_streamWindow;
			if (streamWindow != null)
			{
				streamWindow.Move(relativePoint);
			}
		}

		public void ZoomIn(PointF relativePoint, float delta)
		{
			StreamWindow streamWindow = this.m_streamWindow;
			if (streamWindow != null)
			{
				streamWindow.ZoomIn(relativePoint, delta);
			}
		}

		public void ZoomOut(PointF relativePoint, float delta)
		{
			StreamWindow streamWindow = this.m_streamWindow;
			if (streamWindow != null)
			{
				streamWindow.ZoomOut(relativePoint, delta);
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Ends a drag whatever DefaultMouseBehavior is, so turning it off mid-drag still restores
		/// the cursor.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (this.m_bPanning)
			{
				this.m_bPanning = false;
				this.ResetCursor_();
			}
			base.OnMouseUp(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (this.m_bAutoMouse)
			{
				this.Focus();
				// The right button always pans, even in ZoomIn or ZoomOut mode. The left button
				// pans only in Pan mode, and with action None it does nothing.
				if (this.m_mouseAction != ImagePanelMouseAction.Pan && e.Button != MouseButtons.Right)
				{
					if (this.m_mouseAction == ImagePanelMouseAction.ZoomIn)
					{
						// Converts the click to fractions of the client area. For example, (100,
						// 50) in a 400×200 client gives (0.25, 0.25), and 0.85 is a fixed zoom
						// step.
						this.StepZoomIn_((float)e.X / base.ClientSize.Width, (float)e.Y / base.ClientSize.Height, 0.85f);
					}
					else if (this.m_mouseAction == ImagePanelMouseAction.ZoomOut)
					{
						this.StepZoomOut_((float)e.X / base.ClientSize.Width, (float)e.Y / base.ClientSize.Height, 0.85f);
					}
				}
				else
				{
					this.m_bPanning = true;
					this.m_lastMousePt = e.Location;
					this.ResetCursor_();
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.m_bPanning)
			{
				// Previous position minus current, so the view moves opposite to the drag. For
				// example, a 20 px drag to the right in a 400 px panel gives -20/400 = -0.05.
				int dx = this.m_lastMousePt.X - e.X;
				int dy = this.m_lastMousePt.Y - e.Y;
				if (dx != 0 || dy != 0)
				{
					PointF relativePoint = new PointF((float)dx / this.Width, (float)dy / this.Height);
					this.Move(relativePoint);
				}
				// Always updated, even for zero movement, so each move event measures only its own
				// step.
				this.m_lastMousePt = e.Location;
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (this.m_bAutoMouse)
			{
				float x = (float)e.X / this.Width;
				float y = (float)e.Y / this.Height;
				// A standard 120-unit notch gives 0.04, so the zoom factor is 0.96. Clamping at 1
				// keeps the factor at or above 0; a delta of 0 does nothing.
				float step = e.Delta / 3000f;
				if (step > 0f)
				{
					// Negative deltas are made positive and clamped the same way, then zoom out.
					// For example, -120 gives a factor of 0.96.
					if (step > 1f)
					{
						step = 1f;
					}
					this.StepZoomIn_(x, y, 1f - step);
				}
				else if (step < 0f)
				{
					step *= -1f;
					if (step > 1f)
					{
						step = 1f;
					}
					this.StepZoomOut_(x, y, 1f - step);
				}
			}
			base.OnMouseWheel(e);
		}

		/// <summary>
		/// Paints only in the designer, where it clears to black and draws the logo with a caption.
		/// At run time the image comes from the attached stream window.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			StringFormat stringFormat = null;
			base.OnPaint(e);
			if (base.DesignMode)
			{
				e.Graphics.Clear(Color.Black);
				// Loaded lazily on first designer paint. Without a resource manager it stays null,
				// and the load is retried on each paint.
				if (this.m_pGalrarelBitmap == null)
				{
					this.LoadBitmap_("GalrarelLogo", ref this.m_pGalrarelBitmap);
				}
				if (this.m_pGalrarelBitmap != null)
				{
					// Centres the logo 5 px above the middle with the caption 5 px below it. For
					// example, a 200×100 client and a 64×32 logo give a logo at (68, 29) with
					// bottom 61, and a caption from y 66 with height 34.
					Rectangle logoRect = new Rectangle((base.ClientSize.Width - this.m_pGalrarelBitmap.Width) / 2, (base.ClientSize.Height - this.m_pGalrarelBitmap.Height) / 2 - 5, this.m_pGalrarelBitmap.Width, this.m_pGalrarelBitmap.Height);
					Rectangle captionRect = new Rectangle(0, logoRect.Bottom + 5, base.ClientSize.Width, base.ClientSize.Height - 5 - logoRect.Bottom);
					stringFormat = new StringFormat(StringFormatFlags.LineLimit);
					// The flag makes the finally dispose the StringFormat only on failure. On
					// success it is disposed after the block, so each path disposes it once.
					bool drawn = false;
					try
					{
						stringFormat.Alignment = StringAlignment.Center;
						stringFormat.LineAlignment = StringAlignment.Near;
						Rectangle srcRect = new Rectangle(0, 0, this.m_pGalrarelBitmap.Width, this.m_pGalrarelBitmap.Height);
						e.Graphics.DrawImage(this.m_pGalrarelBitmap, logoRect, srcRect, GraphicsUnit.Pixel);
						e.Graphics.DrawString("Galrarel Control Center .NET SDK Image Panel", SystemFonts.DialogFont, Brushes.White, captionRect, stringFormat);
						drawn = true;
					}
					finally
					{
						if (!drawn)
						{
							stringFormat.Dispose();
						}
					}
					stringFormat.Dispose();
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Invalidates child controls too, so the whole surface repaints after a size change.
			this.Invalidate(true);
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
			// WM_SETCURSOR: when a cursor is set, it is applied and the base handler is skipped so
			// the default cursor does not replace it.
			case 32:
				if (this.Cursor != null)
				{
					Cursor.Current = this.Cursor;
					return;
				}
				base.WndProc(ref m);
				break;
			// Left button up. While a window is attached, a click is raised here before the base
			// handler runs. The right, middle and X-button cases follow the same pattern.
			case 514:
				if (this.m_streamWindow != null)
				{
					this.HandleMouseUp_(ref m, MouseButtons.Left);
				}
				base.WndProc(ref m);
				break;
			// Double-click messages for the left, right, middle and X buttons only set a flag, and
			// the next button-up then reports a double click.
			case 515:
			case 518:
			case 521:
			case 525:
				if (this.m_streamWindow != null)
				{
					this.m_bDoubleClicking = true;
				}
				base.WndProc(ref m);
				break;
			case 517:
				if (this.m_streamWindow != null)
				{
					this.HandleMouseUp_(ref m, MouseButtons.Right);
				}
				base.WndProc(ref m);
				break;
			case 520:
				if (this.m_streamWindow != null)
				{
					this.HandleMouseUp_(ref m, MouseButtons.Middle);
				}
				base.WndProc(ref m);
				break;
			case 524:
				if (this.m_streamWindow != null)
				{
					// For XBUTTONUP the high word of wParam names the button: 2 means XButton2,
					// and anything else is treated as XButton1.
					if (unchecked((ushort)(m.WParam.ToInt32() >> 16)) == 2)
					{
						this.HandleMouseUp_(ref m, MouseButtons.XButton2);
					}
					else
					{
						this.HandleMouseUp_(ref m, MouseButtons.XButton1);
					}
				}
				base.WndProc(ref m);
				break;
			default:
				base.WndProc(ref m);
				break;
			}
		}

		/// <summary>
		/// Wraps the coordinates in a PointF for ZoomIn. StepZoomOut_ does the same for ZoomOut.
		/// </summary>
		private void StepZoomIn_(float x, float y, float p)
		{
			PointF relativePoint = new PointF(x, y);
			this.ZoomIn(relativePoint, p);
		}

		private void StepZoomOut_(float x, float y, float p)
		{
			PointF relativePoint = new PointF(x, y);
			this.ZoomOut(relativePoint, p);
		}

		/// <summary>
		/// Looks for a manifest resource whose name starts with the pattern. If several match, the
		/// last one wins.
		/// </summary>
		private void LoadResources_()
		{
			string baseName = null;
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			if (executingAssembly != null)
			{
				Regex regex = new Regex("^RalsaRex.RalsaRex");
				string[] manifestResourceNames = executingAssembly.GetManifestResourceNames();
				for (int i = 0; i < manifestResourceNames.Length; i++)
				{
					string resourceName = manifestResourceNames[i];
					if (regex.IsMatch(resourceName))
					{
						baseName = resourceName;
						// Drops the extension to get the base name ResourceManager expects. For
						// example, "RalsaRex.RalsaRex.resources" becomes "RalsaRex.RalsaRex".
						int extensionStart = resourceName.LastIndexOf('.');
						if (extensionStart >= 0)
						{
							baseName = resourceName.Remove(extensionStart);
						}
					}
				}
				if (baseName != null)
				{
					// Load failures are swallowed. Any cursor not loaded stays null, and assigning
					// null to Cursor falls back to the default cursor.
					try
					{
						this.m_pResourceManager = new ResourceManager(baseName, executingAssembly);
						this.LoadCursor_("ImagePanCursor", ref this.m_openHandIcon, ref this.m_pOpenHandCursor);
						this.LoadCursor_("ImagePanGrabCursor", ref this.m_closedHandIcon, ref this.m_pClosedHandCursor);
						this.LoadCursor_("ImageZoomInCursor", ref this.m_zoomInIcon, ref this.m_pZoomInCursor);
						this.LoadCursor_("ImageZoomOutCursor", ref this.m_zoomOutIcon, ref this.m_pZoomOutCursor);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Writes the icon and cursor only when the resource is a Bitmap. Otherwise, or on an
		/// exception, both references keep their previous values.
		/// </summary>
		private void LoadCursor_(string pString, ref IntPtr hIcon, ref Cursor pCursor)
		{
			if (this.m_pResourceManager != null)
			{
				try
				{
					Bitmap bitmap = this.m_pResourceManager.GetObject(pString) as Bitmap;
					if (bitmap != null)
					{
						hIcon = bitmap.GetHicon();
						pCursor = new Cursor(hIcon);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// A missing resource or one that is not a Bitmap leaves pBitmap null, which OnPaint checks
		/// before drawing.
		/// </summary>
		private void LoadBitmap_(string pString, ref Bitmap pBitmap)
		{
			if (this.m_pResourceManager != null)
			{
				try
				{
					pBitmap = this.m_pResourceManager.GetObject(pString) as Bitmap;
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// With default mouse behaviour off or the action set to None, the cursor is cleared
		/// to null, which lets WM_SETCURSOR fall through to the default.
		/// </summary>
		private void ResetCursor_()
		{
			// Panning wins over the configured action, so a right-button drag in ZoomIn mode shows
			// the closed hand.
			if (this.m_bAutoMouse)
			{
				if (this.m_mouseAction != ImagePanelMouseAction.None)
				{
					if (this.m_bPanning)
					{
						this.Cursor = this.m_pClosedHandCursor;
					}
					else if (this.m_mouseAction == ImagePanelMouseAction.Pan)
					{
						this.Cursor = this.m_pOpenHandCursor;
					}
					else if (this.m_mouseAction == ImagePanelMouseAction.ZoomIn)
					{
						this.Cursor = this.m_pZoomInCursor;
					}
					else if (this.m_mouseAction == ImagePanelMouseAction.ZoomOut)
					{
						this.Cursor = this.m_pZoomOutCursor;
					}
					return;
				}
			}
			this.Cursor = null;
		}

		/// <summary>
		/// x and y come from the low and high 16-bit words of lParam. Click count 2 goes with a
		/// pending double click, 1 otherwise.
		/// </summary>
		private void HandleMouseUp_(ref Message m, MouseButtons button)
		{
			int x = unchecked((ushort)m.LParam.ToInt32());
			int y = unchecked((ushort)(m.LParam.ToInt32() >> 16));
			if (base.GetStyle(ControlStyles.StandardClick))
			{
				// Only raised when the control has StandardClick and StandardDoubleClick styles.
				// If double click is not allowed, a pending double click is reported as a single
				// click.
				if (this.m_bDoubleClicking && base.GetStyle(ControlStyles.StandardDoubleClick))
				{
					this.OnDoubleClick(new MouseEventArgs(button, 2, x, y, 0));
					this.OnMouseDoubleClick(new MouseEventArgs(button, 2, x, y, 0));
				}
				else
				{
					this.OnClick(new MouseEventArgs(button, 1, x, y, 0));
					this.OnMouseClick(new MouseEventArgs(button, 1, x, y, 0));
				}
			}
			// Cleared after every button-up, so only the release that directly follows a
			// double-click message counts as a double click.
			this.m_bDoubleClicking = false;
		}

		/// <summary>
		/// The explicit path releases cursors, icons and the bitmap, and the finally still disposes
		/// the base if releasing throws. Finalization only disposes the base.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseResources_();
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
}
