/*
 * Keeps only a weak reference to a Requestor, so holding this proxy never prevents that requestor
 * from being collected.
 */
using System;

namespace TorreVio
{
	internal class RequestorCbProxy
		: IDisposable
	{
		public RequestorCbProxy(
			Requestor pParent)
		{
			this.m_parent = new System.WeakReference(pParent);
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
