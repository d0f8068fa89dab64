/*
 * Stores, reads and deletes inspection results by key within the data path given by dataPathId.
 */
namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IInspectionsController
    {
        T GetResult<T>(string key, int dataPathId) where T : class;

        void StoreResult(string key, object inspection, int dataPathId);

        void DeleteResult(string key, int dataPathId);
    }
}
