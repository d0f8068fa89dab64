/*
 * The document-type groups of the PEA matching database (smartfix.DOKTYP_GRUPPEN) for the mapping pages.
 */
using System.Collections.Generic;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Business
{
    /// <summary>
    /// The attribute names IDocTypeGroupManager as the service type, and the constructor below
    /// receives its controller as a service dependency.
    /// </summary>
    [Service(typeof(IDocTypeGroupManager))]
    public class DocTypeGroupManager : IDocTypeGroupManager
    {
        private readonly IDocTypeGroupController docTypeGroupController;

        [InjectionConstructor]
        public DocTypeGroupManager([ServiceDependency] IDocTypeGroupController docTypeGroupController)
        {
            // Stored without a null check, so a missing controller surfaces as a
            // NullReferenceException on the first GetDocumentTypeGroups call.
            this.docTypeGroupController = docTypeGroupController;
        }

        /// <summary>
        /// Each call goes straight to the controller, with no caching or copying here; whatever
        /// list it returns, including null or an empty one, reaches the caller unchanged.
        /// </summary>
        public IList<DocumentTypeGroup> GetDocumentTypeGroups() => this.docTypeGroupController.GetDocTypeGroups();
    }
}
