namespace PeldeRel.PlugIn.Dibu
{
    using System.Collections.Generic;

    /// <summary>Reads the entries of a DIBU import index file.</summary>
    public interface IImportDataReader
    {
        IEnumerable<DibuImportData> ReadImportData(string path);
    }
}
