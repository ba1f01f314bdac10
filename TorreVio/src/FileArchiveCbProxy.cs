/*
 * Adds an info-change callback to the data-store proxy and delivers it only when the weakly held
 * store is still alive and is a FileArchive.
 */
namespace TorreVio
{
	internal class FileArchiveCbProxy
		: DataStoreCbProxy
	{
		public FileArchiveCbProxy(
			DataStore pParent)
			: base(pParent)
		{
		}

		public void HandleFileArchiveInfoChange()
		{
			FileArchive pFileArchive = m_parent.Target as FileArchive;
			if (pFileArchive != null)
			{
				pFileArchive.HandleInfoChangedEvent();
			}
		}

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
