/*
 * What a tray data provider brought in: the files it put into the tray's import folder and the documents it could not
 * take, with the reason, and the outside metadata that came with a file (by its path), which the tray turns into the
 * document's index data. Written from its callers in 013.
 */
namespace PeldeRel.Dokumentekorb.Communication.Interface
{
    using System.Collections.Generic;

    public class TransferResult
    {
        public IList<string> TransferredFiles { get; } = new List<string>();

        public IList<string> Errors { get; } = new List<string>();

        public bool Canceled { get; set; }

        public IDictionary<string, PeldeRel.Dokumentekorb.Public.IExternalMetadataContainer> Metadata { get; } = new Dictionary<string, PeldeRel.Dokumentekorb.Public.IExternalMetadataContainer>();
    }
}
