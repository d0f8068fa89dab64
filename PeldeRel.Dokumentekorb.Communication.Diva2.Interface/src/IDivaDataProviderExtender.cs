/*
 * The Diva2 mailbox as a source of the document tray. Written from its implementation in 013.
 */
namespace PeldeRel.Dokumentekorb.Communication.Diva2.Interface
{
    using PeldeRel.Dokumentekorb.Communication.Interface;

    public interface IDivaDataProviderExtender : IDataProviderExtender
    {
    }
}
