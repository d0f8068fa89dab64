// Stand-in for the vendor framework's exception dialog: traces the exception and shows its message in a message box.
namespace Torderel.Framework.Diagnostics
{
    using System;
    using System.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public static class ExceptionInfo
    {
        public static void ShowException(string productName, Exception exception) => ShowException(null, productName, exception);

        public static void ShowException(WorkItem workItem, Exception exception) => ShowException(workItem, exception, null);

        public static void ShowException(WorkItem workItem, Exception exception, string additionalText) => ShowException(workItem, additionalText, exception);

        public static void ShowException(WorkItem workItem, string title, Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            Tracer.Error("Torderel.Framework.ExceptionInfo", exception, title ?? string.Empty);
            var text = exception.Message;
            for (var inner = exception.InnerException; inner != null; inner = inner.InnerException)
            {
                text += System.Environment.NewLine + inner.Message;
            }

            MessageBox.Show(text, string.IsNullOrEmpty(title) ? Application.ProductName : title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
