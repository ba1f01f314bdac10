/*
 * Extends the entity proxy with camera manual-record callbacks, casting the shared weak target to
 * EntityCamera and forwarding the native arguments unchanged. If the camera was collected, or the
 * target is some other Entity, the as-cast yields null and the call is dropped.
 */
namespace TorreVio
{
	internal class EntityCameraCbProxy
		: EntityCbProxy
	{
		public EntityCameraCbProxy(
			EntityCamera pParent)
			: base(pParent)
		{
		}

		public unsafe void HandleManualRecordStateChange(
			std.NativeString* nvrUuid,
			std.NativeString* deviceId,
			bool bIsManuallyRecording)
		{
			EntityCamera entityCamera = m_parent.Target as EntityCamera;
			if (entityCamera != null)
			{
				entityCamera.HandleManualRecordStateChangeEvent(
					nvrUuid, deviceId, bIsManuallyRecording);
			}
		}

		public unsafe void HandleManualRecordError(
			std.NativeString* nvrUuid,
			std.NativeString* deviceId,
			bool bIsManuallyRecording,
			Galrarel.AvgError_t error)
		{
			EntityCamera entityCamera = m_parent.Target as EntityCamera;
			if (entityCamera != null)
			{
				entityCamera.HandleManualRecordErrorEvent(
					nvrUuid, deviceId, bIsManuallyRecording, error);
			}
		}

		/// <summary>
		/// Disposal adds nothing of its own; both paths defer to EntityCbProxy.
		/// </summary>
		protected override void Dispose(
			bool booleanArg)
		{
			if (true == booleanArg)
			{
				try
				{
				}
				finally
				{
					base.Dispose(booleanArg);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(booleanArg);
				}
			}
		}
	}
}
