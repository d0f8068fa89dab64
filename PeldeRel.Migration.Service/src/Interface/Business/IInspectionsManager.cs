/*
 * Saves, loads and deletes inspection results by string key; loading is generic and restricted to
 * reference types.
 */
namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IInspectionsManager
    {
        void SaveInspectionResult(string key, object inspection);

        T LoadInspectionResult<T>(string key) where T : class;

        void DeleteInspectionResult(string key);
    }
}
