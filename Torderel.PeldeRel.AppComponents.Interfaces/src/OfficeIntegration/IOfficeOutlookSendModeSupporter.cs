/*
 * Capability that receives the send mode chosen for outgoing Outlook mail.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public interface IOfficeOutlookSendModeSupporter
    {
        void SetCurrentSendMode(OutlookSendMode sendMode);
    }
}
