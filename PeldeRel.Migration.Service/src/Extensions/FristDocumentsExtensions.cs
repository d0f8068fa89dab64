/*
 * Turns FristDocumentsDms items into their remote counterparts, one new object per item, and
 * collects them in source order into a RemoteFristDocumentsDmsCollection.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions;

public static class FristDocumentsExtensions
{
    public static RemoteFristDocumentsDmsCollection ConvertToRemoteFristDocumentsDmsCollection(this IList<FristDocumentsDms> fristDocumentsList)
    {
        // A null list is rejected by the guard and an empty list yields an empty collection; a
        // null element is rejected by the guard in ConvertToRemoteFristDocumentsDms.
        Guard.ArgumentNotNull(fristDocumentsList, nameof(fristDocumentsList));

        var remoteFristDocumentsDmsCollection = new RemoteFristDocumentsDmsCollection();
        foreach (var fristDocumentsDms in fristDocumentsList)
        {
            var remoteFristDocumentsDms = fristDocumentsDms.ConvertToRemoteFristDocumentsDms();
            remoteFristDocumentsDmsCollection.Add(remoteFristDocumentsDms);
        }

        return remoteFristDocumentsDmsCollection;
    }

    public static RemoteFristDocumentsDms ConvertToRemoteFristDocumentsDms(this FristDocumentsDms fristDocumentsDms)
    {
        Guard.ArgumentNotNull(fristDocumentsDms, nameof(fristDocumentsDms));

        // Description is read through a cast to OptionalMigrationWorkType, while all other fields
        // are copied from the object directly.
        return new RemoteFristDocumentsDms
        {
            DokuNr = fristDocumentsDms.DokuNr,
            Description = ((OptionalMigrationWorkType)fristDocumentsDms).Description,
            MandantenName = fristDocumentsDms.MandantenName,
            MandantenNummer = fristDocumentsDms.MandantenNummer,
            Date = fristDocumentsDms.Date
        };
    }
}
