/*
 * Ordered list of company structures that can add a new blank entry and return it for the caller
 * to fill in.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    /// <summary>
    /// Enthält eine Kollektion von ICompanyStructure-Objekten die die Firmenstruktur wiederspiegeln.
    /// </summary>
    public class CompanyStructureCollection : Collection<ICompanyStructure>, ICompanyStructureCollection
    {
        /// <summary>
        /// Fügt ein neues ICompanyStructureobjekt hinzu und gibt die Instanz zurück.
        /// </summary>
        /// <returns>Eine Instanz von ICompanyStructure.</returns>
        public ICompanyStructure AddNew()
        {
            ICompanyStructure newCompanyStructure = new CompanyStructure();
            // Added at the end, so the new entry is always the last item.
            base.Add(newCompanyStructure);
            return newCompanyStructure;
        }
    }
}
