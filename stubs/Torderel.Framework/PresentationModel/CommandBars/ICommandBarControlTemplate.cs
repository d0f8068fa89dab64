// Stand-in for the vendor framework's command bar template: a menu item (triggering the action of its action key) or
// a popup holding item templates.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using System.Collections.Generic;

    public interface ICommandBarControlTemplate
    {
        string Key { get; }

        string ActionKey { get; }

        CommandBarControlTemplateStyle Style { get; }

        string Text { get; set; }

        /// <summary>The template's name (its key).</summary>
        string Name { get; }

        string ToolTipText { get; set; }

        System.Drawing.Image Image { get; set; }

        IList<ICommandBarControlTemplate> ControlTemplates { get; }

        void AddControlTemplate(ICommandBarControlTemplate controlTemplate);
    }
}
