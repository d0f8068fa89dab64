// Stand-in for the vendor framework's command bar: its controls as buttons on a tool strip; a click executes the
// control's action through the work item's action manager (made there on first use, as an action source does).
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

        /// <summary>Raised when a control is used, before its action runs.</summary>
        public event System.EventHandler<CommandBarHostEventArgs> ControlUsed;

        public string Key { get; }

        public IList<ICommandBarControl> Controls { get; } = new List<ICommandBarControl>();

        public object PlatformObject => this.toolStrip;

        public void AddControl(ICommandBarControlTemplate template)
        {
            this.Controls.Add(new CommandBarControl(template));
            var button = new TemplateButton(template) { Name = template.Key };
            button.Click += (sender, e) =>
            {
                this.ControlUsed?.Invoke(this, new CommandBarHostEventArgs(template));
                var actionManager = this.workItem?.Services.Get<IActionManager>();
                (actionManager?.GetAction(template.ActionKey) ?? actionManager?.AddNewAction(template.ActionKey))?.Execute();
            };
            this.toolStrip.Items.Add(button);
        }

        /// <summary>A button that shows its template's current text, hint and image.</summary>
        private sealed class TemplateButton : ToolStripButton
        {
            private readonly ICommandBarControlTemplate template;

            public TemplateButton(ICommandBarControlTemplate template)
            {
                this.template = template;
            }

            public override string Text
            {
                get => this.template?.Text;
                set { }
            }

            public override System.Drawing.Image Image
            {
                get => this.template?.Image;
                set { }
            }

            // Mono measures the text field, not the property: the button is as wide as its template's text.
            public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
            {
                var text = TextRenderer.MeasureText(this.Text ?? string.Empty, this.Font);
                return new System.Drawing.Size(text.Width + (this.Image?.Width ?? 0) + 8, System.Math.Max(text.Height, this.Image?.Height ?? 0) + 6);
            }
        }
    }
}
