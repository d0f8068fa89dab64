/*
 * Summarizes one plug-in's migration: the application name, an overall success flag and the
 * results for each data path.
 */
using System.Collections.Generic;
using System.Linq;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDdmaMigrationPlugInResult
    {
        private IList<RemoteDdmaMigrationDataPathResult> _dataPathResults;

        public string ApplicationName { get; set; }

        public bool Succeeded { get; set; }

        public IList<RemoteDdmaMigrationDataPathResult> DataPathResults
        {
            get { return _dataPathResults ?? (_dataPathResults = new List<RemoteDdmaMigrationDataPathResult>()); }
            // Assigning the list recomputes Succeeded as true only when every entry succeeded. An
            // empty list gives true. Null does too, because the getter then creates an empty list.
            set
            {
                _dataPathResults = value;
                // Items added to the list after this assignment do not update Succeeded; only the
                // setter recalculates it.
                Succeeded = DataPathResults?.All(x => x.Succeeded) ?? false;
            }
        }
    }
}
