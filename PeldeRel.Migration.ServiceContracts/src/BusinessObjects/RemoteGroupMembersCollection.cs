/*
 * Named collection of RemoteGroupMember records, adding nothing to Collection<T>.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteGroupMembersCollection : Collection<RemoteGroupMember>
    {
    }
}
