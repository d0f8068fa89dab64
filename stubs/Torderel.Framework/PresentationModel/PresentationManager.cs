// Stand-in for the vendor framework's presentation manager: UpdatePresentations lays out and redraws every open window.
namespace Torderel.Framework.PresentationModel
{
    using System.Linq;
    using System.Windows.Forms;

    public class PresentationManager : IPresentationManager
    {
        /// <summary>The resource sets merged into the presentation, in order.</summary>
        public System.Collections.Generic.List<string> MergedResources { get; } = new System.Collections.Generic.List<string>();

        public void UpdatePresentations(string resourceName, bool replace)
        {
            if (replace)
            {
                this.MergedResources.Clear();
            }

            if (!this.MergedResources.Contains(resourceName))
            {
                this.MergedResources.Add(resourceName);
            }

            this.UpdatePresentations();
        }

        public IPresentation GetPresentation(string id, Torderel.Framework.WorkItemModel.WorkItem workItem)
        {
            var resources = workItem?.Services.Get<Torderel.Framework.ResourceDataModel.IResourceDataManager>();
            return new Presentation
            {
                Text = resources?.Get<string>(id + "_Text") ?? id,
                Hint = resources?.Get<string>(id + "_Hint"),
                Image = resources?.Get<System.Drawing.Image>(id + "_Image"),
            };
        }

        public void UpdatePresentations()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.InvokeRequired)
                {
                    form.BeginInvoke((MethodInvoker)(() => { form.PerformLayout(); form.Invalidate(true); }));
                }
                else
                {
                    form.PerformLayout();
                    form.Invalidate(true);
                }
            }
        }
    }
}
