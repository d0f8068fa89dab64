// Stand-in for the new DMS: the component's active data path.
namespace PeldeRel.Data
{
    public interface IDataPathManager
    {
        /// <summary>Forgets the cached active data path, so that the next read takes it anew.</summary>
        void ResetComponentActiveDataPath();

        /// <summary>The component's active data path.</summary>
        string ActiveDataPath { get; }
    }
}
