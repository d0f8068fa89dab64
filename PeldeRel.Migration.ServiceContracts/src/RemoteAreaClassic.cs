/*
 * Describes an area of the old archive with its identifying Guid, a validity flag and two document
 * counts, one per relation kind. It adds these to the id, name and standard flag it inherits from
 * RemoteArea. It can copy itself.
 */
using System;
using PeldeRel.Migration.ServiceContracts.Interface;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteAreaClassic : RemoteArea, ICloneable<RemoteAreaClassic>
    {
        public Guid Guid { get; set; }
        
        public bool IsValid { get; set; }

        public int DocumentCountClientRelated { get; set; }
        
        public int DocumentCountCaseFileRelated { get; set; }

        public RemoteAreaClassic Clone()
        {
            // A shallow copy is enough here because every field, inherited ones included, is a
            // value type or an immutable string.
            return (RemoteAreaClassic)MemberwiseClone();
        }
    }
}
