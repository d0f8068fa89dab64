using System.Diagnostics.CodeAnalysis;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// Is raised when page in the model is rotated
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event data.</param>
    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Justification = "Altlast, wird nicht mehr verwendet")]
    public delegate void PageRotatedEventHandler(object sender, PageRotatedEventArgs e);
}
