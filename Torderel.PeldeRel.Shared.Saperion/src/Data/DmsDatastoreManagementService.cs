/*
 * The datastore queries of the legacy adapter (TorriRio.CDBTables). GetFieldValues: the values a text field holds in a
 * table, each once in the order met, read through the registered Saperion application's SelectSql cursor (empty
 * condition = every document of the table) as 046's lookup-table field handler reads its cursor.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Data;

namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    [DmsService(typeof(IDmsDatastoreManagementService))]
    public class DmsDatastoreManagementService : IDmsDatastoreManagementService
    {
        public bool GetArchiveNumbers(string archiveName, int countNumbers, out IReadOnlyCollection<string> resultingList)
        {
            // Nothing in the repo says where an archive's running numbers are kept or counted: no numbers, no success.
            resultingList = null;
            return false;
        }

        public bool GetFieldValues(string tableName, string fieldName, out IReadOnlyCollection<string> fieldValues)
        {
            fieldValues = null;
            var application = DmsServiceProvider.GetService<ISaperionApplication>();
            if (application == null)
            {
                return false;
            }

            var values = new List<string>();
            using (var cursor = application.SelectSql(tableName, string.Empty))
            {
                var count = cursor.Count;
                cursor.First();
                for (var index = 0; index < count; index++)
                {
                    var value = cursor.Document?.GetProperty(fieldName);
                    if (!string.IsNullOrEmpty(value) && !values.Contains(value))
                    {
                        values.Add(value);
                    }

                    cursor.Next();
                }
            }

            fieldValues = values;
            return true;
        }
    }
}
