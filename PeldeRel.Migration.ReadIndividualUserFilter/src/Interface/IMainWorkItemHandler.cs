/*
 * Contract for writing the converted condition rows out as a CSV file.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.ReadIndividualUserFilter.Interface
{
    public interface IMainWorkItemHandler
    {
        void SaveAsCsv(IList<QueryConditionEntry> queryConditionEntries);
    }
}
