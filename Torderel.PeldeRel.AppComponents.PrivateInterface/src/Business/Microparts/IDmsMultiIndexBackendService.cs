/*
 * Writes one set of index values to the documents of the multi-index request, reporting progress per document.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    public interface IDmsMultiIndexBackendService
    {
        void Initialize();

        IReadOnlyCollection<MultiIndexResultDocument> ExecuteMultiIndexing(IReadOnlyCollection<MultiIndexValueField> indexFields, IProgress<int> progress, CancellationToken cancellationToken);

        void Reset();
    }
}
