// Stand-in for the new DMS: the automatic actions queued for documents.
namespace PeldeRel.Business
{
    public interface IAutoActionManager
    {
        /// <summary>Queues the full-text action for every document.</summary>
        void InsertFullTextAutoActionForAllDocuments();
    }
}
