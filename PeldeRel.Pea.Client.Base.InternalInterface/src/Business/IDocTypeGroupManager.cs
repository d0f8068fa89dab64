using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using System.Collections.Generic;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// DocTypeGroupManager von DocTypeGroups.xml (ehemals LookUpTables.xml)
    /// </summary>
    public interface IDocTypeGroupManager
    {
        /// <summary>
        /// Alle DokType
        /// </summary>
        IList<DocumentTypeGroup> GetDocumentTypeGroups();
    }
}
