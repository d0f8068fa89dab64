// Stand-in for the vendor framework's presentation manager: UpdatePresentations lays out and redraws every open window.
namespace Torderel.Framework.PresentationModel
{
    using System.Linq;
    using System.Windows.Forms;

    public class PresentationManager : IPresentationManager
    {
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
