/*
 * The multi-index partner configuration (XML root MultiIndexPartner).
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    public interface IDmsMultiIndexPartnerSetup
    {
        IDmsMultiIndexPartnerSetupData Configuration { get; }
    }
}
