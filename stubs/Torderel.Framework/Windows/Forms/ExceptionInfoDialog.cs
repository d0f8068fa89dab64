// Stand-in for the vendor framework's exception info dialog: traces the exception and shows its messages (and the
// appendix) in a message box owned by the given form.
namespace Torderel.Framework.Windows.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.WorkItemModel;

    public static class ExceptionInfoDialog
    {
        public static void Show(string title, Icon icon, Exception exception) => Show(null, title, icon, null, null, exception);

        public static void Show(IWin32Window owner, string title, Icon icon, Exception exception) => Show(owner, title, icon, null, null, exception);

        public static void Show(string title, Icon icon, WorkItem workItem, string appendix, Exception exception) => Show(null, title, icon, workItem, appendix, exception);

        public static void Show(IWin32Window owner, string title, Icon icon, WorkItem workItem, string appendix, Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            Tracer.Error("Torderel.Framework.ExceptionInfoDialog", exception, title ?? string.Empty);
            var text = exception.Message;
            for (var inner = exception.InnerException; inner != null; inner = inner.InnerException)
            {
                text += System.Environment.NewLine + inner.Message;
            }

            if (!string.IsNullOrEmpty(appendix))
            {
                text += System.Environment.NewLine + appendix;
            }

            MessageBox.Show(owner, text, string.IsNullOrEmpty(title) ? Application.ProductName : title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
