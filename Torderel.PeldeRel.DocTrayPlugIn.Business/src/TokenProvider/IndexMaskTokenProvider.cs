/*
 * Registers five named tokens that turn a description from the office index mask into the matching
 * ID of an archive area, folder, register, document state or record state. Areas, folders and
 * registers are read from the root work item's shared State on every lookup, so they always
 * reflect the list stored there last. Document and record states are fetched once through
 * IDmsDataAccess and kept for the provider's lifetime. Folder and register lookups can be narrowed
 * by the resolve context: a plain area ID for folders, and an (area ID, folder ID) tuple for
 * registers. Every lookup compares descriptions case-insensitively with the invariant culture,
 * takes the first match, and yields null when nothing matches.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Utility;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.TokenProvider
{
    /// <summary>
    /// Diese Klasse initialisiert die spezifischen Tokens für das 'Index'-Control.
    /// </summary>
    [TokenProvider(typeof(IndexMaskTokenProvider))]
    public class IndexMaskTokenProvider : TokenProviderBase
    {
        private readonly WorkItem workItem;
        private IDmsDataAccess dmsDataAccess;
        private IList<IDocumentStatus> documentStates;
        private IList<IBelegStatus> recordStates;

        /// <summary>
        /// Returns null when the State entry is missing or holds something other than an
        /// IList&lt;IBereich&gt;; the lookups below treat that as no match.
        /// </summary>
        private IList<IBereich> Areas
        {
            get
            {
                return this.workItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveAreas"] as IList<IBereich>;
            }
        }

        private IList<IOrdner> Folders
        {
            get
            {
                return this.workItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveFolders"] as IList<IOrdner>;
            }
        }

        private IList<IRegister> Registers
        {
            get
            {
                return this.workItem.RootWorkItem.State["Torderel.PeldeRel.Workflow.ArchiveRegisters"] as IList<IRegister>;
            }
        }

        private IList<IDocumentStatus> DocumentStates
        {
            get
            {
                // Loaded on first use and cached; if the read returns null, the next access reads
                // again.
                return this.documentStates ?? (this.documentStates = this.DmsDataAccess.ReadDocumentStatus());
            }
        }

        private IList<IBelegStatus> RecordStates
        {
            get
            {
                return this.recordStates ?? (this.recordStates = this.DmsDataAccess.ReadBelegStatus());
            }
        }

        private IDmsDataAccess DmsDataAccess
        {
            get
            {
                // Resolved from the work item's services on the first state lookup rather than in
                // the constructor, and reused afterwards.
                return this.dmsDataAccess ?? (this.dmsDataAccess = this.workItem.Services.Get<IDmsDataAccess>(true));
            }
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="IndexMaskTokenProvider"/>-Klasse.
        /// </summary>
        /// <param name="workItem"><see cref="WorkItem"/></param>
        [InjectionConstructor]
        public IndexMaskTokenProvider([ServiceDependency] WorkItem workItem)
            : base(typeof(IndexMaskTokenProvider).ToString())
        {
            this.workItem = workItem;
            // Each token maps to a handler with the (token, parameter, resolveContext) signature;
            // parameter carries the description to look up.
            this.AddToken("Dms.Office.ArchiveArea", this.GetArchiveAreaId, false);
            this.AddToken("Dms.Office.ArchiveFolder", this.GetArchiveFolderId, false);
            this.AddToken("Dms.Office.ArchiveRegister", this.GetArchiveRegisterId, false);
            this.AddToken("Dms.Office.DocumentState", this.GetDocumentStateId, false);
            this.AddToken("Dms.Office.RecordState", this.GetRecordStateId, false);
        }

        private string GetArchiveAreaId(string token, string parameter, object resolveContext)
        {
            return this.GetAreaIdByDescriptionDms(parameter);
        }

        private string GetArchiveFolderId(string token, string parameter, object resolveContext)
        {
            // The resolve context is expected to be an area ID string; a context of any other type
            // becomes null, and the folder search then runs over all areas.
            return this.GetFolderIdByDescription(parameter, resolveContext as string);
        }
        
        private string GetArchiveRegisterId(string token, string parameter, object resolveContext)
        {
            var foundRegister = default(IRegister);

            if (this.Registers != null)
            {
                // A context of any type other than Tuple<string, string> leaves both IDs null, so
                // every register is searched.
                var resolveContextTuple = resolveContext as Tuple<string, string>;
                var areaId = resolveContextTuple?.Item1;
                var folderId = resolveContextTuple?.Item2;

                // Each filter applies only when its ID is non-blank, so area and folder narrow
                // independently; e.g. context ("3", null) keeps registers with Bereich_Link_ID "3"
                // from any folder.
                var registers = string.IsNullOrWhiteSpace(areaId)
                                    ? this.Registers
                                    : this.Registers.Where(r => r.Bereich_Link_ID == areaId).ToList();
                registers = string.IsNullOrWhiteSpace(folderId)
                                ? registers
                                : registers.Where(r => r.Ordner_Link_ID == folderId).ToList();
                // Duplicate descriptions within the filtered set resolve to the first one in list
                // order.
                foundRegister = registers.FirstOrDefault(r => string.Equals(r.Description, parameter, StringComparison.InvariantCultureIgnoreCase));
            }

            return foundRegister?.ID;
        }

        private string GetDocumentStateId(string token, string parameter, object resolveContext)
        {
            // The first state whose Description matches ignoring case wins; a null list or no
            // match gives null.
            var documentState = this.DocumentStates?.FirstOrDefault(d => string.Equals(d.Description, parameter, StringComparison.InvariantCultureIgnoreCase));
            return documentState?.ID;
        }

        private string GetRecordStateId(string token, string parameter, object resolveContext)
        {
            var recordState = this.RecordStates?.FirstOrDefault(d => string.Equals(d.Description, parameter, StringComparison.InvariantCultureIgnoreCase));
            return recordState?.ID;
        }

        private string GetAreaIdByDescriptionDms(string areaDescription)
        {
            // A null description returns null before the shared area list is touched.
            if (areaDescription == null)
            {
                return null;
            }

            // Areas are matched on Description_Dms, while folders and registers are matched on
            // Description.
            var area = this.Areas?.FirstOrDefault(a => string.Equals(a.Description_Dms, areaDescription, StringComparison.InvariantCultureIgnoreCase));
            return area?.ID;
        }

        private string GetFolderIdByDescription(string folderDescription, string areaId)
        {
            if (folderDescription == null)
            {
                return null;
            }

            IOrdner foundFolder = null;
            if(this.Folders != null)
            {
                var folders = string.IsNullOrWhiteSpace(areaId)
                                  ? this.Folders
                                  : this.Folders.Where(ordner => ordner.Link_ID == areaId).ToList();
                foundFolder = folders.FirstOrDefault(f => string.Equals(f.Description, folderDescription, StringComparison.InvariantCultureIgnoreCase));
            }
            
            return foundFolder?.ID;
        }
        
    }
}
