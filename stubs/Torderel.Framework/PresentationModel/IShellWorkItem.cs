// Stand-in for the vendor framework's shell work item: the main work item a shell program runs in its shell workspace.
namespace Torderel.Framework.PresentationModel
{
    using Torderel.Framework.PresentationModel.Workspaces;

    public interface IShellWorkItem
    {
        IShellWorkspace Shell { get; }

        /// <summary>Runs the work item in the shell workspace.</summary>
        void Run(IShellWorkspace shell);

        void Activate();
    }
}
