/*
 * Turns a plain text file into an Aspose.Words document with one paragraph per line of text.
 */
using System.IO;
using Aspose.Words;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.ConverterService.OfficeConverters
{
    public static class AsposeTxtConverterAdapter
    {
        public static Document BuildDocumentFromText(string fileName)
        {
            var builder = new DocumentBuilder();
            using (Torderel.Framework.Diagnostics.RealTimeTracing.TraceScope ts =
                new Torderel.Framework.Diagnostics.RealTimeTracing.TraceScope(AsposeTxtConverterAdapterModule.BuildDocumentFromText, "Reads file and builds aspose document"))
            {
                // EncodingHelper supplies the reader for the file. ReadLine strips line endings
                // and Writeln adds a paragraph break after each line, so a three-line file gives
                // three paragraphs and an empty file adds no text.
                using (StreamReader sr = EncodingHelper.GetTextReader(fileName))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        builder.Writeln(line);
                    }
                }
            }


            return builder.Document;
        }
    }
}
