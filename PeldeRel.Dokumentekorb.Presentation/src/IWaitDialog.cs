/*
 * The document tray's wait dialog as the data providers see it: the status line they update while they fetch, and
 * whether the user has cancelled. Written from its callers in 013 (the Diva2 data provider hands it to the workflow).
 */
namespace PeldeRel.Dokumentekorb.Presentation
{
    public interface IWaitDialog
    {
        string StatusText { get; set; }

        bool IsCanceled { get; }
    }
}
