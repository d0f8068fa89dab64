using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Data
{
    /// <summary>
    /// Controller für die Dokumentenartengruppe von DocTypeGroups.xml (ehemals LookUpTables.xml)
    /// </summary>
    public interface IDocTypeGroupController
    {
        /// <summary>
        /// Alle DokTypGruppen aus DocTypeGroups.xml lesen (ehemals LookUpTables.xml)
        /// </summary>
        /// <returns>Alle DokTypGruppen</returns>
        IList<DocumentTypeGroup> GetDocTypeGroups();
    }
}
