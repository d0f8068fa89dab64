/*
 * Holds an ordered, mutable list of old-archive users.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDmsClassicUserCollection : Collection<RemoteDmsClassicUser>
    {
    }
}
