/*
 * Converts the service's classic user collection into a list of DmsClassicUser, one per entry in
 * the same order, copying the user name, full user name and system.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class RemoteDmsClassicUserCollectionExtensions
  {
    public static IList<DmsClassicUser> ConvertToDmsClassicUserList(this RemoteDmsClassicUserCollection remoteDmsClassicUserCollection)
    {
      IList<DmsClassicUser> result = new List<DmsClassicUser>();

      // A null collection yields an empty list, so callers can enumerate the result without a null
      // check.
      if (remoteDmsClassicUserCollection == null)
      {
        return result;
      }

      foreach (var remoteDmsClassicUser in remoteDmsClassicUserCollection)
      {
        // Each user becomes a new object, so later changes to the returned list do not touch the
        // service collection's entries.
        var dmsClassicUser = new DmsClassicUser
        {
          UserName = remoteDmsClassicUser.UserName, FullUserName = remoteDmsClassicUser.FullUserName, System = remoteDmsClassicUser.System
        };
        result.Add(dmsClassicUser);
      }

      return result;
    }
  }
}
