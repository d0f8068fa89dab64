/*
 * Extends IUserInformation with read-only data about the active user: the user ids in effect,
 * group memberships and an administrator flag.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    /// <summary>
    /// Every member is get-only, so membership and rights cannot be changed through this interface.
    /// </summary>
    public interface ICurrentUserInformation : IUserInformation
    {
        /// <summary>
        /// Provides all user ids the current user is in.
        /// </summary>
        IEnumerable<int> EffectiveUserIds { get; }

        /// <summary>
        /// Provides the groups the current user is member of.
        /// </summary>
        IEnumerable<string> MemberGroups { get; }

        /// <summary>
        /// Provides if the active user has administrator rights.
        /// </summary>
        bool IsInAdministratorGroup { get; }
    }
}
