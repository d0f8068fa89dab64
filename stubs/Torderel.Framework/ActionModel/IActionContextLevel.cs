// Stand-in for the vendor framework's action context level: named action contexts of one level.
namespace Torderel.Framework.ActionModel
{
    using System.Collections.Generic;

    public interface IActionContextLevel
    {
        string Name { get; }

        IEnumerable<IActionContext> ActionContexts { get; }

        IActionContext GetActionContext(string name);

        IActionContext AddNewActionContext(string name);
    }
}
