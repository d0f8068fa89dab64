namespace PeldeRel.Migration.Wizard.Configure.Interface.BusinessObjects
{
	/// <summary>
	/// Indicates whether a time schedule or a schedule file is installed or not
	/// </summary>
	public enum EnableScheduleResult
	{
		/// <summary>
		/// Successfully finished
		/// </summary>
		Success,

		/// <summary>
		/// Schedule is invalid.
		/// Either an exception occurred or the time slots are not valid
		/// </summary>
		ScheduleInvalid,

		/// <summary>
		/// Schedule is empty.
		/// Indicates that no time file or no time slots defined 
		/// </summary>
		ScheduleEmpty,

		/// <summary>
		/// Schedule file does not exist
		/// </summary>
		FileNotExisting,

		/// <summary>
		/// Access to this folder is not allowed.
		/// Folder exists but access to this folder is not allowed by user account
		/// </summary>
		FileNotAccessible,
	}
}
