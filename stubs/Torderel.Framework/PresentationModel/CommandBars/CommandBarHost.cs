// Stand-in for the vendor framework's command bar host. A popup template becomes a context menu (CreateContextMenu):
// before it opens, each item asks the status of its action (visible, enabled) from the action manager of the work
// item; a click executes the action.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.WorkItemModel;

    public class CommandBarHost : ICommandBarHost
    {
        private readonly Dictionary<string, ICommandBarControlTemplate> templates = new Dictionary<string, ICommandBarControlTemplate>();
        private readonly List<CommandBar> commandBars = new List<CommandBar>();
        private readonly WorkItem workItem;

        public CommandBarHost()
        {
        }

        /// <summary>A host whose bars run their actions through the work item's action manager.</summary>
        public CommandBarHost(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public event System.EventHandler<CommandBarHostEventArgs> CommandBarHostEvent;

        public ICommandBar GetCommandBar(string key) => this.commandBars.Find(b => b.Key == key);

        public CommandBar AddNewCommandBar(string key)
        {
            var commandBar = new CommandBar(key, this.workItem);
            commandBar.ControlUsed += (sender, e) => this.CommandBarHostEvent?.Invoke(this, e);
            this.commandBars.Add(commandBar);
            return commandBar;
        }

        public void Attach(Control container)
        {
            foreach (var commandBar in this.commandBars)
            {
                var toolStrip = (ToolStrip)commandBar.PlatformObject;
                toolStrip.Dock = DockStyle.Top;
                container.Controls.Add(toolStrip);
            }
        }

        public ICommandBarControlTemplate GetControlTemplate(string key) => key != null && this.templates.TryGetValue(key, out var template) ? template : null;

        public ICommandBarControlTemplate AddNewControlTemplate(string key, string actionKey, CommandBarControlTemplateStyle style)
        {
            var template = new Template(key, actionKey, style) { Text = key };
            this.templates[key] = template;
            return template;
        }

        /// <summary>The context menu of the popup template with the key, its items' actions run through the work item's action manager.</summary>
        public ContextMenuStrip CreateContextMenu(string key, WorkItem workItem)
        {
            var popup = this.GetControlTemplate(key);
            if (popup == null || workItem == null)
            {
                return null;
            }

            var actionManager = workItem.Services.Get<IActionManager>();
            var menu = new ContextMenuStrip();
            menu.Opening += (sender, e) =>
            {
                menu.Items.Clear();
                foreach (var template in popup.ControlTemplates)
                {
                    var action = actionManager?.GetAction(template.ActionKey);
                    var status = action?.QueryStatus() ?? new CommandStatusQueryResult();
                    var item = new ToolStripMenuItem(template.Text) { Visible = status.Visible, Enabled = status.Enabled, Checked = status.Checked };
                    item.Click += (s, a) => action?.Execute();
                    if (status.Visible)
                    {
                        menu.Items.Add(item);
                    }
                }

                e.Cancel = menu.Items.Count == 0;
            };
            return menu;
        }

        private sealed class Template : ICommandBarControlTemplate
        {
            public Template(string key, string actionKey, CommandBarControlTemplateStyle style)
            {
                this.Key = key;
                this.ActionKey = actionKey;
                this.Style = style;
            }

            public string Key { get; }

            public string ActionKey { get; }

            public CommandBarControlTemplateStyle Style { get; }

            public string Text { get; set; }

            public string Name => this.Key;

            public string ToolTipText { get; set; }

            public System.Drawing.Image Image { get; set; }

            public IList<ICommandBarControlTemplate> ControlTemplates { get; } = new List<ICommandBarControlTemplate>();

            public void AddControlTemplate(ICommandBarControlTemplate controlTemplate) => this.ControlTemplates.Add(controlTemplate);
        }
    }
}
