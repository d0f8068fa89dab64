// Stand-in for the vendor framework's helper that hands a view's controls their owner work item: every control below
// the collection that has an OwnerWorkItem (grids, grid combo boxes, text boxes) gets the work item.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public static class ControlCollectionExtensions
    {
        public static void SetOwnerWorkItem(this Control.ControlCollection controls, WorkItem workItem)
        {
            foreach (Control control in controls)
            {
                var property = control.GetType().GetProperty("OwnerWorkItem", typeof(WorkItem));
                if (property != null && property.CanWrite)
                {
                    property.SetValue(control, workItem);
                }

                control.Controls.SetOwnerWorkItem(workItem);
            }
        }
    }
}
