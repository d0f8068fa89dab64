/*
 * Prints a document through the print service program: writes the print job's config file and
 * starts the program (PathConstants.PrintServiceHostApplication) with that file's path.
 */
using System;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.FileSystem;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.Utils
{
    /// <summary>
    /// Print wires the job-file writer and the process starter together; either can be passed in,
    /// and the parameterless constructor supplies the real ones.
    /// </summary>
    public class PrintProcessHelper
    {
        /// <summary>
        /// Print uses this one instance both to write the job file and to get its path, so the path
        /// handed to the program is the file that was just written.
        /// </summary>
        private readonly IPrintServiceConfigFile _printServiceConfigFile;
        /// <summary>
        /// This delegate is called with the program path first and the argument string second. The
        /// parameterless constructor passes ProcessWrapper.CreateAndStart; passing another delegate
        /// lets the call be observed without starting a process.
        /// </summary>
        private readonly Action<string, string> _createAndStartProcess;

        public PrintProcessHelper() : this(new PrintServiceConfigFile(), ProcessWrapper.CreateAndStart)
        {
        }

        public PrintProcessHelper(IPrintServiceConfigFile printServiceConfigFile, Action<string, string> createAndStartProcess)
        {
            _printServiceConfigFile = printServiceConfigFile;
            _createAndStartProcess = createAndStartProcess;
        }

        public void Print(IDocument document)
        {
            using (var traceScope = new TraceScope(PrintProcessHelperModule.Print, "Print"))
            {
                _printServiceConfigFile.Write(document);
                // The config path is wrapped in double quotes so that a path with spaces reaches
                // the program as one argument. For example, C:\Temp dir\x.cfg becomes "C:\Temp
                // dir\x.cfg".
                _createAndStartProcess(PathConstants.PrintServiceHostApplication, "\"" + _printServiceConfigFile.GetFilename() + "\"");
                // This line is reached only when writing the file and starting the program both
                // return without throwing.
                traceScope.Done();
            }
        }
    }
}
