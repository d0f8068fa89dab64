/*
 * The archive's users as the host knows them: the active ones, for the plug-ins' drop-downs of user names.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public interface IDQToolUserManager
    {
        IList<IUserSchema> GetFiltedredActiveUsers();
    }
}
