/*
 * Checks a new annotation before it is added: a null annotation, a negative TemplateId, a
 * non-positive Width or Height, or a negative page index fails. The first failure shows an error
 * message box, sends an exception trace naming that parameter, and returns false; otherwise it
 * returns true.
 */
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.Framework.Diagnostics.Exceptions;
using Torderel.Framework.Diagnostics;
using System.Windows;

namespace Torderel.DocumentViewer.Controls
{
    internal static class AddAnnotationBehaviorBase
    {
        internal static bool ValidateAnnotation(IAnnotation annotation, int pageIndex)
        {
            if (annotation == null)
            {
                ShowAddAnnotationErrorMessage("Annotation");
                return false;
            }

            if (annotation.TemplateId < 0)
            {
                ShowAddAnnotationErrorMessage("TemplateId");
                return false;
            }

            if (annotation.Width <= 0)
            {
                ShowAddAnnotationErrorMessage("Width");
                return false;
            }

            if (annotation.Height <= 0)
            {
                ShowAddAnnotationErrorMessage("Height");
                return false;
            }

            if (pageIndex < 0)
            {
                ShowAddAnnotationErrorMessage("PageIndex");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reports the failed check twice: the user sees a blocking OK box with the Hand icon, and
        /// Tracer receives a FrameworkException whose message names the parameter.
        /// </summary>
        private static void ShowAddAnnotationErrorMessage(string parameterName)
        {
            MessageBox.Show(
                "Die Annotation konnte nicht gespeichert werden.\r\n\r\n» Erstellen Sie die Annotation erneut.",
                "Annotation erstellen",
                MessageBoxButton.OK,
                MessageBoxImage.Hand);

            Tracer.ForceDefaultExceptionTraceAndSend(new ExceptionTraceAndSendInformation()
            {
                Exception = new FrameworkException("Parameter is out of range: " + parameterName),
                ApplicationName = "Dokumentenviewer"
            });
        }
    }
}
