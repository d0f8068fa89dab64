/*
 * OptionalMigrationWorkType query with id, name and user; QueryParts is get-only and created with
 * the object, so it is never null and is filled by adding.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries
{
    public class DmsClassicQuery : OptionalMigrationWorkType
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public DmsClassicQueryUser User { get; set; }

        public IList<DmsClassicQueryPart> QueryParts { get; }
            = new List<DmsClassicQueryPart>();
    }
}
