/*
 * List of e-mail addresses; AddNew appends an empty MailInfo at the end and returns it.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System.Collections.ObjectModel;
	#endregion

	public class MailInfoCollection : Collection<IMailInfo>, IMailInfoCollection
	{
		#region Public Methods

		public IMailInfo AddNew()
		{
			IMailInfo mailInfo = new MailInfo();
			this.Add(mailInfo);
			return mailInfo;
		}

		#endregion
	}
}
