// Stand-in for the vendor framework's command bar: its controls as buttons on a tool strip; a click executes the
// control's action through the work item's action manager.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.WorkItemModel;

    public class CommandBar : ICommandBar
    {
        private readonly WorkItem workItem;
        private readonly CommandBarToolStrip toolStrip = new CommandBarToolStrip();

        public CommandBar(string key, WorkItem workItem)
        {
            this.Key = key;
            this.workItem = workItem;
        }

        public string Key { get; }

        public IList<ICommandBarControl> Controls { get; } = new List<ICommandBarControl>();

        public object PlatformObject => this.toolStrip;

        public void AddControl(ICommandBarControlTemplate template)
        {
            this.Controls.Add(new CommandBarControl(template));
            var button = new ToolStripButton(template.Text) { Name = template.Key };
            button.Click += (sender, e) => this.workItem?.Services.Get<IActionManager>()?.GetAction(template.ActionKey)?.Execute();
            this.toolStrip.Items.Add(button);
        }
    }
}
