// Stand-in for the new DMS's wait dialog: how its progress bar moves (Manual: the caller raises CurrentStep).
namespace PeldeRel.Presentation.WaitDialog
{
    public enum ProgressStyle
    {
        Manual,
    }
}
