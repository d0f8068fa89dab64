/*
 * Opens a help-center article by starting an external help program with an XML request that
 * carries the article's document number. OpenLink builds the request, and StartLexInform checks
 * the folder given to the constructor, finds the executable in it and starts it. When the folder
 * or the program is missing, nothing is started or shown and no exception is thrown.
 */
namespace PeldeRel.Extensions.Scanning
{
    using System.Diagnostics;
    using System.IO;

    using Torderel.Framework.Diagnostics;



    public sealed class HelpFacade
    {
        public HelpFacade(string progPathHelp)
        {
            this.ProgPathHelp = progPathHelp;
        }

        private string ProgPathHelp { get; set; }

        public void OpenLink(int documentNumber)
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, documentNumber))
            {
                // For documentNumber 4711 the request reads
                // <RequestData><DocumentNumbers><DocumentNumber>4711</DocumentNumber></DocumentNumbers><Help-Center>true</Help-Center></RequestData>.
                string xmlString = string.Format("<RequestData><DocumentNumbers><DocumentNumber>{0}</DocumentNumber></DocumentNumbers><Help-Center>true</Help-Center></RequestData>", documentNumber);
                StartLexInform(xmlString);
            }
        }

        private void StartLexInform(string xmlString)
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, xmlString))
            {
                if (string.IsNullOrEmpty(ProgPathHelp) || !Directory.Exists(this.ProgPathHelp))
                {
                    return;
                }

                string programPath = Path.Combine(ProgPathHelp, "Torderel.Lexinform.LexConPro.exe");
                if (!File.Exists(programPath))
                {
                    return;
                }

                // The XML is wrapped in double quotes so that it reaches the program as one
                // command-line argument, and the program runs with its own folder as working
                // directory.
                var startInfo = new ProcessStartInfo(programPath)
                {
                    WorkingDirectory = this.ProgPathHelp,
                    Arguments = !string.IsNullOrEmpty(xmlString) ? "\"" + xmlString + "\"" : string.Empty
                };

                Process.Start(startInfo);
            }
        }
    }
}
