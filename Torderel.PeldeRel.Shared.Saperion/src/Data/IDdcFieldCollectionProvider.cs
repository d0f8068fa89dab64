/*
 * The field definitions (DDC) of an archive: its fields by archive name, or null where the archive has none.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IDdcFieldCollectionProvider
    {
        IEnumerable<IDdcField> GetFieldCollection(string archiveName);
    }
}
