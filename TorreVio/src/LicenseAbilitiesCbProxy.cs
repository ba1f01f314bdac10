/*
 * Passes info-change callbacks on to a LicenseAbilities object that is referenced weakly, so this
 * proxy never keeps it alive; once that object is collected, the callback does nothing.
 */
using System;

namespace TorreVio
{
	internal class LicenseAbilitiesCbProxy
		: System.IDisposable
	{
		public LicenseAbilitiesCbProxy(
			LicenseAbilities pParent)
		{
			m_parent = new System.WeakReference(pParent);
		}

		public void HandleLicenseAbilitiesInfoChange()
		{
			LicenseAbilities pLicenseAbilities = m_parent.Target as LicenseAbilities;
			if (pLicenseAbilities != null)
			{
				pLicenseAbilities.HandleInfoChangedEvent();
			}
		}

		protected virtual void Dispose(
			bool booleanArg)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private System.WeakReference m_parent;
	}
}
