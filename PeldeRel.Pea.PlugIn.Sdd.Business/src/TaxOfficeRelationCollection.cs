/*
 * Holds a recipient's tax-office links; AddNew appends an empty TaxOfficeRelation at the end and
 * returns it for filling in place.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	#region Using Directives

	using System.Collections.ObjectModel;

	using PeldeRel.Pea.PlugIn.Sdd.Interface;
	#endregion

	public class TaxOfficeRelationCollection : Collection<ITaxOfficeRelation>, ITaxOfficeRelationCollection
	{
		#region Public Methods

		public ITaxOfficeRelation AddNew()
		{
			ITaxOfficeRelation taxOfficeRelation = new TaxOfficeRelation();
			this.Add(taxOfficeRelation);
			return taxOfficeRelation;
		}
		
		#endregion
	}
}
