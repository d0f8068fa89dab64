/*
 * An area of the classic system, identified by Guid, with separate document counts for
 * client-related and case-file-related documents.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class AreaClassic : Area
    {
        public Guid Guid { get; set; }

        public int DocumentCountClientRelated { get; set; }

        public int DocumentCountCaseFileRelated { get; set; }
    }
}
