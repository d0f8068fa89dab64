/*
 * The application a context belongs to: none, the main form, the archive mass import.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum ApplicationContext
    {
        None = 0,
        MainForm = 1,
        ArchiveMassImport = 2
    }
}
