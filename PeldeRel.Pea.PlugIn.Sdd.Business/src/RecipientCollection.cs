/*
 * Ordered list of recipients; AddNew creates an empty Recipient, appends it at the end and returns
 * it for filling.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System.Collections.ObjectModel;

	#endregion

	public class RecipientCollection : Collection<IRecipient>, IRecipientCollection
	{
		#region Public Methods

		public IRecipient AddNew()
		{
			IRecipient recipient = new Recipient();
			this.Add(recipient);
			return recipient;
		}
		
		#endregion
	}
}
