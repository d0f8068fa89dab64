// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Zugferd
{
    using Torderel.Framework.ServiceBus.Crosscut;

    /// <summary>Maps the company an e-invoice check found to the tray's company (client) number.</summary>
    public interface IZugferdManager
    {
        string FindCompany(OperationResult result, string company);
    }
}
