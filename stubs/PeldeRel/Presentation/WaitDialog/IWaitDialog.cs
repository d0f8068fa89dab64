// Stand-in for the new DMS's wait dialog: the step and status text an action shows while it runs.
namespace PeldeRel.Presentation.WaitDialog
{
    public interface IWaitDialog
    {
        int CurrentStep { get; set; }

        string StatusText { get; set; }
    }
}
