/*
 * Routes native info-change callbacks to an Entity held by weak reference, so the proxy neither
 * keeps the entity alive nor calls it after collection.
 */
using System;

namespace TorreVio
{
	internal class EntityCbProxy
		: IDisposable
	{
		public EntityCbProxy(
			Entity pParent)
		{
			this.m_parent = new System.WeakReference(pParent);
		}

		public void HandleEntityInfoChange()
		{
			Entity entity = m_parent.Target as Entity;
			if (entity != null)
			{
				entity.HandleInfoChangedEvent();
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

		protected System.WeakReference m_parent;
	}
}
