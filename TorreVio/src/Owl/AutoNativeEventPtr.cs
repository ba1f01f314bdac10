/*
 * Holds the raw native event pointer and its deleter pointer. GetRef hands the event pointer out
 * unchanged for native calls, and Dispose(bool) calls Clear whatever the flag.
 */
using System;

namespace Owl
{
	#region Implementation

	internal partial class AutoNativeEventPtr : IDisposable
	{
		private unsafe Galrarel.db* pNative;
		private unsafe IAutoNativePtrDeleter* m_pDeleter;

		#region IDisposable

		protected virtual void Dispose(bool disposing)
		{
			Clear();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion // IDisposable


		#region Unsafe code

		unsafe public Galrarel.db* GetRef()
		{
			return pNative;
		}

		#endregion // Unsafe code

	}

	#endregion // Implementation

}
