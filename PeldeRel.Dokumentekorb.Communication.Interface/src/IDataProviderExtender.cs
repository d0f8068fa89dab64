/*
 * A source the document tray pulls documents from (the Diva2 mailbox is one): whether it is active, its activation,
 * and the fetch itself under the tray's wait dialog. Written from its implementation in 013.
 */
namespace PeldeRel.Dokumentekorb.Communication.Interface
{
    using PeldeRel.Dokumentekorb.Presentation;

    public interface IDataProviderExtender
    {
        bool IsActive { get; }

        bool ActivateExtender();

        TransferResult ProvideData(IWaitDialog waitDialog);
    }
}
