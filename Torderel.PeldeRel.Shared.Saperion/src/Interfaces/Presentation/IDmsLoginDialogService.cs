/*
 * Declares a login dialog that reports a bool, and a separate call that returns DmsCredentials.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Presentation
{
    public interface IDmsLoginDialogService
    {
        bool ShowLoginDialog();
        DmsCredentials GetCredentials();
    }
}
