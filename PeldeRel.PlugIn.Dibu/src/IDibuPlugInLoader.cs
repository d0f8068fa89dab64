namespace PeldeRel.PlugIn.Dibu
{
    /// <summary>Loads the DMS and viewer plug-in packages of DIBU on demand.</summary>
    public interface IDibuPlugInLoader
    {
        void LoadDocumentManagement();

        void LoadViewer();
    }
}
