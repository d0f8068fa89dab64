/*
 * Serves client GUID mappings and company structure data through the IIdGuidMappingDataProvider
 * service. Each public method opens a DmsRecorder scope and hands the work to a provider or Kis
 * reader created just for that call. Unexpected exceptions are recorded and wrapped in
 * DmsDataProviderException. Exceptions DmsExceptionHelper classes as system exceptions, and
 * existing DmsDataProviderExceptions, pass through unchanged. The sdv and company calls first
 * check the Kis installation through a lazily resolved environment manager. GetCompanies reads the
 * company list first, then fills each company's branches, cost centres and subject groups from
 * separate filtered readers.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;
   using System.Globalization;
   using System.IO;
   using System.Linq;
   using System.Threading;
   using System.Xml.Serialization;
   using Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;
   using Torderel.PeldeRel.Shared.Interfaces;
   using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
   using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
   using Torderel.PeldeRel.Shared.Interfaces.Services;
   using Torderel.Framework.Diagnostics;
   using Torderel.Framework.Environment;
   using Torderel.Framework.PlugInModel;
   using Torderel.Framework.ServiceModel;
   using Torderel.Framework.WorkItemModel;

   using Namespace = Torderel.PeldeRel.Shared.Base.Data.DataProvider.Namespace;

   /// <summary>
   /// implementation of <see cref="IIdGuidMappingDataProvider"/>
   /// </summary>
   [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "tbd.")]
   [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "tbd.")]
      [Service(typeof(IIdGuidMappingDataProvider))]
      public sealed class IdGuidMappingDataProvider : IIdGuidMappingDataProvider
      {
         #region Fields
         #pragma warning disable 0169
         /// <summary>
         /// Work item from the DI constructor; its service container supplies the environment
         /// manager on first use.
         /// </summary>
         [SuppressMessage("Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources", Justification = "tbd.")]
         private readonly WorkItem _workItem;
         #pragma warning restore 0169

         /// <summary>
         /// Cached environment manager; stays null until the EnvironmentManager property is first
         /// read.
         /// </summary>
         [SuppressMessage("Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
         private IEnvironmentManager _environmentManager;
         #endregion Fields

         /// <summary>
         /// Resolves IEnvironmentManager from the work item's services on the first read and
         /// returns the cached instance afterwards. Only the Kis version checks read it, so calls
         /// that never touch Kis never resolve the service. The null check has no lock, so
         /// concurrent first reads may each resolve it.
         /// </summary>
         private IEnvironmentManager EnvironmentManager
          {
           get
           {
            if (_environmentManager == null)
            {
             _environmentManager = _workItem.Services.Get<IEnvironmentManager>(true);
            }

            return _environmentManager;
           }
          }

         #region Constructor

         /// <summary>
         /// DI Constructor
         /// </summary>
         [SuppressMessage("Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "tbd.")]
         public IdGuidMappingDataProvider(
            [ServiceDependency] WorkItem workItem)
         {
            // Only stores the work item; no service is resolved while constructing.
            _workItem = workItem;
         }
         #endregion

         /// <summary>
         /// Returns a zmsd-GuidMapping for zmsd-clients from <see cref="IIdGuidMappingDataProvider" />
         /// </summary>
         /// <param name="cancellationToken"> token to cancel the current operation </param>
         public IEnumerable<IGuidIdMapping> GetGuidIdMappingsforZmsdClients(CancellationToken cancellationToken)
         {
            // The recording scope encloses the whole call, including the catch blocks, so
            // disposing it on return or throw closes the trace for both outcomes.
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.GetGuidIdMappingsforZmsdClients,
             null,
             Namespace.TraceCategory,
             this))
            {
             try
             {
              // The cast reaches GetGuidIdMappings through the IClientIdGuidMappingDataProvider
              // interface, and its result is returned directly to the caller.
              return ((IClientIdGuidMappingDataProvider)new ZmsdClientIdGuidMappingDataProvider()).GetGuidIdMappings(cancellationToken);
             }

             catch (DmsDataProviderException)
             {
              // Errors already wrapped by a provider are rethrown untouched, so they are neither
              // recorded here nor wrapped a second time.
              throw;
             }
             catch (Exception exp)
             {
              DmsRecorder.RecordError(
               Reasons.Error,
               IdGuidMappingModule.GetGuidIdMappingsforZmsdClients,
               Namespace.TraceCategory,
               exp);

              // System exceptions are recorded but rethrown with their original stack trace; only
              // the remaining exceptions are wrapped below.
              if (DmsExceptionHelper.IsSystemException(exp))
              {
               throw;
              }

              throw new DmsDataProviderException("Error while assign guids for zmsd-clients.", exp);
              }
            }
         }
            /// <summary>
         /// Returns a zmsd-GuidMapping for sdv-clients from <see cref="IIdGuidMappingDataProvider" />
         /// </summary>
         /// <param name="cancellationToken"> token to cancel the current operation </param>
         public IEnumerable<IGuidIdMapping> GetGuidIdMappingsforSdvClients(CancellationToken cancellationToken)
          {
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.GetGuidIdMappingsforSdvClients,
             null,
             Namespace.TraceCategory,
             this))
            {
             // This check runs before the try block, so any exception it throws skips the
             // recording and wrapping below and reaches the caller as it is.
             KisEnvironmentValidationService.CheckValidKisVersionInstalled(EnvironmentManager);

             try
             {
              // The sdv provider is disposable and lives only for this one read.
              using (SdvClientIdGuidMappingDataProvider sdvClientIdGuidMapping = new SdvClientIdGuidMappingDataProvider())
              {
               return sdvClientIdGuidMapping.GetGuidIdMappings(cancellationToken);
              }
             }
             catch (DmsDataProviderException)
             {
              throw;
             }
             catch (Exception exp)
             {
              DmsRecorder.RecordError(
               Reasons.Error,
               IdGuidMappingModule.GetGuidIdMappingsforSdvClients,
               Namespace.TraceCategory,
               exp);

              // Same split as in the zmsd read: system exceptions keep their type, and everything
              // else becomes a DmsDataProviderException with the original as inner exception.
              if (DmsExceptionHelper.IsSystemException(exp))
              {
               throw;
              }

              throw new DmsDataProviderException("Error while assign guids for sdv-clients.", exp);
             }
         }
        }

         /// <summary>
         /// Returns a xmlString for the given GuidMapping as xml string from <see cref="IIdGuidMappingDataProvider" />
         /// </summary>
         public string ToXml(IEnumerable<IGuidIdMapping> mapping)
         {
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.GuidIdMappingToXml,
             null,
             Namespace.TraceCategory,
             this))
            {
             // The null check and the copy loop sit outside the try, so failures there reach the
             // caller without being recorded or wrapped.
             Guard.ArgumentNotNull(mapping, "mapping");

             string returnString;
             // A concrete list of the concrete class is built because XmlSerializer cannot
             // serialize interface types such as IGuidIdMapping.
             IList<GuidIdMapping> guidIdMappings = new List<GuidIdMapping>();
             foreach (IGuidIdMapping item in mapping)
             {
               // Items that already are GuidIdMapping are reused. Other implementations are copied
               // into a new GuidIdMapping carrying only Id and Guid, so any extra data on them is
               // not serialized. For example, a foreign mapping with Id 5 and Guid g becomes a
               // GuidIdMapping with Id 5 and Guid g.
               GuidIdMapping guidIdMapping = item as GuidIdMapping ?? new GuidIdMapping
               {
                  Id = item.Id,
                  Guid = item.Guid
               };
               guidIdMappings.Add(guidIdMapping);
             }

             try
             {
               using (StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture))
               {
                var settings = new System.Xml.XmlWriterSettings();

                // set the writer settings (allows to explicitly skip the xml declaration, which causes problems in DMS_Client-UnitTests).
                settings.OmitXmlDeclaration = true;
                // remove the xml namespace from the xml
                var namespaces = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from writing
                // its default xsi and xsd namespace declarations on the root element.
                namespaces.Add("", "");

                // The root element name follows XmlSerializer's rule for lists, unless attributes
                // on GuidIdMapping change it; each mapping becomes one child element.
                var xmlSerializer = new XmlSerializer(typeof(List<GuidIdMapping>));
                // Combined with the settings above, the output starts directly at the root element
                // without an xml declaration.
                var xmlWriter = System.Xml.XmlWriter.Create(stringWriter, settings);
                xmlSerializer.Serialize(xmlWriter, guidIdMappings, namespaces);

                returnString = stringWriter.ToString();
               }
             }
             catch (Exception exp)
             {
               // Only serialization errors are caught here; unlike the other methods, there is no
               // separate pass-through for DmsDataProviderException.
               DmsRecorder.RecordError(
                Reasons.Error,
                IdGuidMappingModule.GuidIdMappingToXml,
                Namespace.TraceCategory,
                exp);

               if (DmsExceptionHelper.IsSystemException(exp))
               {
                throw;
               }

               throw new DmsDataProviderException("Error while GetXml for guidIdMappings.", exp);
             }

             // An empty input still yields a single empty root element, never an empty string.
             return returnString;
         }
          }

         /// <summary>
         /// Returns a new GuidIdMapping from <see cref="IIdGuidMappingDataProvider" />
         /// </summary>
         public IGuidIdMapping NewGuidIdMapping()
          {
              // Creates an unsaved GuidIdMapping with default Id and Guid; no recording scope and
              // no storage call are involved.
              return new GuidIdMapping();
         }

         /// <summary>
         /// Save new zmsd mapping for the given companies from <see cref="IIdGuidMappingDataProvider" />
         /// </summary>
         /// <param name="nonExistingGuids">Guidlist of clients with new Guids.</param>
         public void AssignGuidMappingforZmsdClients(IEnumerable<IClient> nonExistingGuids)
         {
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.AssignGuidMappingforZmsdClients,
             null,
             Namespace.TraceCategory,
             this))
            {
             try
             {
                // This check sits inside the try, so a failure is recorded and wrapped like any
                // other error unless it counts as a system exception.
                Guard.ArgumentNotNull(nonExistingGuids, "companies");

                ZmsdClientIdGuidMappingDataProvider idMappingDataProvider = new ZmsdClientIdGuidMappingDataProvider();
                // Materializes the input once, so the provider and the later count see the same
                // clients and a lazy sequence is not enumerated twice. An array passed in is used
                // without copying.
                var guidIdMapp = nonExistingGuids as IClient[] ?? nonExistingGuids.ToArray();

                ((IClientIdGuidMappingDataProvider)idMappingDataProvider).AssignGuids(guidIdMapp);
                // The count is logged only after AssignGuids returns, so the information entry
                // appears only on success. It is the number of clients passed in, not a number
                // confirmed by the provider.
                int count = guidIdMapp.Count();
                DmsRecorder.RecordInformation(
                 Reasons.Info,
                 IdGuidMappingModule.AssignGuidMappingforZmsdClients,
                 Namespace.TraceCategory,
                 "AssignGuidMappingforZmsdClients Count: {0}",
                 count);
             }
             catch (DmsDataProviderException)
             {
              throw;
             }
             catch (Exception exp)
             {
              DmsRecorder.RecordError(
               Reasons.Error,
               IdGuidMappingModule.AssignGuidMappingforZmsdClients,
               Namespace.TraceCategory,
               exp);

              if (DmsExceptionHelper.IsSystemException(exp))
              {
               throw;
              }

              throw new DmsDataProviderException("Error while assign guids for zmsd-clients.", exp);
             }
         }
        }

         /// <summary>
         /// Save new mapping for the given companies from <see cref="IIdGuidMappingDataProvider" />
         /// </summary>
         /// <param name="nonExistingGuids">Guidlist of clients with new Guids.</param>
         public void AssignGuidMappingforSdvClients(IEnumerable<IClient> nonExistingGuids)
          {
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.AssignGuidMappingforSdvClients,
             null,
             Namespace.TraceCategory,
             this))
            {
             try
             {
                 Guard.ArgumentNotNull(nonExistingGuids, "nonExistingGuids");

                 // Same single materialization as for zmsd, so AssignGuids and the count below
                 // work on one array.
                 var guidIdMapp = nonExistingGuids as IClient[] ?? nonExistingGuids.ToArray();

                 // The sdv provider is scoped to the assignment alone and is disposed before the
                 // count is logged.
                 using (SdvClientIdGuidMappingDataProvider sdvClientIdGuidMapping = new SdvClientIdGuidMappingDataProvider())
                 {
                  sdvClientIdGuidMapping.AssignGuids(guidIdMapp);
                 }

                 int count = guidIdMapp.Count();
                 DmsRecorder.RecordInformation(
                  Reasons.Info,
                  IdGuidMappingModule.AssignGuidMappingforSdvClients,
                  Namespace.TraceCategory,
                  "AssignGuidMappingforSdvClients Count: {0}",
                  count);
             }
             catch (DmsDataProviderException)
             {
              throw;
             }
             catch (Exception exp)
             {
              DmsRecorder.RecordError(
               Reasons.Error,
               IdGuidMappingModule.AssignGuidMappingforSdvClients,
               Namespace.TraceCategory,
               exp);

              if (DmsExceptionHelper.IsSystemException(exp))
              {
               throw;
              }

              throw new DmsDataProviderException("Error while assign guids for sdv-clients.", exp);
             }
         }
        }

         /// <summary>
         /// Returns the companies with their KIS mapping Ids from <see cref="IIdGuidMappingDataProvider" />
         /// </summary>
         public IEnumerable<ICompany> GetCompanies()
         {
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.GetCompanies,
             null,
             Namespace.TraceCategory,
             this))
            {
             // As in the sdv read, the Kis check runs outside the try, so its exceptions are not
             // wrapped.
             KisEnvironmentValidationService.CheckValidKisVersionInstalled(EnvironmentManager);

             try
             {
              // Companies must be read first, because each later step walks this list and sets one
              // collection on every company. The three child reads do not depend on one another.
              IList<ICompany> companyList = ReadCompanies();
              this.ReadBranches(companyList);
              ReadCostCentres(companyList);
              ReadSubjectGroups(companyList);

              // The list built by ReadCompanies is returned itself, with all three child
              // collections set on every company.
              return companyList;
             }
             catch (DmsDataProviderException)
             {
              throw;
             }
             catch (Exception exp)
             {
              DmsRecorder.RecordError(
               Reasons.Error,
               IdGuidMappingModule.GetCompanies,
               Namespace.TraceCategory,
               exp);

              if (DmsExceptionHelper.IsSystemException(exp))
              {
               throw;
              }

              throw new DmsDataProviderException("Error while getCompanies.", exp);
             }
         }
        }

         /// <summary>
         /// Reads every company with one KisCompanyDataReader, which is disposed when the read
         /// ends.
         /// </summary>
         private IList<ICompany> ReadCompanies()
          {
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.ReadCompanies,
             null,
             Namespace.TraceCategory,
             this))
            {
              using (KisCompanyDataReader dataReader = new KisCompanyDataReader())
              {
               List<ICompany> companyList = new List<ICompany>();
               // The count is only logged and used to skip reading. The loop below stops on null,
               // not on the count, so the two need not agree.
               long count = dataReader.GetCount();
               DmsRecorder.RecordInformation(
                Reasons.Info,
                IdGuidMappingModule.ReadCompanies,
                Namespace.TraceCategory,
                "Companies Kis: Count: {0}",
                count);

               // A count of zero or less returns an empty list without ever calling GetFirst.
               if (count <= 0)
               {
                return companyList;
               }

               // Reader protocol: GetFirst starts the sequence, GetNext advances it, and null
               // marks the end.
               ICompany company = dataReader.GetFirst();

               while (company != null)
               {
                 companyList.Add(company);
                 company = dataReader.GetNext();
               }

               return companyList;
              }
            }
        }

         /// <summary>
         /// One branch reader is shared by all companies. The static overload re-filters it per
         /// company, and it is disposed only after the last company.
         /// </summary>
         private void ReadBranches(IList<ICompany> companyList)
          {
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.ReadBranches,
             null,
             Namespace.TraceCategory,
             this))
            {
              using (KisBranchDataReader dataReader = new KisBranchDataReader())
              {
               foreach (ICompany company in companyList)
                {
                  ReadBranches(company, dataReader);
                }
              }
             }
        }

         /// <summary>
         /// Fills one company's Branches from the shared reader. Entries that belong to another
         /// company are recorded as warnings and left out.
         /// </summary>
         private static void ReadBranches(ICompany company, KisBranchDataReader dataReader)
          {
            List<IBranch> branchList = new List<IBranch>();
            // The empty list is assigned before any check, so a company whose count is zero or
            // less still ends with an empty Branches list rather than keeping its previous value.
            company.Branches = branchList;

            int companyId = company.Identifier;
            // SetFilter must come before GetCount and GetFirst, which both read under the current
            // filter. Because the reader is shared, this replaces the previous company's filter.
            dataReader.SetFilter(companyId);
            long count = dataReader.GetCount();
            DmsRecorder.RecordInformation(
             Reasons.Info,
             IdGuidMappingModule.ReadBranches,
             Namespace.TraceCategory,
             "Branches Kis: CompanyId: {0}  Count: {1}",
             companyId,
             count);

            if (count <= 0)
            {
             return;
            }

            IBranch branch = dataReader.GetFirst();

            while (branch != null)
            {
             // A branch whose company differs from the filter is recorded as a warning and
             // skipped. For example, with filter 10, a branch of company 12 logs 12 and 10 and is
             // not added.
             if (branch.Company.Identifier != companyId)
             {
              DmsRecorder.RecordError(
               Reasons.Warning,
               IdGuidMappingModule.ReadBranches,
               Namespace.TraceCategory,
               "Branches Kis: Branch is for CompanyId: {0} not for filterd CompanyId: {1}!",
               branch.Company.Identifier,
               companyId);

             // The reader must advance before continue; otherwise the loop would keep seeing the
             // same branch forever.
             branch = dataReader.GetNext();
             continue;
              }

              branchList.Add(branch);
              branch = dataReader.GetNext();
            }
          }

         /// <summary>
         /// Same filtered-read pattern as for branches, written inline. A count of zero or less
         /// uses continue, so the remaining companies are still processed.
         /// </summary>
         private void ReadSubjectGroups(IList<ICompany> companyList)
          {
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.ReadSubjectGroupes,
             null,
             Namespace.TraceCategory,
             this))
            {
                using (KisSubjectGroupDataReader dataReader = new KisSubjectGroupDataReader())
                {
                 foreach (ICompany company in companyList)
                  {
                   List<ISubjectGroup> subjectGroupList = new List<ISubjectGroup>();
                   // Assigned before the count check, so every company ends with a SubjectGroups
                   // list, empty when nothing matches.
                   company.SubjectGroups = subjectGroupList;

                   int companyId = company.Identifier;
                   // Re-filters the shared reader for this company before counting and reading.
                   dataReader.SetFilter(companyId);
                   long count = dataReader.GetCount();
                   DmsRecorder.RecordInformation(
                    Reasons.Info,
                    IdGuidMappingModule.ReadSubjectGroupes,
                    Namespace.TraceCategory,
                    "SubjectGroupes Kis: CompanyId: {0}  Count: {1}",
                    companyId,
                    count);

                   if (count <= 0)
                   {
                     continue;
                   }

                   ISubjectGroup subjectGroup = dataReader.GetFirst();

                   while (subjectGroup != null)
                   {
                    // Subject groups of another company are recorded as warnings and left out of
                    // this company's list.
                    if (subjectGroup.Company.Identifier != companyId)
                    {
                     DmsRecorder.RecordError(
                      Reasons.Warning,
                      IdGuidMappingModule.ReadSubjectGroupes,
                      Namespace.TraceCategory,
                      "SubjectGroupes Kis: SubjectGroup is for CompanyId: {0} not for filterd CompanyId: {1}!",
                      subjectGroup.Company.Identifier,
                      companyId);

                     // The reader advances before continue so the loop cannot stall on a
                     // mismatched entry.
                     subjectGroup = dataReader.GetNext();
                     continue;
                    }

                    subjectGroupList.Add(subjectGroup);
                    subjectGroup = dataReader.GetNext();
                   }
                  }
                 }
            }
        }

         /// <summary>
         /// Fills CostCentres for every company with one shared reader, following the same filter,
         /// count and read steps as the subject groups.
         /// </summary>
         private void ReadCostCentres(IList<ICompany> companyList)
          {
            using (DmsRecorder.RecordScope(
             Reasons.Info,
             IdGuidMappingModule.ReadCostCentres,
             null,
             Namespace.TraceCategory,
             this))
            {
              using (KisCostCentreDataReader dataReader = new KisCostCentreDataReader())
              {
               foreach (ICompany company in companyList)
                {
                 List<ICostCentre> costCentreList = new List<ICostCentre>();
                 // Set before the count check, so a company without cost centres gets an empty
                 // list instead of keeping an older value.
                 company.CostCentres = costCentreList;

                 int companyId = company.Identifier;
                 // The filter has to be replaced per company, because GetCount and GetFirst on the
                 // shared reader use whichever filter was set last.
                 dataReader.SetFilter(companyId);
                 long count = dataReader.GetCount();

                 DmsRecorder.RecordInformation(
                  Reasons.Info,
                  IdGuidMappingModule.ReadCostCentres,
                  Namespace.TraceCategory,
                  "CostCentrees Kis: CompanyId: {0}  Count: {1}",
                  companyId,
                  count);

                 if (count <= 0)
                 {
                  continue;
                 }

                 ICostCentre costCentre = dataReader.GetFirst();

                 while (costCentre != null)
                 {
                  // Cost centres belonging to another company are recorded as warnings and not
                  // added.
                  if (costCentre.Company.Identifier != companyId)
                  {
                   DmsRecorder.RecordError(
                    Reasons.Warning,
                    IdGuidMappingModule.ReadCostCentres,
                    Namespace.TraceCategory,
                    "CostCentrees Kis: CostCentre is for CompanyId: {0} not for filterd CompanyId: {1}!",
                    costCentre.Company.Identifier,
                    companyId);

                   // The reader advances before skipping, so the loop still reaches the null that
                   // ends it.
                   costCentre = dataReader.GetNext();
                   continue;
                  }

                  costCentreList.Add(costCentre);
                  costCentre = dataReader.GetNext();
                 }
                }
               }
            }
        }
    }
}
