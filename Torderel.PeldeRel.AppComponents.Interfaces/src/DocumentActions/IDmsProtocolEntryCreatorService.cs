/*
 * Declares a service that prepares protocol entries for a document, or directly from a context and
 * an xhDoc string, and that turns an exception into protocol message text.
 */
using System;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DocumentActions
{
    public interface IDmsProtocolEntryCreatorService
    {
        IDataQualityInfo PrepareProtocolEntryForDocuments(IDmsDocument dmsDocument, string documentContext);
        IDataQualityInfo PrepareProtocolEntryForNativeDocumentsDirectly(string documentContext, string xhDoc);
        string CreateProtocolMessageByException(Exception exception);
    }
}
