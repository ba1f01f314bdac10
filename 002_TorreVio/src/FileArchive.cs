namespace TorreVio
{
	/// <summary>
	/// A wrapper around a FileArchive object.  Applications can register to
	/// receive notifications about a FileArchive object through this interface.
	/// </summary>
	internal class FileArchive
		: DataStore
		, IFileArchive
	{
		#region Events

		//-------------------------------------------------------------------------
		// The event to register a callback that will be invoked whenever information
		// in this object is updated.
		public virtual event VoidHandler InfoChanged;

		/// <summary>
		/// The handler is copied to a local so a concurrent unsubscribe cannot null it between the
		/// check and the call.
		/// </summary>
		protected virtual void raise_InfoChanged()
		{
			VoidHandler handler = this.InfoChanged;
			if (handler != null)
			{
				handler();
			}
		}

		#endregion Events

		#region Publics

		/// <summary>
		/// The event is raised asynchronously on the Invoker's thread rather than on the native
		/// callback thread.
		/// </summary>
		public void HandleInfoChangedEvent()
		{
			this.Invoker.BeginInvoke((System.Windows.Forms.MethodInvoker)RaiseInfoChangedEventGuiT_);
		}

		#endregion Publics

		#region Privates

		private void RaiseInfoChangedEventGuiT_()
		{
			raise_InfoChanged();
		}

		/// <summary>
		/// Both branches only defer to DataStore's Dispose.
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

		#endregion Privates
	}
}
