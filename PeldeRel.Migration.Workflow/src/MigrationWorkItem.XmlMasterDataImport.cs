/*
 * Imports master data from the XML export files into the document management system. Each public
 * method returns at once if its file is missing, reads the file as Windows-1252, deserializes it
 * into a list object and passes it to a private overload of the same name. That overload walks the
 * entries. For each one it first looks in the shared XmlImport mapping dictionaries, then in the
 * store, and creates a record through a facade manager only when nothing is found. It then writes
 * the new id back into the mapping so later entries and later imports resolve to the same record.
 * Event types and event boards must exist before events are imported, because event mapping only
 * looks them up and never creates them. Every entry has its own try/catch: system exceptions stop
 * the run, other failures are traced and the loop moves on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using PeldeRel.Base.Interface.Business.Bo;
using PeldeRel.Base.Interface.BoData;
using PeldeRel.Base.Interface.Dto.Bo;
using PeldeRel.Base.Interface.Dto.BoMigration;
using PeldeRel.Base.Interface.Dto.Short;
using PeldeRel.Business;
using PeldeRel.Business.DocumentWorkflow;
using PeldeRel.Business.DocumentWorkflow.Watermarking;
using PeldeRel.Business.Extensions;
using PeldeRel.Business.FileNumberArea;
using PeldeRel.Business.Indexing;
using PeldeRel.Business.Knigge;
using PeldeRel.BusinessFacade.BoData;
using PeldeRel.BusinessFacade.BoData.Archive;
using PeldeRel.Component;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.Interface;
using PeldeRel.OpCodes;
using AppComponentsBusiness = PeldeRel.OpCodes.AppComponentsBusiness;
using PeldeRel.PlugIn.Bo.Interface;
using PeldeRel.PlugIn.Bo.Interface.Dto.Archive;
using PeldeRel.RibbonButtonProvider;
using PeldeRel.RibbonButtonProvider.Constants;
using PeldeRel.View.UI.Extensions;
using PeldeRel.Workflow.Workspaces;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Extensions;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Zusatz.Interface.Dto;
using MigrationServiceInterfaces = PeldeRel.Migration.Interface;

namespace PeldeRel.Migration.Workflow
{
    public partial class MigrationWorkItem : UIWorkItem, IMigrationWorkItem
    {
        #region Imports

        /// <summary>
        /// Resolves each person to an existing record or a newly created one, records the classic
        /// id to record-key pair in XmlImport.BoPersonMapping, stamps SyncTime and saves. A person
        /// already present from an earlier run is saved again rather than duplicated.
        /// </summary>
        private void ImportXmlPersons(XmlClassicPersonenListe personen)
        {
            Tracer.Error("PeldeRel.Migration", $"  {personen.XmlClassicPerson.Count} Einträge werden eingespielt");
            // The trace scope is the using statement's only body, so it wraps the whole foreach
            // loop and is disposed once the last entry has been handled.
            using (var ts = new TraceScope(AppComponentsBusiness.XmlImportModule.ImportXmlPersons,
                $"Dms.Business.Indexing.ImportXmlProbjects {personen.XmlClassicPerson.Count}"))
            foreach (var person in personen.XmlClassicPerson)
                try
                {
                    var boPersonFacadeManager = ServiceManager.Get<IBoPersonFacadeManager>();
                    BoPersonDto boPersonDto = null;
                    // A mapped key is looked up by record guid; an unmapped one falls back to the
                    // store lookup by the classic person id. Either lookup yielding null leads to
                    // creation below.
                    if (XmlImport.BoPersonMapping.TryGetValue(person.ClassicId, out var boPersonGuid))
                        boPersonDto = BoPersonManager.GetBoPersonByGuid(boPersonGuid);
                    else 
                        boPersonDto = BoPersonManager.GetBoPersonByPersonId(person.ClassicId);

                    // The person is created from a migration DTO only when both lookups found
                    // nothing.
                    if (boPersonDto == null)
                    {
                        var boMigrationPersonDto = new BoMigrationPersonDto();
                        MapXmlPersonToMigrationPersonDto(boMigrationPersonDto, person);
                        boPersonDto = boPersonFacadeManager.AddBoPerson(boMigrationPersonDto);
                    }

                    // If creation returned no record, nothing is mapped or saved for this entry.
                    if (boPersonDto != null)
                    {
                        // The indexer assignment overwrites any earlier entry, so importing the
                        // same classic id twice updates the mapping instead of throwing on a
                        // duplicate key.
                        XmlImport.BoPersonMapping[person.ClassicId] = boPersonDto.Externerschluessel;
                        boPersonDto.SyncTime = DateTime.Now;
                        BoPersonManager.SaveBoPerson(boPersonDto, false);
                    }
                }
                catch (Exception ex)
                {
                    // Only non-system exceptions are swallowed. The entry is reported by name and
                    // classic id, and the loop continues with the next person.
                    if (ex.IsSystemException()) throw;
                    Tracer.Error("PeldeRel.Migration", "  Die Person \"" + person.Name + ", " + person.ClassicId + "\"  konnte nicht gespeichert werden.");
                }
        }

        /// <summary>
        /// Copies the XML person fields onto the migration DTO. Resolving the person type can
        /// create that type as a side effect, through MapXmlPersonTypeNameToPersonTypeId.
        /// </summary>
        private void MapXmlPersonToMigrationPersonDto(BoMigrationPersonDto boMigrationPersonDto, XmlClassicPerson person)
        {
            boMigrationPersonDto.CodeNumber = person.Kennnummer;
            boMigrationPersonDto.Name = person.Name;
            boMigrationPersonDto.City = person.Ort;
            boMigrationPersonDto.Street = person.Strasse;
            boMigrationPersonDto.Debtor = person.Debitorenkonto;
            // The Guard inside the called method rejects an empty Personentyp. That throws out of
            // this mapping, so the person's entry fails and is logged by the caller's catch.
            boMigrationPersonDto.TypeId = MapXmlPersonTypeNameToPersonTypeId(person.Personentyp);
            boMigrationPersonDto.IsMember = person.MitgliedJN;
            boMigrationPersonDto.PersonId = person.ClassicId;
            // DateTime.MinValue is treated as "no date" and becomes null, so a person without a
            // deletion date gets no planned deletion.
            boMigrationPersonDto.PlannedDeletionDate = person.Loeschdatum == DateTime.MinValue ? (DateTime?)null : person.Loeschdatum;
            boMigrationPersonDto.Source = DefaultBoSource;
        }

        /// <summary>
        /// Returns the cached id for a person type name, or asks the facade to find or add the
        /// type. A non-empty id is cached in XmlImport.BoPersonTypeMapping, so each name is
        /// resolved against the store at most once per successful result.
        /// </summary>
        private Guid MapXmlPersonTypeNameToPersonTypeId(string personTypeName)
        {
            Guard.ArgumentNotNullOrEmptyString(personTypeName, nameof(personTypeName));
            if (XmlImport.BoPersonTypeMapping.TryGetValue(personTypeName, out var personTypeId))
            {
                return personTypeId;
            }
            personTypeId = ServiceManager.Get<IBoPersonFacadeManager>(true).GetOrAddPersonTypeIdFromPersonTypeName(personTypeName);
            // Guid.Empty is never cached, so a name that failed to resolve is tried again for the
            // next person that carries it.
            if (personTypeId != Guid.Empty)
            {
                // Add cannot hit a duplicate key here, because TryGetValue just reported the name
                // absent.
                XmlImport.BoPersonTypeMapping.Add(personTypeName, personTypeId);
            }
            return personTypeId;
        }

        /// <summary>
        /// Copies the area code and its description from the XML file number area onto the
        /// migration DTO. It touches no instance state, so it is static.
        /// </summary>
        private static void MapXmlFileNumberAreaToMigrationFileNumberAreaDto(BoMigrationFileNumberAreaDto boMigrationFileNumberAreaDto, XmlClassicAktenzeichenBereich fileNumberArea)
        {
            boMigrationFileNumberAreaDto.Area = fileNumberArea.Bereich;
            boMigrationFileNumberAreaDto.Description = fileNumberArea.Bezeichnung;
        }

        /// <summary>
        /// Silently does nothing when the file does not exist. FileMode.Open plus a code page 1252
        /// reader means the XML is decoded as Windows-1252 regardless of the declared encoding.
        /// </summary>
        public void ImportXmlSeminars(string fileName)
        {
            if (!File.Exists(fileName)) return;
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var reader = new StreamReader(fileStream, Encoding.GetEncoding(1252)))
            {
                Tracer.Error("PeldeRel.Migration", "Seminare werden eingespielt");
                var seminaren = reader.CreateXmlObject<XmlClassicSeminarListe>();
                ImportXmlSeminars(seminaren);
            }
        }

        /// <summary>
        /// Seminars are matched only through XmlImport.BoSeminarMapping keyed by Schluessel. Unlike
        /// persons and events, there is no store lookup by the XML key, so an unmapped seminar
        /// always goes through AddBoSeminar.
        /// </summary>
        private void ImportXmlSeminars(XmlClassicSeminarListe seminaren)
        {
            Tracer.Error("PeldeRel.Migration", $"  {seminaren.XmlClassicSeminar.Count} Einträge werden eingespielt");
            using (var ts = new TraceScope(AppComponentsBusiness.XmlImportModule.ImportXmlSeminars,
                $"Dms.Business.Indexing.ImportXmlSeminars {seminaren.XmlClassicSeminar.Count}"))
            foreach (var seminar in seminaren.XmlClassicSeminar)
                try
                {
                    var boSeminarFacadeManager = ServiceManager.Get<IBoSeminarFacadeManager>();
                    BoSeminarDto boSeminarDto = null;
                    if (XmlImport.BoSeminarMapping.TryGetValue(seminar.Schluessel, out var boSeminarGuid))
                    {
                        // A mapped guid whose seminar is no longer found yields null, and the
                        // seminar is then added again below.
                        boSeminarDto = BoSeminarManager.GetBoSeminarByGuid(boSeminarGuid);
                    }

                    if (boSeminarDto == null)
                    {
                        var boMigrationSeminarDto = new BoMigrationSeminarDto();
                        MapXmlSeminarToMigrationSeminarDto(boMigrationSeminarDto, seminar);
                        boSeminarDto = boSeminarFacadeManager.AddBoSeminar(boMigrationSeminarDto);

                        //gibt es das Seminar bereits in der DB?
                        var boDb = BoSeminarManager.GetBoSeminarByGuid(boSeminarDto.Externerschluessel);
                        // When the store already holds a seminar with the returned key, that
                        // stored instance replaces the DTO returned by AddBoSeminar before it is
                        // stamped and saved.
                        if (boDb != null)
                            boSeminarDto = boDb;
                    }

                    // Unlike the person and event imports, this step has no null check, so the
                    // seminar DTO is used directly for the mapping and the save.
                    XmlImport.BoSeminarMapping[seminar.Schluessel] = boSeminarDto.Externerschluessel;
                    boSeminarDto.SyncTime = DateTime.Now;
                    BoSeminarManager.SaveBoSeminar(boSeminarDto);
                }
                catch (Exception ex)
                {
                    if (ex.IsSystemException()) throw;
                    Tracer.Error("PeldeRel.Migration", "  Das Seminar \"" + seminar.Name + ", " + seminar.Kennung + "\" konnte nicht gespeichert werden.");
                }
        }

        /// <summary>
        /// Copies the XML seminar onto the migration DTO. MinValue dates become null, and the type
        /// is always DefaultBoSeminarType rather than anything read from the XML.
        /// </summary>
        private void MapXmlSeminarToMigrationSeminarDto(BoMigrationSeminarDto boMigrationSeminarDto, XmlClassicSeminar seminar)
        {
            boMigrationSeminarDto.SeminarId = seminar.Kennung;
            boMigrationSeminarDto.Name = seminar.Name;
            boMigrationSeminarDto.StartDate = seminar.Von == DateTime.MinValue ? (DateTime?)null : seminar.Von;
            boMigrationSeminarDto.EndDate = seminar.Bis == DateTime.MinValue ? (DateTime?)null : seminar.Bis;
            boMigrationSeminarDto.PlannedDeletionDate = seminar.Loeschdatum == DateTime.MinValue ? (DateTime?)null : seminar.Loeschdatum;
            boMigrationSeminarDto.SeminarKey = seminar.Schluessel;
            boMigrationSeminarDto.TypeId = MapXmlSeminarTypeNameToSeminarTypeId(DefaultBoSeminarType);
            boMigrationSeminarDto.Source = DefaultBoSource;
        }

        /// <summary>
        /// Same cache-then-resolve pattern as the person types: a non-empty id is stored in
        /// XmlImport.BoSeminarTypeMapping, and Guid.Empty is returned uncached.
        /// </summary>
        private Guid MapXmlSeminarTypeNameToSeminarTypeId(string seminarTypeName)
        {
            Guard.ArgumentNotNullOrEmptyString(seminarTypeName, nameof(seminarTypeName));
            if (XmlImport.BoSeminarTypeMapping.TryGetValue(seminarTypeName, out var seminarTypeId))
            {
                return seminarTypeId;
            }
            seminarTypeId = ServiceManager.Get<IBoSeminarFacadeManager>(true).GetOrAddSeminarTypeIdFromSeminarTypeName(seminarTypeName);
            if (seminarTypeId != Guid.Empty)
            {
                XmlImport.BoSeminarTypeMapping.Add(seminarTypeName, seminarTypeId);
            }
            return seminarTypeId;
        }

        /// <summary>
        /// Copies an XML event onto the migration DTO. Date is copied even when it is MinValue;
        /// only DatumBis is turned into null. Type and board are resolved by name through
        /// lookup-only resolvers, so an unknown name gives Guid.Empty rather than a new type or
        /// board.
        /// </summary>
        private void MapXmlTopicToMigrationEventDto(BoMigrationEventDto boMigrationEventDto, XmlEreignis topic)
        {
            boMigrationEventDto.ShortName = topic.Kurzbezeichnung;
            boMigrationEventDto.LongName = topic.Langbezeichnung;
            boMigrationEventDto.Date = topic.Datum;
            boMigrationEventDto.EndDate = topic.DatumBis == DateTime.MinValue ? (DateTime?)null : topic.DatumBis;
            boMigrationEventDto.IsActive = topic.Aktiv;
            // The lambda reads the id of the type found by name and falls back to Guid.Empty when
            // no type exists.
            boMigrationEventDto.TypeId = MapXmlTopicKeyToTopicId(XmlImport.BoTopicTypeMapping, topic.Typ, (key) => ServiceManager.Get<IBoTopicTypeFacadeManager>(true).GetTopicTypeByName(key)?.Id ?? Guid.Empty);
            boMigrationEventDto.BoardId = MapXmlTopicKeyToTopicId(XmlImport.BoTopicBoardMapping, topic.Gremium, (key) => ServiceManager.Get<IBoTopicCommitteeFacadeManager>(true).GetTopicCommitteeByName(key)?.Id ?? Guid.Empty);
        }

        /// <summary>
        /// Shared lookup for event type and board ids: the cached id wins, otherwise resolveKey is
        /// called. Example: key "A" is unmapped and the resolver returns g, so mapping["A"] = g; a
        /// later call with "A" returns g without calling the resolver. An empty key fails the
        /// Guard, and Guid.Empty from the resolver is returned but not cached.
        /// </summary>
        private Guid MapXmlTopicKeyToTopicId(IDictionary<string, Guid> mapping, string key, Func<string, Guid> resolveKey)
        {
            Guard.ArgumentNotNull(mapping, nameof(mapping));
            Guard.ArgumentNotNullOrEmptyString(key, nameof(key));
            Guard.ArgumentNotNull(resolveKey, nameof(resolveKey));
            var id = mapping.ContainsKey(key) ? mapping[key] : resolveKey(key);
            if (id != Guid.Empty)
            {
                mapping[key] = id;
            }
            return id;
        }

        /// <summary>
        /// Same file handling as the other public imports; the deserialized list of places of
        /// finding goes to the list overload of the same name.
        /// </summary>
        public void ImportXmlPlacesOfFinding(string fileName)
        {
            if (!File.Exists(fileName)) return;
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var reader = new StreamReader(fileStream, Encoding.GetEncoding(1252)))
            {
                Tracer.Error("PeldeRel.Migration", "Fundstellen werden eingespielt");
                var fundstellen = reader.CreateXmlObject<XmlFundstellenListe>();
                ImportXmlPlacesOfFinding(fundstellen);
            }
        }

        /// <summary>
        /// Reads the event type file and hands it to the list overload. It must run before
        /// ImportXmlTopics so that event types named by events already exist.
        /// </summary>
        public void ImportXmlTopicTypes(string fileName)
        {
            if (!File.Exists(fileName)) return;
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var reader = new StreamReader(fileStream, Encoding.GetEncoding(1252)))
            {
                Tracer.Error("PeldeRel.Migration", "Ereignistypen werden eingespielt");
                var ereignisTypen = reader.CreateXmlObject<XmlEreignisTypListe>();
                ImportXmlTopicTypes(ereignisTypen);
            }
        }

        /// <summary>
        /// Creates each event type whose name is not found in the store.
        /// </summary>
        private void ImportXmlTopicTypes(XmlEreignisTypListe topicTypes)
        {
            Tracer.Error("PeldeRel.Migration", $"  {topicTypes.XmlEreignisTyp.Count} Einträge werden eingespielt");
            using (var ts = new TraceScope(AppComponentsBusiness.XmlImportModule.ImportXmlTopicTypes,
                $"Dms.Business.Indexing.ImportXmlTopicTypes {topicTypes.XmlEreignisTyp.Count}"))
            foreach (var topicType in topicTypes.XmlEreignisTyp)
                try
                {
                    var boTopicTypeFacadeManager = ServiceManager.Get<IBoTopicTypeFacadeManager>();
                    // Types are matched by name only; there is no separate old key for types.
                    var boTopictypeDto = boTopicTypeFacadeManager.GetTopicTypeByName(topicType.Name);

                    if (boTopictypeDto == null)
                    {
                        var boMigrationTopicTypeDto = new BoMigrationEventTypeDto { Name = topicType.Name };
                        boTopictypeDto = boTopicTypeFacadeManager.AddBoTopicType(boMigrationTopicTypeDto);
                        // Only newly created types are written to XmlImport.BoTopicTypeMapping.
                        // Types that already existed are found by name later, through the resolver
                        // in MapXmlTopicToMigrationEventDto.
                        XmlImport.BoTopicTypeMapping[topicType.Name] = boTopictypeDto.Id;
                    }
                }
                catch (Exception ex)
                {
                    if (ex.IsSystemException()) throw;
                    Tracer.Error("PeldeRel.Migration", "  Der Ereignistyp " + topicType.Name + " konnte nicht gespeichert werden.");
                }
        }

        public void ImportXmlTopics(string fileName)
        {
            if (!File.Exists(fileName)) return;
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var reader = new StreamReader(fileStream, Encoding.GetEncoding(1252)))
            {
                Tracer.Error("PeldeRel.Migration", "Ereignisse werden eingespielt");
                var ereignisse = reader.CreateXmlObject<XmlEreignisListe>();
                ImportXmlTopics(ereignisse);
            }
        }

        /// <summary>
        /// Events are keyed by Kuerzel: first through XmlImport.BoTopicMapping, then by looking up
        /// the event code in the store, and they are created only when neither lookup finds a
        /// record.
        /// </summary>
        private void ImportXmlTopics(XmlEreignisListe ereignisse)
        {
            Tracer.Error("PeldeRel.Migration", $"  {ereignisse.XmlEreignis.Count} Einträge werden eingespielt");
            using (var ts = new TraceScope(AppComponentsBusiness.XmlImportModule.ImportXmlTopics,
                $"Dms.Business.Indexing.ImportXmlTopics {ereignisse.XmlEreignis.Count}"))
            foreach (var ereignis in ereignisse.XmlEreignis)
                try
                {
                    BoEventDto boTopicDto = null;
                    if (XmlImport.BoTopicMapping.TryGetValue(ereignis.Kuerzel, out var boTopicGuid))
                    {
                        boTopicDto = BoEventManager.GetBoEventByGuid(boTopicGuid);
                    }
                    else
                    {
                        boTopicDto = BoEventManager.GetBoEventByCode(ereignis.Kuerzel);
                    }

                    if (boTopicDto == null)
                    {
                        var boMigrationTopicDto = new BoMigrationEventDto();
                        MapXmlTopicToMigrationEventDto(boMigrationTopicDto, ereignis);
                        // Creation maps type and board names to ids. A missing Typ or Gremium
                        // fails the Guard and logs this event as not saved.
                        boTopicDto = ServiceManager.Get<IBoTopicFacadeManager>().AddBoTopic(boMigrationTopicDto);
                    }

                    if (boTopicDto != null)
                    {
                        // The mapping stores the event's ExternerSchluessel, which is the same
                        // guid later passed to GetBoEventByGuid.
                        XmlImport.BoTopicMapping[ereignis.Kuerzel] = boTopicDto.ExternerSchluessel;
                        boTopicDto.SyncTime = DateTime.Now;
                        BoEventManager.SaveBoEvent(boTopicDto);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.IsSystemException()) throw;
                    Tracer.Error("PeldeRel.Migration", "  Das Ereignis " + ereignis.Kuerzel + " konnte nicht gespeichert werden.");
                }
        }

        public void ImportXmlBoDocumentStates(string fileName)
        {
            if (!File.Exists(fileName)) return;
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var reader = new StreamReader(fileStream, Encoding.GetEncoding(1252)))
            {
                Tracer.Error("PeldeRel.Migration", "BoDokumentStatus werden eingespielt");
                var documentStates = reader.CreateXmlObject<XmlDokumentStatusliste>();
                ImportXmlBoDocumentStates(documentStates);
            }
        }

        /// <summary>
        /// Merges the XML document states into the existing states. Names are matched
        /// case-insensitively, existing states are updated, and missing ones are created. Each
        /// matched or created state ends up carrying the ArchiveLocked and ManuallyLocked lock
        /// reasons.
        /// </summary>
        private void ImportXmlBoDocumentStates(XmlDokumentStatusliste documentStates)
        {
            Tracer.Error("PeldeRel.Migration", $"  {documentStates.XmlDokumentStatus.Count} Einträge werden eingespielt");
            using (var ts = new TraceScope(AppComponentsBusiness.XmlImportModule.ImportXmlTopics,
                $"Dms.Business.Indexing.ImportXmlTopics {documentStates.XmlDokumentStatus.Count}"))
            {
                var documentStateManager = ServiceManager.Get<IDocumentStateManager>();
                // The existing states are loaded once, before the loop, and every XML entry is
                // compared against this snapshot.
                var states = documentStateManager.GetDocumentStates();
                foreach (var boState in documentStates.XmlDokumentStatus)
                {
                    try
                    {
                        // Names are compared upper-cased in the current culture, so "Entwurf" in
                        // the XML matches a stored label "ENTWURF".
                        var state = states.FirstOrDefault(s => s.Label.ToUpper(System.Globalization.CultureInfo.CurrentCulture) == boState.Bezeichnung.ToUpper(System.Globalization.CultureInfo.CurrentCulture));

                        // This list holds the ids of the document classes
                        // assigned to the state followed by the two lock reason values. It is
                        // rebuilt for every entry.
                        ICollection<int> assignedIds = new List<int>();
                        if (!string.IsNullOrEmpty(state?.Label))
                        {
                            // FirstOrDefault on key-value pairs returns the default pair when
                            // nothing matches, so comparing with default(KeyValuePair) detects a
                            // missing name. Keys are added upper-cased.
                            if (XmlImport.BoDocumentStateMapping.FirstOrDefault(s => s.Key.ToUpper(System.Globalization.CultureInfo.CurrentCulture) == boState.Bezeichnung.ToUpper(System.Globalization.CultureInfo.CurrentCulture)).Equals(default(KeyValuePair<string, int>)))
                                XmlImport.BoDocumentStateMapping.Add(boState.Bezeichnung.ToUpper(System.Globalization.CultureInfo.CurrentCulture), state.Id);
                            foreach (var cl in documentStateManager.GetDocumentClassesAssignedToState(state))
                                assignedIds.Add(cl.Id);
                            // The lock reasons are appended after the state's existing document
                            // class ids, so the update keeps those assignments.
                            assignedIds.Add((int)LockReason.ArchiveLocked);
                            assignedIds.Add((int)LockReason.ManuallyLocked);
                            // The state's current forbidden target states are read and passed back
                            // unchanged, so the update does not clear them.
                            documentStateManager.UpdateDocumentState(
                                    state,
                                    assignedIds,
                                    documentStateManager.GetForbiddenTargetStates(state.Id));
                        }
                        else
                        {
                            assignedIds.Add((int)LockReason.ArchiveLocked);
                            assignedIds.Add((int)LockReason.ManuallyLocked);
                            // Kontextmenue and Kontextlink are stored as integers in the XML; only
                            // the value 1 becomes true.
                            state = documentStateManager.CreateNewDocumentState(
                                boState.Bezeichnung,
                                assignedIds,
                                boState.Kontextmenue == 1,
                                boState.Kontextlink == 1,
                                new List<int>(),
                                0);
                            // The new state is immediately updated with the same list and an empty
                            // list of forbidden target states.
                            documentStateManager.UpdateDocumentState(
                                state,
                                assignedIds,
                                new List<int>());

                            // The lifted comparison state?.Id > 0 is false when creation returned
                            // null, so only a state with a positive id is added to the mapping.
                            if ((state?.Id > 0) && !XmlImport.BoDocumentStateMapping.ContainsKey(boState.Bezeichnung.ToUpper(System.Globalization.CultureInfo.CurrentCulture)))
                            {
                                XmlImport.BoDocumentStateMapping.Add(boState.Bezeichnung.ToUpper(System.Globalization.CultureInfo.CurrentCulture), state.Id);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        if (ex.IsSystemException()) throw;
                        // Unlike the other imports, this log entry carries the exception itself as
                        // well as the state's name.
                        Tracer.Error("PeldeRel.Migration", ex,
                            $"  Das Dokumentstatus {boState.Bezeichnung} konnte nicht übernommen werden.");
                    }
                }
            }
        }

        /// <summary>
        /// Reads the event board file and hands it to the list overload. It must run before
        /// ImportXmlTopics so that boards named by events exist.
        /// </summary>
        public void ImportXmlTopicBoards(string fileName)
        {
            if (!File.Exists(fileName)) return;
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var reader = new StreamReader(fileStream, Encoding.GetEncoding(1252)))
            {
                Tracer.Error("PeldeRel.Migration", "Ereignisgremien werden eingespielt");
                var ereignisGremien = reader.CreateXmlObject<XmlEreignisGremiumListe>();
                ImportXmlTopicBoards(ereignisGremien);
            }
        }
        /// <summary>
        /// Mirrors ImportXmlTopicTypes for boards: each board is looked up by name and created only
        /// when absent.
        /// </summary>
        private void ImportXmlTopicBoards(XmlEreignisGremiumListe topicBoards)
        {
            Tracer.Error("PeldeRel.Migration", $"  {topicBoards.XmlEreignisGremium.Count} Einträge werden eingespielt");
            using (var ts = new TraceScope(AppComponentsBusiness.XmlImportModule.ImportXmlTopicBoards,
                $"Dms.Business.Indexing.ImportXmlTopicTypes {topicBoards.XmlEreignisGremium.Count}"))
                foreach (var topicBoard in topicBoards.XmlEreignisGremium)
                    try
                    {
                        var boTopicTypeFacadeManager = ServiceManager.Get<IBoEventBoardFacadeService>();
                        var boTopicBoardDto = boTopicTypeFacadeManager.GetBoEventBoardByName(topicBoard.Name);

                        if (boTopicBoardDto == null)
                        {
                            var boMigrationTopicTypeDto = new BoMigrationEventBoardDto { Name = topicBoard.Name };
                            boTopicBoardDto = boTopicTypeFacadeManager.AddBoMigrationEventBoard(boMigrationTopicTypeDto);
                            // Only newly created boards are recorded in
                            // XmlImport.BoTopicBoardMapping; existing boards are resolved by name
                            // when events are mapped.
                            XmlImport.BoTopicBoardMapping[topicBoard.Name] = boTopicBoardDto.Id;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed board is logged with its name and the exception, and the loop
                        // goes on with the next board.
                        if (ex.IsSystemException()) throw;
                        Tracer.Error("PeldeRel.Migration", ex, $"  Das Ereignisgremium {topicBoard.Name} konnte nicht gespeichert werden.");
                    }
        }
        #endregion
    }
}
