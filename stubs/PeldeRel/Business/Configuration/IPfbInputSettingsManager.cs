// Stand-in for the new DMS: the input settings of the post box (PA): finished status and read-only state.
namespace PeldeRel.Business.Configuration
{
    public interface IPfbInputSettingsManager
    {
        void StoreFinishedStatusOnPA(bool statusFinishedOnPa);
        void StoreReadOnlyDocumentStateOnPA(bool readOnlyOnPa);
    }
}
