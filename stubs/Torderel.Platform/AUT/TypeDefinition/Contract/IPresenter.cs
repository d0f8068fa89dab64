// Stand-in for the task product's (AUT) presenter: shows its windows. The product's windows are not here; callers get
// the presenter from their host.
namespace Torderel.AUT.TypeDefinition.Contract
{
    using Torderel.AUT.TypeDefinition.Presentation;

    public interface IPresenter
    {
        void ShowWindowView(WindowOptions windowOptions);
    }
}
