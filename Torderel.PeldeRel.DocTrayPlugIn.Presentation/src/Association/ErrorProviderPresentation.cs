/*
 * Shows validation results on a filing mask (project's own), written from its caller (the association
 * view's ControllerPropertyChanged): each result marks the control (or panel) of the view whose name
 * the result gives with its message; the marks of earlier results are cleared first.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Torderel.Framework.Validation;

    public class ErrorProviderPresentation
    {
        private readonly ErrorProvider errorProvider;
        private readonly List<Control> marked = new List<Control>();

        public ErrorProviderPresentation(ErrorProvider errorProvider)
        {
            this.errorProvider = errorProvider;
        }

        public void ShowErrors(ContainerControl view, Control root, IList<IValidationResult> results)
        {
            foreach (var control in this.marked)
            {
                this.errorProvider.SetError(control, string.Empty);
            }

            this.marked.Clear();
            foreach (var result in results ?? Enumerable.Empty<IValidationResult>())
            {
                var control = string.IsNullOrEmpty(result.ValidationItemName) ? null : root.Controls.Find(result.ValidationItemName, true).FirstOrDefault();
                if (control == null)
                {
                    continue;
                }

                var text = this.errorProvider.GetError(control);
                this.errorProvider.SetError(control, string.IsNullOrEmpty(text) ? result.Message : text + "\n" + result.Message);
                this.marked.Add(control);
            }
        }
    }
}
