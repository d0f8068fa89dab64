/*
 * Classic query with id, name and description; QueryParts is get-only and created with the object,
 * so it is never null and is filled by adding parts.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDmsClassicQuery
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public IList<RemoteDmsClassicQueryPart> QueryParts { get; }
            = new List<RemoteDmsClassicQueryPart>();
    }
}
