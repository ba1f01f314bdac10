/*
 * Wraps an Owl.rt object and exposes it through ITransaction. Each property reads the matching
 * member of m_pNativeTransaction on every access, with TransactionStart and TransactionEnd taken
 * from Start and End. Dispose(true) disposes the wrapped object, while Dispose(false) does
 * nothing.
 */
using System;

namespace TorreVio
{
	#region Implementation

	internal class Transaction : ITransaction, IDisposable
	{

		protected readonly Owl.rt m_pNativeTransaction;

		public Transaction(Owl.rt pNativeTransaction)
		{
			this.m_pNativeTransaction = pNativeTransaction;
		}

		public virtual string TextSourceId
		{
			get { return this.m_pNativeTransaction.TextSourceId; }
		}

		public virtual string TextSourceName
		{
			get { return this.m_pNativeTransaction.TextSourceName; }
		}

		public virtual DateTime TransactionStart
		{
			get { return this.m_pNativeTransaction.Start; }
		}

		public virtual DateTime TransactionEnd
		{
			get { return this.m_pNativeTransaction.End; }
		}

		public virtual System.Collections.Generic.List<ITransactionLine> Lines
		{
			// Returns the list obtained from the wrapped object directly; this class makes no copy
			// of its own.
			get { return this.m_pNativeTransaction.Lines; }
		}

		#region IDisposable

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

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion // IDisposable

	}

	#endregion // Implementation

}
