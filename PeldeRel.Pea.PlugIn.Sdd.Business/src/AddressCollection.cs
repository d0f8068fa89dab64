/*
 * List of a recipient's addresses; AddNew appends an empty Address at the end and returns it for
 * filling.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System.Collections.ObjectModel;
	#endregion

	public class AddressCollection : Collection<IAddress>, IAddressCollection
	{
		#region Public Methods

		public IAddress AddNew()
		{
			IAddress address = new Address();
			this.Add(address);
			return address;
		}
		
		#endregion
	}
}
