using System.Drawing;
using System.Runtime.InteropServices;

namespace TorreVio
{
	/// <summary>
	/// The half of EntityCamera that talks to the native camera: image size, controlling PTZ and
	/// manual recording, whose notices come back through the camera's proxy.
	/// </summary>
	internal partial class EntityCamera
	{
		#region Construction

		public unsafe EntityCamera(
			Device pDevice,
			Galrarel.fi* pEntity)
			: base(pDevice, pEntity)
		{
		}

		#endregion Construction

		#region Properties

		public virtual Size DefaultImageSize
		{
			get { return new Size(int.Parse(this.m_pNativeEntity["width"]), int.Parse(this.m_pNativeEntity["height"])); }
		}

		public virtual bool IsManualRecord
		{
			get { return this.m_pNativeEntity.Recording; }
		}

		/// <summary>
		/// The stand-in server holds no recorded video.
		/// </summary>
		public virtual bool HasRecordedData
		{
			get { return false; }
		}

		#endregion Properties

		#region Publics

		public virtual IEntityPtz GetControllingPtz()
		{
			return this.m_pDevice.GetEntityById(this.m_pNativeEntity["ptz"]) as IEntityPtz;
		}

		/// <summary>
		/// The result arrives as ManualRecordStateChange, or as ManualRecordError when the server
		/// refuses.
		/// </summary>
		public virtual void SetManualRecord(
			bool bEnableManualRecord)
		{
			this.m_pNativeEntity.SetManualRecord(bEnableManualRecord);
		}

		#endregion Publics

		#region Privates

		protected override unsafe void SetupPrivateImpl_(
			Galrarel.fi* pEntity)
		{
			EntityCameraNativeImpl* pNativeImpl = (EntityCameraNativeImpl*)Marshal.AllocHGlobal(sizeof(EntityCameraNativeImpl));
			Module1.ClearEntityCameraNativeImpl(pNativeImpl);
			EntityCameraCbProxy pCbProxy = new EntityCameraCbProxy(this);
			this.m_pCbProxy = pCbProxy;
			this.m_pNativeImpl = (EntityNativeImpl*)pNativeImpl;
			pEntity->Entity.RecordStateChange = Module1.CreateManualRecordStateChangeHandle(
				&pNativeImpl->m_manualRecordStateChange, new ManualRecordStateChangeDelegate(pCbProxy.HandleManualRecordStateChange));
			pEntity->Entity.RecordError = Module1.CreateManualRecordErrorHandle(
				&pNativeImpl->m_manualRecordError, new ManualRecordErrorDelegate(pCbProxy.HandleManualRecordError));
		}

		protected override unsafe void ReleaseUnmanagedResources()
		{
			if (this.m_pNativeImpl != null)
			{
				EntityCameraNativeImpl* pNativeImpl = (EntityCameraNativeImpl*)this.m_pNativeImpl;
				this.m_pNativeEntity.RecordStateChange = null;
				this.m_pNativeEntity.RecordError = null;
				Module1.FreeManualRecordStateChangeHandle(&pNativeImpl->m_manualRecordStateChange);
				Module1.FreeManualRecordErrorHandle(&pNativeImpl->m_manualRecordError);
			}
			base.ReleaseUnmanagedResources();
		}

		#endregion Privates
	}
}
