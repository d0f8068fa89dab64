/*
 * Releases memory and shuts the hosting application down.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDmsFinalizeHelper
    {
        void TriggerGarbageCollection();

        void ShutdownApplication();
    }
}
