/*
 * Copies each user of the service's classic user collection into a new DmsClassicUser with user
 * name, full name and system, keeping the collection's order.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions for <see cref="RemoteDmsClassicUserCollection"/>.
    /// </summary>
    public static class RemoteDmsClassicUserCollectionExtensions
    {
        /// <summary>
        /// Konvertiert die Benutzer aus der <paramref name="remoteDmsClassicUserCollection"/> in eine Liste von <see cref="DmsClassicUser"/> Objekten.
        /// </summary>
        /// <param name="remoteDmsClassicUserCollection"></param>
        /// <returns></returns>
        public static IList<DmsClassicUser> ConvertToDmsClassicUserList(this RemoteDmsClassicUserCollection remoteDmsClassicUserCollection)
        {
            IList<DmsClassicUser> dmsClassicUserList = new List<DmsClassicUser>();

            // A null collection gives an empty list, so callers can enumerate the result without a
            // null check.
            if (remoteDmsClassicUserCollection == null)
            {
                return dmsClassicUserList;
            }

            foreach (var dmsClassicUser in remoteDmsClassicUserCollection)
            {
                // Here the loop variable holds the remote user and result holds the new wizard
                // user. Every user is added, so duplicates are kept.
                var result = new DmsClassicUser()
                {
                    UserName = dmsClassicUser.UserName,
                    FullUserName = dmsClassicUser.FullUserName,
                    System = dmsClassicUser.System
                };
                dmsClassicUserList.Add(result);
            }

            return dmsClassicUserList;
        }
    }
}
