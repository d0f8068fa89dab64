/*
 * The classic DMS's subject catalogue ("Betreff-Knigge"): its entries as id/name pairs. Given by the classic DMS's
 * data plug-in (Torderel.PeldeRel.Data.Saperion), which is not in the repository.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.Interface.Data
{
    public interface IBetreffKniggeController
    {
        IDictionary<string, string> GetBetreffKniggeEntries();
    }
}
