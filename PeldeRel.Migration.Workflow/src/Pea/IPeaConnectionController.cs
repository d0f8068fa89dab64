/*
 * The migration's connection to the inbound-mail assistant's (PEA) data: after the subjects (knigge) were migrated,
 * the PEA's subject mappings are pointed from the classic ids to the new ones and made user-defined; the classic
 * server's name is removed from the PEA's database.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Workflow.Pea
{
    public interface IPeaConnectionController
    {
        /// <summary>Replaces each mapping's classic subject id (OldId) by the new one (NewId).</summary>
        void UpdateSubjectMapping(IList<MigrationPeaSubjectDmsIdMap> subjectIdMappings);

        /// <summary>Marks the migrated subject mappings as user-defined.</summary>
        void ChangeSubjectMappingsToUserDefinedType();

        /// <summary>Removes the classic server's name from the PEA's database.</summary>
        void RemoveServerNameFromDb();
    }
}
