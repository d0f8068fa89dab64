/*
 * Reads and writes the mappings from document types to subject catalogue entries and helps fill
 * them in. Reads go through the subject mapping controller and the subject entries manager, and
 * non-system failures are wrapped in PeaException with a message key. Writes go one entry at a
 * time through UpdateSubjectMappings. ResetMappings and TryAutoMapping work on a
 * SubjectMappingDictionary in memory: the first builds a cleared copy, and the second fills in
 * catalogue keys for unmapped entries whose description matches. GetDocumentTypeId and
 * GetMappedSubjectId fit together through their -1 and null results.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PeldeRel.Pea.Client.Base.Business
{
    [Service(typeof(IPeaSubjectMappingManager))]
    public class PeaSubjectMappingManager : IPeaSubjectMappingManager
    {
        private readonly ISubjectMappingController subjectMappingController;
        private IDocumentTypeController documentTypeController;
        private ISubjectEntriesManager subjectEntriesManager;
        private IMessageManager messageManager;
        private readonly UIWorkItem workItem;

        #region Properties

        internal IMessageManager MessageManager
        {
            get
            {
                return messageManager ?? (messageManager = workItem.Services.Get<IMessageManager>(true));
            }
        }

        private ISubjectEntriesManager SubjectEntriesManager
        {
            get
            {
                return subjectEntriesManager ?? (subjectEntriesManager = workItem.Services.Get<ISubjectEntriesManager>(true));
            }
        }

        private IDocumentTypeController DocumentTypeController
        {
            get
            {
                return documentTypeController ?? (documentTypeController = workItem.Services.Get<IDocumentTypeController>(true));
            }
        }

        #endregion

        [InjectionConstructor]
        public PeaSubjectMappingManager([ServiceDependency]ISubjectMappingController subjectMappingController, [ServiceDependency]UIWorkItem workItem)
        {
            this.subjectMappingController = subjectMappingController;
            this.workItem = workItem;
        }

        #region Implementation of IPeaSubjectMappingManager

        public SubjectMappingDictionary GetSubjectMappings()
        {
            try
            {
                // Non-system failures are traced and rethrown as PeaException with code PEA10001
                // and message key PEA00003, with the original exception passed along.
                // GetSubjectEntries does the same with PEA10002 and PEA00004.
                return subjectMappingController.GetSubjectMappings();
            }
            catch (Exception e)
            {
                if (PeaExceptionHelper.IsSystemException(e))
                {
                    throw;
                }

                throw Tracer.ErrorException(Namespace.TraceCategory, new PeaException("PEA10001", "PeldeRel.Pea.Client.Base.Messages.PEA00003", e));
            }
        }

        public IDictionary<string, string> GetSubjectEntries()
        {
            try
            {
                return SubjectEntriesManager.GetSubjectEntries();
            }
            catch (Exception e)
            {
                if (PeaExceptionHelper.IsSystemException(e))
                {
                    throw;
                }

                throw Tracer.ErrorException(Namespace.TraceCategory, new PeaException("PEA10002", "PeldeRel.Pea.Client.Base.Messages.PEA00004", e));
            }
        }

        public bool UpdateSubjectMappings(int docType, SubjectMapping subjectMapping)
        {
            return subjectMappingController.WriteSubjectMapping(docType, subjectMapping);
        }

        /// <summary>
        /// The input is left unchanged. Each entry becomes a new SubjectMapping with the same key
        /// and description, an empty Guid and type None. If an entry fails, the error is traced and
        /// the entries copied so far are returned.
        /// </summary>
        public SubjectMappingDictionary ResetMappings(SubjectMappingDictionary subjectMappingDictionary)
        {
            var newMappings = new SubjectMappingDictionary();
            try
            {
                foreach (var subjMapping in subjectMappingDictionary)
                {
                    newMappings.Add(subjMapping.Key,
                        new SubjectMapping
                        {
                            Id = subjMapping.Key,
                            Description = subjMapping.Value.Description,
                            Guid = string.Empty,
                            Type = MappingType.None
                        });
                }
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, e);
            }
            return newMappings;
        }

        /// <summary>
        /// Changes the mappings in place. Returns true if at least one entry was matched, including
        /// when a later exception ends the loop.
        /// </summary>
        public bool TryAutoMapping(SubjectMappingDictionary subjectMappingDictionary, IDictionary<string, string> subjectEntries)
        {
            var matched = false;
            try
            {
                foreach (var subjMapping in subjectMappingDictionary)
                {
                    //wenn noch kein BetrK gemappt wurde, UND der gemappte Bezeichner NICHT gleich StdBetrK ist (dann ist der übereinstimmende Eintrag ohnehin schon in der Liste), UND der Bezeichner in der BetrK-Liste steht
                    if ((string.IsNullOrEmpty(subjMapping.Value.Guid)) && subjMapping.Value.Type != MappingType.Std && subjectEntries.Values.Contains(subjMapping.Value.Description))
                    {
                        // Only entries with no Guid and a type other than Std are matched, by
                        // exact description. The key is taken from the position of the first equal
                        // value, which relies on Keys and Values enumerating in the same order, as
                        // they do for Dictionary. For example, entries g1 → Rent and g2 → Tax with
                        // an unmapped Tax mapping give index 1, Guid g2 and type SelectedStd.
                        var index = Array.IndexOf(subjectEntries.Values.ToArray(), subjMapping.Value.Description);
                        subjMapping.Value.Guid = subjectEntries.Keys.ElementAt(index);
                        subjMapping.Value.Type = MappingType.SelectedStd;
                        matched = true;

                        // Non-word characters are stripped from the description to form the trace
                        // name, so "Rent & Lease" yields
                        // Client.DocTray.Settings.SubjectMapping.RentLease.Automatic.
                        TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, $"Client.DocTray.Settings.SubjectMapping.{Regex.Replace(subjMapping.Value.Description, "\\W", "")}.Automatic");
                    }
                    else if (!string.IsNullOrEmpty(subjMapping.Value.Guid) && !subjectEntries.Keys.Contains(subjMapping.Value.Guid) && subjectEntries.Count > 0)
                    {
                        // A Guid missing from a non-empty catalogue is only logged, and the
                        // mapping keeps its Guid and type. An empty catalogue logs nothing.
                        Tracer.Information(Namespace.TraceCategory, string.Format("Betreffknigge not found: Key: {0}, Name: {1}, Guid: {2}", subjMapping.Key, subjMapping.Value.DisplayName, subjMapping.Value.Guid));
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, e);
            }
            return matched;
        }

        /// <summary>
        /// A null dictionary saves nothing and returns true. Only an exception counts as failure,
        /// since the result of each write is not checked. On an exception the user is shown message
        /// PEA00005 and false is returned, while entries written before the failure stay written.
        /// </summary>
        public bool SaveSubjectMappingList(SubjectMappingDictionary changedMappings)
        {
            try
            {
                if (changedMappings != null)
                {
                    foreach (var key in changedMappings.Keys)
                    {
                        UpdateSubjectMappings(key, changedMappings[key]);
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.Error(Namespace.TraceCategory, e);

                MessageManager.Show(workItem, "PeldeRel.Pea.Client.Base.Messages.PEA00005");

                return false;
            }
            return true;
        }

        public string GetMappedSubjectId(int docType)
        {
            try
            {
                // A negative type, such as the -1 from GetDocumentTypeId, returns null without a
                // lookup. Only PeaException is caught and turned into null; other exceptions
                // propagate.
                if (docType < 0) return null;
                return subjectMappingController.GetMappedSubjectId(docType);
            }
            catch (PeaException e)
            {
                Tracer.Error(Namespace.TraceCategory, e);
            }
            return null;
        }

        public int GetDocumentTypeId(string documentTypeDescription)
        {
            try
            {
                // A blank description gives -1, and so does a PeaException from the lookup.
                // Whatever the controller returns otherwise is passed through unchanged.
                if (string.IsNullOrWhiteSpace(documentTypeDescription)) return -1;
                return DocumentTypeController.GetDoktypIdByName(documentTypeDescription);
            }
            catch (PeaException e)
            {
                Tracer.Error(Namespace.TraceCategory, e);
            }
            return -1;
        }

        #endregion
    }
}
