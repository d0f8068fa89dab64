/*
 * Reads UserDto records at a path and updates existing users; the path precedes the list, unlike
 * InsertSenders.
 */
using PeldeRel.Base.Interface.Dto;
using System.Collections.Generic;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data
{
    public interface IUserController
    {
        IList<UserDto> GetUsers(string dbPath);

        int UpdateExistingUsers(string dbPath, IList<UserDto> users);
    }
}
