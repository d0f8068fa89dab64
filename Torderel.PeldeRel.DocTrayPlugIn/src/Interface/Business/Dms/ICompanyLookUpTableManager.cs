/*
 * Keeps bound lists of DMS fields in step with a company's lookup tables. The targets are
 * BindingList instances, so changes to them reach any bound controls.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms
{

    /// <summary>
    /// Handles the look up tables of a company.
    /// </summary>
    public interface ICompanyLookUpTableManager
    {
        /// <summary>
        /// Refreshes the look up table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="companyNumber">The company number.</param>
        /// <param name="itemDictionary">The item dictionary.</param>
        /// <param name="boundList">The bound list.</param>
        void RefreshLookUpTable(string tableName, string companyNumber, IDictionary<string, IList<IDmsBaseField>> itemDictionary, System.ComponentModel.BindingList<IDmsBaseField> boundList);
        /// <summary>
        /// Takes the bound currentList and a newList and returns nothing, so any change has to
        /// happen on currentList itself.
        /// </summary>
        void RefreshMultiSelectField(System.ComponentModel.BindingList<IDmsBaseField> currentList, IList<IDmsBaseField> newList);
    }

}
