// Stand-in for the vendor framework's command bar: a tool bar of controls, drawn by its platform object.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using System.Collections.Generic;

    public interface ICommandBar
    {
        string Key { get; }

        IList<ICommandBarControl> Controls { get; }

        /// <summary>The platform's tool bar that draws this bar.</summary>
        object PlatformObject { get; }
    }
}
