/*
 * Wait dialog on the caller's thread whose work runs through the StartWork event, with a settable
 * ParameterStartWork object.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog
{
    public interface
        IWaitDialogInSameThread : IWaitDialog
    {
        object ParameterStartWork { get; set; }

        event StartWorkEventHandler StartWork;
    }
}
