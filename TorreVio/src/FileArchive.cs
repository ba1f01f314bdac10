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
		#region Construction

		public FileArchive(
			Invoker invoker,
			Galrarel.NvrServer pNativeStore,
			string fileArchivePath)
			: base(invoker, pNativeStore)
		{
			this.m_fileArchivePath = fileArchivePath;
			this.m_pCbProxy = new FileArchiveCbProxy(this);
		}

		#endregion Construction

		#region Properties

		public virtual bool IsOpen
		{
			get { return this.Valid; }
		}

		public virtual string FileArchivePath
		{
			get { return this.m_fileArchivePath; }
		}

		#endregion Properties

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

		public virtual AvgError Close()
		{
			this.Dispose();
			return AvgError.None;
		}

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

		private readonly string m_fileArchivePath;
	}
}
