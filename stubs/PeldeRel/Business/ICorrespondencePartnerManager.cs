// Stand-in for the new DMS's correspondence partners: one partner by its GUID, null where the user may not see it.
namespace PeldeRel.Business
{
    public interface ICorrespondencePartnerManager
    {
        ICorrespondencePartner GetCorrespondencePartnerByGuid(int type, string guid, string number, string name, string matchCode, int state, bool checkAccess);
    }
}
