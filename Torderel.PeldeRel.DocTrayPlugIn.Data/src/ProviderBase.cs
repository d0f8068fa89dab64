// The document tray plug-in's own (project's own), written from its caller (002's company mask, which builds the
// archive attributes of a document to file): the attributes every archive data provider adds, named as the archive's
// document table names them (stubs/SqlServer/schemas/DMSDB.sql, I_ARCHIV: UNIQUE_DOK_ID, ERSTELL_DATUM).
namespace Torderel.PeldeRel.DocTrayPlugIn.Data
{
    using System;
    using System.Collections.Generic;
    using Torderel.PeldeRel.DocTrayPlugIn.Interface.Common;

    public abstract class ProviderBase
    {
        /// <summary>The document's unique id, where one is given.</summary>
        public static void AddGuid(Guid? documentGuid, IDictionary<string, string> attributes)
        {
            if (documentGuid.HasValue)
            {
                attributes["UNIQUE_DOK_ID"] = documentGuid.Value.ToString();
            }
        }

        /// <summary>The creation date of the archive entry: now, as a DMS date.</summary>
        public static void AddAttributesCreationDateTime(IDictionary<string, string> attributes)
        {
            attributes["ERSTELL_DATUM"] = DateTimeHelper.ToDmsDateString(DateTime.Now);
        }
    }
}
