// Stand-in for the new DMS: the base layer's database connections (the one the migration's work items resolve).
namespace PeldeRel.Base.Interface.Data
{
    using PeldeRel.HelperLibrary.Interface.Data;

    public interface IConnectionController
    {
        /// <summary>A new open connection to the document database (DOKORG) of the active data path; closed on Dispose.</summary>
        IConnectionHandler CreateDocumentConnection();

        /// <summary>The number of the file database new documents go to.</summary>
        int GetCurrentFileDbIndex();
    }
}
