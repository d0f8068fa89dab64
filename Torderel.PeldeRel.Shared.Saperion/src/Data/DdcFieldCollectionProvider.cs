/*
 * The field definitions (DDC) of an archive as the Saperion client of the registered Saperion application holds them
 * (in its session): each field's name and, for a lookup field, its lookup table's definition and column; null where
 * the client has no definition of that name.
 */
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Extensions;

namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    [DmsService(typeof(IDdcFieldCollectionProvider))]
    public class DdcFieldCollectionProvider : IDdcFieldCollectionProvider
    {
        public IEnumerable<IDdcField> GetFieldCollection(string archiveName)
        {
            var application = DmsServiceProvider.GetService<ISaperionApplication>();
            var client = (Com.Saperion.LowLevel.SaperionApplication)application?.AsNativeObjectSupplier().NativeObject;
            return client?.GetDDCFields(archiveName)?
                .Select(field => new DdcField(field.GetName(), field.GetHasLookupTable(), field.GetLookupTableDef(), field.GetLookupTableField()))
                .ToList();
        }

        private sealed class DdcField : IDdcField
        {
            public DdcField(string name, bool hasLookupTable, string lookupTableDef, string lookupTableField)
            {
                Name = name;
                HasLookupTable = hasLookupTable;
                LookupTableDef = lookupTableDef;
                LookupTableField = lookupTableField;
            }

            public string Name { get; }

            public bool HasLookupTable { get; }

            public string LookupTableDef { get; }

            public string LookupTableField { get; }
        }
    }
}
