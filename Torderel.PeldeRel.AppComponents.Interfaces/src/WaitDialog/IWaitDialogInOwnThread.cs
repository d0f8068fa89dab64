/*
 * Wait dialog that runs on its own thread, with settable Delay and ActivateWaitForm options.
 * ShowNoDfl shows it against a plain form object instead of a work item.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog
{
    public interface
        IWaitDialogInOwnThread : IWaitDialog
    {
        /// <summary>
        /// Zeigt den Warte-Dialog an. Nicht im DevExpress-Look. Für Erzeugung in einem WorkItem muss diese Methode aufgerufen werden.
        /// Verwendung im startworkEventHandler- macht hier keinen Sinn. Sinnvoll im StandardMessageDialog, wo keine WorkItems verfügbar sind
        /// und der Look and Feel nicht das Problem ist, da die normalen Dialoge auch mit Standard-Look erzeugt werden.
        /// </summary>
        void ShowNoDfl(object form);
        bool ActivateWaitForm { get; set; }
        int Delay { get; set; }
    }
}
