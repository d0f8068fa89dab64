// Stand-in for the new DMS: the users' records (the guid of a classic user id, if the user is there).
namespace PeldeRel.Base.Interface.Business.User
{
    using System;

    public interface IUserDataManager
    {
        Guid? GetUserGuidById(int benutzerId);
    }
}
