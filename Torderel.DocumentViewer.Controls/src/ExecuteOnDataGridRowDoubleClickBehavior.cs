 /*
  * Hooks into DataGrid rows as they are generated and unhooks when they are unloaded, so recycled
  * rows never carry handlers twice. Selecting a row looks up the document part that matches the
  * row's attachment in the viewer's active document. It then moves ActivePage to that part's first
  * page unless the current page already belongs to the part. Double-clicking a row runs Command
  * when it can execute and the viewer's output menu items are enabled. DocumentViewer must be set
  * before any row is selected or double-clicked, since both handlers use it without a null check.
  */
 using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Torderel.DocumentViewer.Model;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    public class ExecuteOnDataGridRowDoubleClickBehavior : Behavior<DataGrid>
    {

        public static readonly DependencyProperty DocumentViewerProperty =
            DependencyProperty.Register("DocumentViewer", typeof(DocumentViewer), typeof(ExecuteOnDataGridRowDoubleClickBehavior), new PropertyMetadata(null));

        public DocumentViewer DocumentViewer
        {
            get => (DocumentViewer)GetValue(DocumentViewerProperty);
            set => SetValue(DocumentViewerProperty, value);
        }
        public static readonly DependencyProperty AttachmentBaseProperty =
            DependencyProperty.Register("AttachmentBase", typeof(AttachmentBase), typeof(ExecuteOnDataGridRowDoubleClickBehavior), new PropertyMetadata(null));

        public AttachmentBase AttachmentBase
        {
            get => (AttachmentBase)GetValue(AttachmentBaseProperty);
            set => SetValue(AttachmentBaseProperty, value);
        }
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ExecuteOnDataGridRowDoubleClickBehavior), new PropertyMetadata(null));

        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttached()
        {
            // Handlers are attached per row, not on the grid, because rows are created and
            // discarded as the grid generates them.
            AssociatedObject.LoadingRow+= AssociatedObjectOnLoadingRow;
            AssociatedObject.UnloadingRow += AssociatedObjectOnUnloadingRow;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.LoadingRow -= AssociatedObjectOnLoadingRow;
            AssociatedObject.UnloadingRow -= AssociatedObjectOnUnloadingRow;
            base.OnDetaching();
        }

        private void AssociatedObjectOnUnloadingRow(object sender, DataGridRowEventArgs dataGridRowEventArgs)
        {
            // Removing the handlers here keeps a row container that is loaded again from firing
            // each handler twice.
            dataGridRowEventArgs.Row.MouseDoubleClick -= RowOnMouseDoubleClick;
            dataGridRowEventArgs.Row.Selected -= RowOnSelected;
        }

        private void RowOnSelected(object sender, RoutedEventArgs routedEventArgs)
        {
            // Every row item must be an AttachmentBase; any other item type makes this cast throw.
            var attachment = (AttachmentBase)((DataGridRow)sender).Item;
            // Parts that are not DocumentPartBase are skipped, and the first part for which
            // IsEqualTo accepts the attachment wins.
            var part = DocumentViewer.ActiveDocument.DocumentParts.OfType<DocumentPartBase>()
                .FirstOrDefault(@base => @base.IsEqualTo(attachment));
            if (part is null)
                return;
            // If the viewer already shows a page of this part, selection leaves it there rather
            // than jumping back to the part's first page.
            if (part.Pages.Contains(DocumentViewer.ActivePage))
                return;

            var firstPage = part.Pages.FirstOrDefault();
            // A part with no pages leaves ActivePage unchanged.
            if (firstPage is null)
                return;
            DocumentViewer.ActivePage = firstPage;
        }

        private void AssociatedObjectOnLoadingRow(object sender, DataGridRowEventArgs dataGridRowEventArgs)
        {
            dataGridRowEventArgs.Row.MouseDoubleClick += RowOnMouseDoubleClick;
            dataGridRowEventArgs.Row.Selected += RowOnSelected;
        }

        private void RowOnMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
        {
            // The command always receives a null parameter; which row was clicked reaches it only
            // through the grid's selection.
            if (Command != null && Command.CanExecute(null) && DocumentViewer.AreOutputMenuItemsEnabled)
                Command.Execute(null);
        }
    }
}
