namespace TorreVio
{
	/// <summary>
	/// How GalrarelSdkImpl.CreateInstance starts the SDK: the SDK version the caller was built
	/// against, whether the servers the native half knows of are added at once, and whether it runs
	/// in a service rather than a GUI.
	/// </summary>
	public class SdkInitParams
	{
		private readonly int m_sdkMajorVersion;
		private readonly int m_sdkMinorVersion;

		public SdkInitParams(
			int sdkMajorVersion,
			int sdkMinorVersion)
		{
			this.m_sdkMajorVersion = sdkMajorVersion;
			this.m_sdkMinorVersion = sdkMinorVersion;
		}

		public bool AutoDiscoverNvrs { get; set; }

		public bool ServiceMode { get; set; }
	}
}
