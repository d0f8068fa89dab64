// Stand-in for the new DMS's correspondence partner (a client the user may see).
namespace PeldeRel.Business
{
    public interface ICorrespondencePartner
    {
    }
}
