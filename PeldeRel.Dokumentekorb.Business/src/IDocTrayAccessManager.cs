/*
 * Decides whether the current user may use the document tray; a refusal is a DocTrayAccessDeniedException. 047 holds
 * the service (and uses none of its members), so the contract carries only that check.
 */
namespace PeldeRel.Dokumentekorb.Business
{
    public interface IDocTrayAccessManager
    {
        void CheckAccess();
    }
}
