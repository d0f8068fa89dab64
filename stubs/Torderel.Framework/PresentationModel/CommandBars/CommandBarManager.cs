// Stand-in for the vendor framework's command bar manager. A host's bars come from the configuration context named by
// the host key: <commandBarHost><commandBar key=".."><control template=".." action=".."/></commandBar></commandBarHost>;
// a template's text and tool tip are the presentation of its key (the work item's presentation manager).
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using Torderel.Framework.ConfigurationModel;
    using Torderel.Framework.WorkItemModel;

    public class CommandBarManager : ICommandBarManager
    {
        public ICommandBarHost AddNewHost(WorkItem workItem, string key)
        {
            var host = new CommandBarHost(workItem);
            var configurationManager = workItem?.Services.Get<IConfigurationManager>();
            if (configurationManager != null && configurationManager.TryRead(out CommandBarHostConfiguration configuration, key))
            {
                foreach (var bar in configuration.CommandBars)
                {
                    var commandBar = host.AddNewCommandBar(bar.Key);
                    foreach (var control in bar.Controls)
                    {
                        var template = host.GetControlTemplate(control.Template)
                            ?? host.AddNewControlTemplate(control.Template, control.Action, CommandBarControlTemplateStyle.Item);
                        var presentation = workItem.Services.Get<IPresentationManager>()?.GetPresentation(control.Template, workItem);
                        template.Text = presentation?.Text ?? template.Text;
                        template.ToolTipText = presentation?.Hint;
                        commandBar.AddControl(template);
                    }
                }
            }

            return host;
        }
    }
}
