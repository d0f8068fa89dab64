// Stand-in for the new DMS: the data layer's database connections.
namespace PeldeRel.Data
{
    public interface IConnectionController
    {
        /// <summary>Drops the open connections, so that the next use connects to the active data path.</summary>
        void ResetConnections();
    }
}
