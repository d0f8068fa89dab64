/*
 * Builds an .eml draft that lists every part of a document as an attachment and opens it in the
 * default application. File naming, writing, opening, error reporting and MIME lookup are all
 * injected as delegates. Failures are reported through the error delegate instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Utils.FileManagement;

namespace Torderel.DocumentViewer.Controls.Mailing
{
    internal class EmlHelper
    {
        private readonly Func<string, string> _filepathGenerator;
        private readonly Action<string, ICollection<Attachment>> _emailWriter;
        private readonly Action<string> _openInDefaultApp;
        private readonly Action<string> _onError;
        private readonly Func<IDocumentPart, string> _getDocumentFilename;
        private readonly Func<string, string> _getMimeType;
        
        /// <summary>
        /// The viewer's own wiring: a temp .eml path, the EML writer, the default application,
        /// a message box on errors, the part's file and the MIME type of its name.
        /// </summary>
        internal EmlHelper()
            : this(
                PrefixFilepathGenerator.FromEmptyPrefix().Generate,
                EmlWriter.WriteToFile,
                path => System.Diagnostics.Process.Start(path),
                DefaultOnErrorAction,
                FileManagerBase.GetPathToFileFromActiveDocumentPart,
                MimeTypeHelper.GetMimeType)
        {
        }

        internal EmlHelper(
            Func<string, string> filepathGenerator, 
            Action<string, ICollection<Attachment>> emailWriter, 
            Action<string> openInDefaultApp,
            Action<string> onError,
            Func<IDocumentPart, string> getDocumentFilename, 
            Func<string, string> getMimeType)
        {
            _filepathGenerator = filepathGenerator;
            _emailWriter = emailWriter;
            _openInDefaultApp = openInDefaultApp;
            _onError = onError;
            _getDocumentFilename = getDocumentFilename;
            _getMimeType = getMimeType;
        }

        private static void DefaultOnErrorAction(string errorText)
        {
            System.Windows.MessageBox.Show(
                string.Format("Der Vorgang \"Als E-Mail senden\" konnte nicht nicht ordnungsgemäß abgeschlossen werden!\n\nAbbruch mit Fehler: {0}", errorText),
                "Fehler beim Vorgang \"Als E-Mail senden\"");
        }

        public void SendDocumentAsEmail(IDocument document)
        {
            using (var traceScopeE = new DispatchedTraceScope(OpCodes.EmlHelperModule.SendDocumentAsEmail, string.Format("document: {0}", document)))
            {
                // The path is generated before the document is validated, so the generator runs
                // even when the document is rejected.
                var filepath = _filepathGenerator.Invoke(".eml");

                // A null document, a null part list or an empty one ends here with an error
                // report, and nothing is written.
                if (document == null || document.DocumentParts == null || !document.DocumentParts.Any())
                {
                    _onError.Invoke("Document structure is invalid");
                    return;
                }

                try
                {
                    // The query is lazy and runs inside ToList below, so exceptions from the
                    // filename or MIME delegates are caught as well. For a part whose file is
                    // report.pdf in a temp folder, the attachment gets that full path, the name
                    // report.pdf, and the type _getMimeType returns for report.pdf.
                    var attachments = document.DocumentParts
                        .Select(_getDocumentFilename)
                        .Select(pathToFile => new { pathToFile, filename = Path.GetFileName(pathToFile) })
                        .Select(d => new { d, mimeType = _getMimeType.Invoke(d.filename) })
                        .Select(d => new Attachment(d.d.pathToFile, d.d.filename, d.mimeType));

                    _emailWriter.Invoke(filepath, attachments.ToList());

                    // The draft is opened only after the writer returns without throwing.
                    _openInDefaultApp.Invoke(filepath);
                }
                catch (Exception e)
                {
                    // The error text contains the exception type and message, and the full
                    // exception goes to the trace scope.
                    var errorText = $"Error while generating eml file ({e.GetType()}): {e.Message}";
                    traceScopeE.TraceError(e);
                    _onError.Invoke(errorText);
                }
            }
        }
    }
}
