/*
 * The file through which the viewer hands a print job to the print service: the document's parts
 * as print-service arguments, written to a temp file whose name is made once per instance.
 */
using System;
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.DocumentViewer.Utils.FileSystem;

namespace Torderel.DocumentViewer.Utils
{
    public class PrintServiceConfigFile : IPrintServiceConfigFile
    {
        private readonly Func<string, string> _filepathGenerator;
        private readonly IFileWrapper _fileWrapper;
        private readonly IPrintServiceArguments _printServiceArguments;
        /// <summary>
        /// This stays null until GetFilename first runs; after that it holds the one path this
        /// instance writes to and reports.
        /// </summary>
        private string _filename;

        public PrintServiceConfigFile()
            : this(new PrefixFilepathGenerator("PrintService_").Generate, new FileWrapper(), new PrintServiceArguments())
        {
        }

        public PrintServiceConfigFile(Func<string, string> filepathGenerator, IFileWrapper fileWrapper, IPrintServiceArguments printServiceArguments)
        {
            _filepathGenerator = filepathGenerator;
            _fileWrapper = fileWrapper;
            _printServiceArguments = printServiceArguments;
        }

        public IEnumerable<FileTypeAndPath> Read(string pathToConfigFile)
        {
            // Read loads the whole file and passes the text to the arguments parser, so it expects
            // a file in the shape that Write produces.
            return _printServiceArguments.Parse(_fileWrapper.ReadAllText(pathToConfigFile));
        }

        public string GetFilename()
        {
            // The generator is called only once, with the .cfg extension; later calls return the
            // cached path, so Write and any later GetFilename agree on the file.
            return _filename ?? (_filename = _filepathGenerator(".cfg"));
        }

        public void Write(IDocument documentToPrint)
        {
            // Every part is added, whether printable or not; the arguments object decides the type
            // recorded for each entry.
            foreach (var documentPart in documentToPrint.DocumentParts)
            {
                _printServiceArguments.Add(documentPart);
            }
            // The built argument string is written in one step to the cached path from
            // GetFilename.
            _fileWrapper.WriteAllText(GetFilename(), _printServiceArguments.Build());
        }
    }
}
