using System;

namespace TorreVio
{
	#region Implementation

	/// <summary>
	/// Holds one native transaction handle and releases it on Dispose.
	/// </summary>
	internal class Transaction : ITransaction, IDisposable
	{

		protected readonly Owl.rt m_pNativeTransaction;


		#region IDisposable

		/// <summary>
		/// The handle is released only when disposing is true; a false call releases nothing here.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					m_pNativeTransaction.Dispose();
				}
				finally
				{
				}
			}
		}

		/// <summary>
		/// Standard dispose pattern: release the handle first, then suppress finalization so a
		/// finalizer never runs on it again.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion // IDisposable

	}

	#endregion // Implementation

}
