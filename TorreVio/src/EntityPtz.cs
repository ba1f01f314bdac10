/*
 * Adds PTZ control to an entity wrapper. Pan/tilt, zoom and preset commands are forwarded to the
 * native entity. The other movement, iris, focus, pattern and menu commands only pass the
 * capability flags they need to its Check and return that result. The lock is a flag on the native
 * entity that this wrapper sets and clears itself. PtzControlsLocked and PtzControlsAvailable are
 * fixed values.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TorreVio
{
	/// <summary>
	/// A PTZ Entity wrapper. Every command answers WrongType where the PTZ lacks the capability it
	/// needs, and NotAuthenticated before login.
	/// </summary>
	internal class EntityPtz
		: Entity
		, IEntityPtz
	{
		#region Construction

		public unsafe EntityPtz(
			Device pDevice,
			Galrarel.fi* pEntity)
			: base(pDevice, pEntity)
		{
		}

		#endregion Construction

		#region Properties

		public override EntityType Type
		{
			get { return EntityType.Ptz; }
		}

		/// <summary>
		/// No other client of the stand-in server locks the PTZ, and it has no whitelist.
		/// </summary>
		public virtual bool PtzControlsLocked
		{
			get { return false; }
		}

		public virtual bool PtzControlsAvailable
		{
			get { return true; }
		}

		public virtual bool HasPtzControlsLock
		{
			get { return this.m_pNativeEntity.HasLock; }
		}

		public virtual PtzCapapabilities Capabilities
		{
			get { return this.m_pNativeEntity.Capabilities; }
		}

		public virtual List<PtzPreset> Presets
		{
			// Returns a new list, so adding or removing items does not change what the native
			// entity holds.
			get { return new List<PtzPreset>(this.m_pNativeEntity.Presets); }
		}

		#endregion Properties

		#region Publics

		public virtual bool AcquirePtzControlsLock()
		{
			// The flag is set before both stops are issued. Their results are discarded, and the
			// method returns true every time.
			this.m_pNativeEntity.HasLock = true;
			this.StopPanTilt();
			this.StopZoom();
			return true;
		}

		public virtual bool ReleasePtzControlsLock()
		{
			bool bHadLock = this.m_pNativeEntity.HasLock;
			this.m_pNativeEntity.HasLock = false;
			// Reports whether the lock was held: the first call after acquiring returns true, and
			// a second returns false.
			return bHadLock;
		}

		public virtual AvgError MovePanTilt(
			PanTiltDirection direction,
			float velocity)
		{
			return this.m_pNativeEntity.MovePanTilt(direction, velocity);
		}

		public virtual AvgError StopPanTilt()
		{
			// A null direction with velocity 0 is the stop request.
			return this.m_pNativeEntity.MovePanTilt(null, 0f);
		}

		public virtual AvgError PtzContinuous(
			PtzMovement movement,
			float pan,
			float tilt,
			float zoom)
		{
			// Only the capabilities that Needed_ derives from movement reach the native entity;
			// for PanTilt alone that is HasContinuousPanTilt.
			return this.m_pNativeEntity.Check(Needed_(movement, PtzCapapabilities.HasContinuousPanTilt, PtzCapapabilities.HasContinuousZoom));
		}

		public virtual AvgError PtzRelative(
			PtzMovement movement,
			float pan,
			float tilt,
			float zoom,
			float panSpeed,
			float tiltSpeed,
			float zoomSpeed)
		{
			return this.m_pNativeEntity.Check(Needed_(movement, PtzCapapabilities.HasRelativePanTilt, PtzCapapabilities.HasRelativeZoom));
		}

		public virtual AvgError PtzRelativeFov(
			RectangleF roi)
		{
			// Both relative-FOV flags are passed together, whatever the region.
			return this.m_pNativeEntity.Check(PtzCapapabilities.HasRelativeFovPanTilt | PtzCapapabilities.HasRelativeFovZoom);
		}

		public virtual AvgError PtzAbsolute(
			PtzMovement movement,
			float pan,
			float tilt,
			float zoom,
			float panSpeed,
			float tiltSpeed,
			float zoomSpeed)
		{
			return this.m_pNativeEntity.Check(Needed_(movement, PtzCapapabilities.HasAbsolutePanTilt, PtzCapapabilities.HasAbsoluteZoom));
		}

		public virtual AvgError MoveIris(
			bool bOpen)
		{
			return this.m_pNativeEntity.Check(PtzCapapabilities.HasIrisControl);
		}

		public virtual AvgError StopIris()
		{
			return this.m_pNativeEntity.Check(PtzCapapabilities.HasIrisControl);
		}

		public virtual AvgError MoveZoom(
			bool bZoomIn)
		{
			return this.m_pNativeEntity.MoveZoom(bZoomIn);
		}

		public virtual AvgError StopZoom()
		{
			// Passing null instead of a direction stops the zoom.
			return this.m_pNativeEntity.MoveZoom(null);
		}

		public virtual AvgError MoveFocus(
			bool bFocusNear)
		{
			return this.m_pNativeEntity.Check(PtzCapapabilities.HasFocusControl);
		}

		public virtual AvgError StopFocus()
		{
			return this.m_pNativeEntity.Check(PtzCapapabilities.HasFocusControl);
		}

		public virtual AvgError MoveFocusDiscrete(
			FocusDiscreteAction focus)
		{
			return this.m_pNativeEntity.Check(PtzCapapabilities.HasFocusDiscrete);
		}

		public virtual AvgError DoPtzPresetAction(
			PtzPresetAction action,
			byte presetIndex)
		{
			// Presets go to the native entity with the action and index.
			return this.m_pNativeEntity.PresetAction(action, presetIndex);
		}

		public virtual AvgError DoPtzPatternAction(
			PtzPatternAction action,
			byte patternIndex)
		{
			return this.m_pNativeEntity.Check(PtzCapapabilities.HasPatterns);
		}

		public virtual AvgError DisplayOSD()
		{
			return this.m_pNativeEntity.Check(PtzCapapabilities.HasMenu);
		}

		#endregion Publics

		#region Privates

		private static PtzCapapabilities Needed_(
			PtzMovement movement,
			PtzCapapabilities panTilt,
			PtzCapapabilities zoom)
		{
			// Starts empty, so a movement with neither the PanTilt nor the Zoom bit asks for no
			// capability.
			PtzCapapabilities needed = PtzCapapabilities.None;
			if ((movement & PtzMovement.PanTilt) != PtzMovement.None)
			{
				needed |= panTilt;
			}
			if ((movement & PtzMovement.Zoom) != PtzMovement.None)
			{
				// Example: PanTilt | Zoom with the absolute flags gives HasAbsolutePanTilt |
				// HasAbsoluteZoom.
				needed |= zoom;
			}
			return needed;
		}

		protected override unsafe void SetupPrivateImpl_(
			Galrarel.fi* pEntity)
		{
			// Only the base native block is needed, because a PTZ registers no handler beyond the
			// info-change one that Entity adds right after this returns.
			this.m_pNativeImpl = (EntityNativeImpl*)Marshal.AllocHGlobal(sizeof(EntityNativeImpl));
			Module1.ClearEntityNativeImpl(this.m_pNativeImpl);
			this.m_pCbProxy = new EntityCbProxy(this);
		}

		#endregion Privates
	}
}
