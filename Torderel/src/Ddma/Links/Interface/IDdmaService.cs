/*
 * Contract for looking up one document as link data, listing a client's document IDs per area, and
 * opening a document.
 */
using System.Collections.Generic;
using TORDEREL.DMS.Interop.DVBSTDDDMA001;

namespace Torderel.Ddma.Links.Interface
{
    public interface IDdmaService
    {
        DocumentLinkData GetDocument(string uniqueDocId);

        IList<string> GetDocumentGuids(string client, EnumBereiche bereich);

        void OpenDocument(string uniqueDocId);
    }
}
