/*
 * The OK and Abbrechen buttons of the configuration's dialogs, at the foot of the dialog's view: they run the
 * dialog's save and close actions (their action contexts are the work item's) through the framework's action
 * sources. The window info it gives back shows the dialog as the tool does: titled, modal (the caller goes on, e.g.
 * refreshes its list, once the dialog is done), in the given size.
 */
namespace PeldeRel.Configuration.Presentation
{
    using System.Drawing;
    using System.Windows.Forms;
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    internal static class DialogButtons
    {
        public static WindowSmartPartInfo Add(Control view, WorkItem workItem, string title, string saveAction, string closeAction, Size size)
        {
            var buttonBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Name = "buttons" };
            var sources = workItem.Services.Get<IActionSourceHost>(true);
            foreach (var (text, action) in new[] { ("Abbrechen", closeAction), ("OK", saveAction) })
            {
                var button = new Button { Text = text, Name = text };
                (sources.GetActionSource(action) ?? sources.AddNewActionSource(action)).AddNewActionTargetBinding(button, "Click");
                buttonBar.Controls.Add(button);
            }

            view.Controls.Add(buttonBar);
            return new WindowSmartPartInfo { Title = title, Modal = true, Size = size };
        }
    }
}
