/*
 * Named collection of RemoteDmsClassicQuery items, carried by RemotePostMigrationReport.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDmsClassicQueryCollection : Collection<RemoteDmsClassicQuery>
    {
    }
}
