// Stand-in for the new DMS: the documents of the business layer (the indexing layer's document manager: counts and the
// imports of the classic export XML).
namespace PeldeRel.Business.Indexing
{
    using PeldeRel.Business.Retrieval;

    public interface IDocumentManager
    {
        int GetDocumentCount(IQueryConditions queryConditions, bool withDeleted = false);

        /// <summary>The document of that guid, or null.</summary>
        DmsDocument GetDocument(System.Guid uniqueDocumentId);

        /// <summary>Imports a packet's documents (the classic export's XmlDokumentliste); deltaDate is the latest change date among them.</summary>
        void ImportXmlDocuments(string fileName, bool importRevisions, bool withBlackmarker, bool createTasks, out System.DateTime deltaDate);

        /// <summary>Second pass over a packet: the documents' files (XH entries) from the packet's media folder.</summary>
        void ImportXhDocs(string fileName);

        void ImportXmlAblagerahmen(string fileName, bool deleteArp, bool withDocumentIndex);

        void ImportXmlAblagerahmenDomainChanger(string fileName);

        void ImportXmlDocumentStates(string fileName);

        void ImportXmlInvoiceStates(string fileName);

        void ImportXmlSecurityArea(string fileName);

        void ImportXmlEmployees(string fileName);

        void ImportXmlMandanten(string fileName);

        void ImportXmlUsers(string fileName);

        void ImportXmlDeleted(string folder, string name, bool clear);

        void ImportXmlDatenqualitaet(string folder, string name);
    }
}
