/*
 * Assigns a new document part to the viewer. A non-null part is opened, wrapped as the active
 * document and has its first page activated later on the dispatcher; null only clears the active
 * document. Afterwards viewer selection is re-enabled unless transfer blocking is set, and
 * listeners are notified in either case.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Torderel.DocumentViewer.Contracts.Callbacks;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.Controls.Constants;
using Torderel.DocumentViewer.Contracts.Controls.EventArgs;
using Torderel.DocumentViewer.Contracts.Controls.Tabs;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.Model;
using Torderel.DocumentViewer.Controls.Constants;
using Torderel.DocumentViewer.Controls.EventArgs;
using Torderel.DocumentViewer.Controls.EventProcessors;
using Torderel.DocumentViewer.Controls.Extensions;
using Torderel.DocumentViewer.Controls.Helper;
using Torderel.DocumentViewer.Controls.StateObjects;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Model.Annotations;
using Torderel.DocumentViewer.Model.Pages;
using Torderel.DocumentViewer.Utils.Extensions;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    public partial class DocumentViewer : Control, IDocumentViewerUC, IDisposable
    {
        #region IDocumentViewerUC

        private void SetDocumentPart(IDocumentPart newValue)
        {
            if (newValue != null)
            {
                InternalOpenDocument(newValue);
                ActiveDocument = newValue
                                 .ToDocumentPartController();

                // Queued on the dispatcher, so ActivePage is set only after this method returns; a
                // part without pages yields a null active page.
                MainThreadDispatcher.InvokeAsync(() => ActivePage = newValue.Pages.FirstOrDefault());
            }
            else
            {
                ActiveDocument = null;
            }

            // Runs for both null and non-null parts, so clearing the document still re-enables
            // selection.
            if (!TransferBlockingState)
                ToggleViewerSelection(msgType: ViewerSelectionMessageType.RequestExecution, isEnabled: true);

            NotifyViewerSelection();
        }

        #endregion
    }
}
