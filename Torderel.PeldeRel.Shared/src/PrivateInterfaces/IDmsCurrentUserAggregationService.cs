/*
 * Read-only summary of the signed-in user: names, numeric id, group memberships and administrator
 * status.
 */
namespace Torderel.PeldeRel.Shared.PrivateInterfaces
{
    using System.Collections.Generic;

    public interface IDmsCurrentUserAggregationService
    {
        string FullName { get; }

        string LongName { get; }

        string LoginName { get; }

        int UserId { get; }

        bool IsInAdministratorGroup { get; }

        IEnumerable<string> MemberGroups { get; }

        IEnumerable<int> EffectiveUserIds { get; } // i.e.: 'User id' + 'User group ids'      
    }
}
