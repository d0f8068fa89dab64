/*
 * Hosts the document viewer control declared in the markup and exposes it through
 * IDocumentViewerUC, capturing the named element once during construction.
 */
using System.Windows.Controls;
using Torderel.DocumentViewer.Interface;

namespace Torderel.DocumentViewer.ControlContainer.View
{
    /// <summary>
    /// Interaction logic for View.xaml
    /// </summary>
    public partial class View
    {
        /// <summary>
        /// The document view
        /// </summary>
        public IDocumentViewerUC DocumentViewer => _documentViewer;

        /// <summary>
        /// Initializes a new instance of the <see cref="View" /> class.
        /// </summary>
        public View()
        {
            // InitializeComponent must run first because it creates documentsView from the markup.
            this.InitializeComponent();
            _documentViewer = this.documentsView;
        }

        /// <summary>
        /// Assigned only in the constructor, so DocumentViewer always returns the same control.
        /// </summary>
        private readonly IDocumentViewerUC _documentViewer;
    }
}
