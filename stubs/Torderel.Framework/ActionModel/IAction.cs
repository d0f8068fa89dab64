// Stand-in for the vendor framework's action: a named command; Execute runs the commands of its targets in the active
// action contexts, QueryStatus asks their statuses.
namespace Torderel.Framework.ActionModel
{
    public interface IAction
    {
        string Key { get; }

        void Execute();

        CommandStatusQueryResult QueryStatus();
    }
}
