namespace PeldeRel.Migration.Wizard.Configure.BusinessObjects
{
	/// <summary>
	/// Defines all possible states to install the broker service
	/// </summary>
	public enum InstallBrokerServiceResult
	{
		/// <summary>
		/// Process successfully finished
		/// </summary>
		Success,

		/// <summary>
		/// User has no admin rights
		/// No service account was changed
		/// </summary>
		ErrorNoAdminRights,

		/// <summary>
		/// No hosting server found
		/// No service account was changed
		/// </summary>
		ErrorNoHostingServer,
	}
}
