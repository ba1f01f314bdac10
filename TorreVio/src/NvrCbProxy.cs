/*
 * Carries NVR callbacks for info change, readiness and alarm list add or remove to an Nvr through
 * the weak reference inherited from DataStoreCbProxy. Each method resolves the target afresh and
 * forwards its arguments, including native alarm id pointers, without conversion.
 */
namespace TorreVio
{
	internal class NvrCbProxy
		: DataStoreCbProxy
	{
		public NvrCbProxy(
			Nvr pParent)
			: base(pParent)
		{
		}

		public void HandleNvrInfoChange()
		{
			Nvr pNvr = m_parent.Target as Nvr;
			// Null once the Nvr has been collected.
			if (pNvr != null)
			{
				pNvr.HandleInfoChangedEvent();
			}
		}

		public void NvrReady(
			bool bReady)
		{
			Nvr pNvr = m_parent.Target as Nvr;
			if (pNvr != null)
			{
				pNvr.HandleNvrReadyEvent(bReady);
			}
		}

		public unsafe void HandleAlarmListAdd(
			std.NativeString* addedAlarmId)
		{
			Nvr pNvr = m_parent.Target as Nvr;
			if (pNvr != null)
			{
				pNvr.HandleAlarmListAddEvent(addedAlarmId);
			}
		}

		public unsafe void HandleAlarmListRemove(
			std.NativeString* removedAlarmId)
		{
			Nvr pNvr = m_parent.Target as Nvr;
			if (pNvr != null)
			{
				pNvr.HandleAlarmListRemoveEvent(removedAlarmId);
			}
		}

		/// <summary>
		/// Both branches simply run DataStoreCbProxy's disposal; this class holds nothing further
		/// to release.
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
