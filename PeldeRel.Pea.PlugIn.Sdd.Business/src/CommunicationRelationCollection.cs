/*
 * List of a recipient's contact channels; AddNew appends an empty CommunicationRelation at the end
 * and returns it so the caller can set media and number.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System.Collections.ObjectModel;
	#endregion

	public class CommunicationRelationCollection : Collection<ICommunicationRelation>, ICommunicationRelationCollection
	{
		#region Public Methods

		public ICommunicationRelation AddNew()
		{
			ICommunicationRelation communicationRelation = new CommunicationRelation();
			this.Add(communicationRelation);
			return communicationRelation;
		}
		
		#endregion
	}
}
