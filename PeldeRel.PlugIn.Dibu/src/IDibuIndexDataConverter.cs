namespace PeldeRel.PlugIn.Dibu
{
    using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;

    /// <summary>Turns DIBU index data into posting data for the accounting program and into viewer data.</summary>
    public interface IDibuIndexDataConverter
    {
        IDocumentData ConvertToDocumentData(DibuIndexData dibuIndexData);

        IDibuViewerData ConvertToViewerData(DibuIndexData dibuIndexData);
    }
}
