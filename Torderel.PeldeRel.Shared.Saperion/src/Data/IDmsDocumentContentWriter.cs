/*
 * Declares one operation that writes a native document's content under the given path and returns
 * a sequence of strings.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IDmsDocumentContentWriter
    {
        IEnumerable<string> WriteDocumentContentToDisk(IDocument saperionDocument, string path);
    }
}
