// Stand-in for the new DMS: the data layer's database connections.
namespace PeldeRel.Data
{
    public interface IConnectionController
    {
        /// <summary>Drops the open connections, so that the next use connects to the active data path.</summary>
        void ResetConnections();

        /// <summary>Closes the connections to the DMS databases, so that their files in the data path are free.</summary>
        void DetachDatabases();

        /// <summary>Attaches the DMS databases of the active data path (making them where they are new).</summary>
        void PrepareDatabases();

        /// <summary>Starts a new file database; new documents go there.</summary>
        void CreateNewFileDatabase();
    }
}
