using System;

namespace TorreVio
{
	/// <summary>
	/// The license of a server, readable once the session is logged in; the native side reports a
	/// change through the proxy.
	/// </summary>
	internal class LicenseAbilities
		: ILicenseAbilities
	{
		public LicenseAbilities(
			Invoker invoker,
			Galrarel.NvrServer pServer)
		{
			this.m_invoker = invoker;
			this.m_pServer = pServer;
			this.m_pCbProxy = new LicenseAbilitiesCbProxy(this);
			pServer.LicenseProxy = this.m_pCbProxy;
		}

		#region Properties

		public virtual bool Valid
		{
			get { return this.m_pServer.Authenticated; }
		}

		public virtual ServerClass Class
		{
			get { return (ServerClass)Enum.Parse(typeof(ServerClass), this.m_pServer.License["class"]); }
		}

		public virtual string VendorId
		{
			get { return this.m_pServer.License["vendor"]; }
		}

		#endregion Properties

		#region Events

		public virtual event VoidHandler InfoChanged;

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
		/// A feature the license does not name counts zero.
		/// </summary>
		public virtual ushort GetFeatureCount(
			LicenseAbility ability)
		{
			ushort count;
			return ushort.TryParse(this.m_pServer.License[ability.ToString()], out count) ? count : (ushort)0;
		}

		public void HandleInfoChangedEvent()
		{
			this.m_invoker.BeginInvoke((System.Windows.Forms.MethodInvoker)this.raise_InfoChanged);
		}

		#endregion Publics

		#region Members

		private readonly Invoker m_invoker;
		private readonly Galrarel.NvrServer m_pServer;
		private readonly LicenseAbilitiesCbProxy m_pCbProxy;

		#endregion Members
	}
}
