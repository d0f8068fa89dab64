/*
 * Reads master data records from the central data store and turns them into domain objects in a
 * collection the caller supplies. The public entry FillSddObject picks a path by domain.
 * Institution domains go to the institution controller. All other domains get a filter from
 * GetFilter and GetFilterExpressions, a contract from GetContractData and a read request from
 * ReadDataObjectCollection, and the request is then run by a domain-specific Deserialize method.
 * When a last sync time is given, further scans add records that changed indirectly through firms,
 * relations, company structures or contacts. FillRecipientsOfSddObject runs afterwards on the
 * filled collection and attaches addresses, communication links and tax office links.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.Pea.PlugIn.Sdd.Business;
using PeldeRel.Pea.PlugIn.Sdd.Data.Employee;
using PeldeRel.Pea.PlugIn.Sdd.Data.Sdd;
using PeldeRel.Pea.PlugIn.Sdd.Interface;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Sdd.Data.ClientInterfaces;

namespace PeldeRel.Pea.PlugIn.Sdd.Data
{
    /// <summary>
    /// Registered as the ISddController service. One instance holds the work item and lazily caches
    /// its request services and its institution controller, so every read made by one instance goes
    /// through the same handler and helper.
    /// </summary>
    [Service(typeof(ISddController))]
    public class SddController : ISddController
    {
        #region Variablen
        /// <summary>
        /// Work item passed to the constructor. Every service lookup in the properties below goes
        /// through its Services collection, so it must be set before any property is read.
        /// </summary>
        private WorkItem workItem;

        /// <summary>
        /// Filled by the RequestHandler property on first use and null until then.
        /// </summary>
        private IRequestHandler requestHandler;
        /// <summary>
        /// Filled by the RequestHelper property on first use and null until then.
        /// </summary>
        private IRequestHelper requestHelper;
        /// <summary>
        /// Created on first access of the InstitutionController property, not in the constructor.
        /// </summary>
        private InstitutionController institutionController;
        #endregion


        #region Properties

        /// <summary>
        /// Read only once, when InstitutionController is first accessed. Setting it afterwards does
        /// not reach the institution controller that already exists.
        /// </summary>
        public bool RunAsynch { get; set; }

        /// <summary>
        /// Copied into the institution controller just before each delegated call and set back to
        /// false right after it, so the flag applies to one call at a time.
        /// </summary>
        public bool RunGuidUpdate { get; set; }

        public InstitutionController InstitutionController
        {
            get
            {
                // Lazy creation: the controller gets the work item and the RunAsynch value at this
                // moment. For example, if RunAsynch is true on first access, the controller keeps
                // true for the lifetime of this instance, even if the property changes later.
                if (this.institutionController == null)
                {
                    this.institutionController = new InstitutionController(this.workItem, this.RunAsynch);
                }

                return this.institutionController;
            }
        }

        /// <summary>
        /// Property for returning the WorkItem`s DataObjectCollection service interface (dependent on worktype).
        /// </summary>
        private IDataObjectCollectionAccess DataObjectCollection
        {
            get
            {
                return this.workItem.Services.Get<IDataObjectCollectionAccess>(true);
            }
        }

        /// <summary>
        /// Property for returning the WorkItem`s CheckSystemManager service interface (dependent on worktype).
        /// </summary>
        private ICheckSystemManager CheckSystemManager
        {
            get
            {
                // Not cached: every access asks the work item's services again.
                return this.workItem.Services.Get<ICheckSystemManager>(true);
            }
        }

        private IRequestHandler RequestHandler
        {
            get
            {
                // If the lookup returns null, the field stays null and the next access tries the
                // lookup again.
                if (this.requestHandler == null)
                {
                    this.requestHandler = this.workItem.Services.Get<IRequestHandler>();
                }

                return this.requestHandler;
            }
        }

        private IRequestHelper RequestHelper
        {
            get
            {
                // Same lazy lookup as RequestHandler; a null result is retried on the next access.
                if (this.requestHelper == null)
                {
                    this.requestHelper = this.workItem.Services.Get<IRequestHelper>();
                }

                return this.requestHelper;
            }
        }
        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="SddController"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        [InjectionConstructor]
        public SddController([Dependency] WorkItem workItem)
        {
            // The trace scope wraps only the assignment. No service is resolved here, so a work
            // item without the needed services only shows up on first use of a property.
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
                this.workItem = workItem;
            }
        }

        /// <summary>
        /// Returns a ContractData object with Contract, ElementName and FilterValue for request.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <returns></returns>
        private ContractData GetContractData(int domainId)
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, domainId))
            {
                // A domain that is not listed in the switch leaves ElementName unassigned by this
                // method. FillSddObjectCollection checks for that and then returns false without
                // reading.
                ContractData data = new ContractData();

                switch (domainId)
                {
                    // Mandant, Firm and ConsultingFirm read the same element with the same
                    // contract. They are told apart later, by the filter and by
                    // DeserializeMandantData.
                    case (int)EnumDomains.Mandant:
                    case (int)EnumDomains.Firm:
                    case (int)EnumDomains.ConsultingFirm:
                        data.ContractIdentifier = "Torderel.Sdd.Contract.Browse.1.2";
                        data.ElementName = "Mandant";
                        break;
                    // Employees use a different contract and element. Their responses are parsed
                    // as EoEmployee rather than Browse in DeserializeMitarbeiterData.
                    case (int)EnumDomains.Mitarbeiter:
                        data.ContractIdentifier = "Torderel.Mid.Contract.BrowseDokOrg.1.0";
                        data.ElementName = "Employee";
                        break;
                    // Customers and suppliers share the browse contract with clients but use their
                    // own element names, which decide the list that comes back in Browse.
                    case (int)EnumDomains.Kunde:
                        data.ContractIdentifier = "Torderel.Sdd.Contract.Browse.1.2";
                        data.ElementName = "GeschaeftspartnerKunde";
                        break;
                    case (int)EnumDomains.Lieferant:
                        data.ContractIdentifier = "Torderel.Sdd.Contract.Browse.1.2";
                        data.ElementName = "GeschaeftspartnerLieferant";
                        break;
                    // Articles come from a separate contract, and their responses are parsed as
                    // Wawi in DeserializeArtikelData.
                    case (int)EnumDomains.Artikel:
                        data.ContractIdentifier = "Torderel.Wawi.Contract.Browse.1.0";
                        data.ElementName = "Artikel";
                        break;
                }

                return data;
            }
        }

        /// <summary>
        /// Builds the XML filter string for a browse read. The conditions come from
        /// GetFilterExpressions. With no condition the result is an empty string. With one, that
        /// condition is used as it is. With more, they are joined and wrapped in the AND
        /// expression. The result is then wrapped in the filter expression. For Mandant and
        /// ConsultingFirm a ShowColumns element is placed in front of the conditions, which limits
        /// the columns the read returns.
        /// </summary>
        private string GetFilter(int domainId, string guid, string nation, string firmId, DateTime lastSynchTime)
        {
            using (IMethodTrace trace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, domainId, guid, nation, firmId, lastSynchTime))
            {
                StringBuilder filter = new StringBuilder(string.Empty);
                bool booleanFilterExpressionOr = false;

                // Filled in a fixed order: id and firm conditions, then sync time, then firm-only
                // conditions, then the active-client condition. The XML keeps this order.
                List<string> filterList = new List<string>();

                this.GetFilterExpressions(domainId, guid, firmId, lastSynchTime, filterList);

                // An empty list gives an empty filter. For example, domain Firm with no guid and a
                // default time produces an empty string, and the read is not restricted at all.
                if (filterList.Count > 0)
                {
                    foreach (string filterItem in filterList)
                    {
                        // The condition fragments are joined with no separator; each one is a
                        // complete XML element, so the result is a sequence of sibling elements.
                        filter.Append(filterItem);
                    }

                    // A single condition is not wrapped, so the boolean wrapper always receives at
                    // least two child elements.
                    if (filterList.Count > 1)
                    {
                        if (booleanFilterExpressionOr)
                        {
                            filter = new StringBuilder(
                                    string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.BooleanExpressionOr,
                                        filter));
                        }
                        else
                        {
                            filter = new StringBuilder(
                                    string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.BooleanExpressionAnd,
                                        filter));
                        }
                    }

                    // Example: Mandant with no guid and a default time has only the active-client
                    // condition. Its filter is the ShowColumns element followed by that one
                    // condition, inside the filter expression.
                    if (domainId == (int)EnumDomains.Mandant ||
                            domainId == (int)EnumDomains.ConsultingFirm)
                    {
                        // The ShowColumns element is placed in front of the already wrapped
                        // conditions. It therefore sits inside the filter expression but outside
                        // the AND wrapper.
                        filter = new StringBuilder(
                                    string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.FilterExpression,
                                        "<ShowColumns list=\"@ID,@Status,@MandantIstKanzlei,@IstEOMandant,@AenderungsTimestamp,Nummer,Name,Typ,NatuerlichePersonID,UnternehmenID,Niederlassungen\"/>" + filter));
                    }
                    else
                    {
                        // All other domains get no ShowColumns element, so the read returns the
                        // columns the contract delivers by default.
                        filter = new StringBuilder(
                                    string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.FilterExpression,
                                        filter));
                    }
                }

                // The builder is recorded as the traced return value before it is turned into the
                // string the caller receives.
                Tracer.SetMethodReturnValue(trace, filter);
                return filter.ToString();
            }
        }

        /// <summary>
        /// Adds the single comparison expressions for one read to filterList, which belongs to the
        /// caller. Three blocks run in order: id and firm by guid, then sync time, then firm
        /// without guid. A fourth block adds the active-client rule for Mandant and ConsultingFirm.
        /// Example: Kunde with a guid, a firm id and a time from the year 2000 on gets four
        /// entries: ID, firm, sync time and firm again.
        /// </summary>
        private void GetFilterExpressions(int domainId, string guid, string firmId,
                                            DateTime lastSynchTime, List<string> filterList)
        {
            #region Guid & FirmId

            // Only a non-empty guid narrows the read to one record. Firm shares the ID comparison
            // with Mandant and ConsultingFirm.
            if (!string.IsNullOrEmpty(guid))
            {
                switch (domainId)
                {
                    case (int)EnumDomains.Mandant:
                    case (int)EnumDomains.Firm:
                    case (int)EnumDomains.ConsultingFirm:

                        // Same ID comparison for all three client-like domains, because they read
                        // the same element.
                        filterList.Add(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                FilterSdd.ComparisonExpressionID,
                                guid));

                        break;

                    // Customers and suppliers that have a guid can also be limited to one firm
                    // when firmId is set.
                    case (int)EnumDomains.Kunde:
                    case (int)EnumDomains.Lieferant:

                        filterList.Add(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                FilterSdd.ComparisonExpressionID,
                                guid));

                        if (!string.IsNullOrEmpty(firmId))
                        {
                            filterList.Add(
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    FilterSdd.ComparisonExpressionGspFirm,
                                    firmId));
                        }

                        break;
                    // Employees compare against their own employee guid expression instead of the
                    // generic ID expression, because their element comes from a different
                    // contract.
                    case (int)EnumDomains.Mitarbeiter:
                        filterList.Add(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                FilterSdd.ComparisonExpressionEmployeeGuid,
                                guid));

                        break;

                    // Articles use the article filter set for both their id and the firm
                    // condition, because they are read through the article contract.
                    case (int)EnumDomains.Artikel:
                        filterList.Add(
                            string.Format(
                                    CultureInfo.InvariantCulture,
                                    FilterArticle.ComparisonExpressionArticleID,
                                    guid));

                        if (!string.IsNullOrEmpty(firmId))
                        {
                            filterList.Add(
                                string.Format(
                                CultureInfo.InvariantCulture,
                                FilterArticle.ComparisonExpressionFirm,
                                firmId));
                        }

                        break;
                }
            }
            #endregion

            #region SynchTime

            // Only times from the year 2000 on add a change condition. DateTime.MinValue and
            // default(DateTime), both year 1, leave the read without a time limit.
            if (lastSynchTime.Year > 1999)
            {
                // Invariant formatting produces the same text under any thread culture:
                // year-month-day, a literal T, then hour:minute:second. The time is written as
                // given, with no time zone conversion.
                string lastSynchTimeFormated = lastSynchTime.ToString(
                                                    "yyyy-MM-ddTHH:mm:ss",
                                                    CultureInfo.InvariantCulture);

                switch (domainId)
                {
                    case (int)EnumDomains.Mandant:
                    case (int)EnumDomains.Firm:
                    case (int)EnumDomains.ConsultingFirm:

                        // Client-like domains compare the client change time.
                        filterList.Add(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                FilterSdd.ComparisonExpressionClientSynchTime,
                                lastSynchTimeFormated));

                        break;

                    case (int)EnumDomains.Mitarbeiter:

                        // Employees compare their own change-time field through a separate
                        // expression.
                        filterList.Add(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                FilterSdd.ComparisonExpressionEmployeeSynchTime,
                                lastSynchTimeFormated));

                        break;

                    // Customers and suppliers compare the change time of the addressee. When
                    // firmId is set they add the firm condition here as well.
                    case (int)EnumDomains.Kunde:
                    case (int)EnumDomains.Lieferant:

                        filterList.Add(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                FilterSdd.ComparisonExpressionAdressatSynchTime,
                                lastSynchTimeFormated));

                        if (!string.IsNullOrEmpty(firmId))
                        {
                            filterList.Add(
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    FilterSdd.ComparisonExpressionGspFirm,
                                    firmId));
                        }

                        break;

                    case (int)EnumDomains.Artikel:
                        // Articles compare the article change time and, with a firm id, add the
                        // article firm condition.
                        filterList.Add(
                            string.Format(
                                    CultureInfo.InvariantCulture,
                                    FilterArticle.ComparisonExpressionArticleSynchTime,
                                    lastSynchTimeFormated));

                        if (!string.IsNullOrEmpty(firmId))
                        {
                            filterList.Add(
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    FilterArticle.ComparisonExpressionFirm,
                                    firmId));
                        }

                        break;
                }
            }
            #endregion

            // This block covers reads without a guid. Only customers, suppliers and articles can
            // still be limited to one firm here.
            if (string.IsNullOrEmpty(guid) && !string.IsNullOrEmpty(firmId))
            {
                switch (domainId)
                {
                    case (int)EnumDomains.Kunde:
                    case (int)EnumDomains.Lieferant:

                        filterList.Add(
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    FilterSdd.ComparisonExpressionGspFirm,
                                    firmId));

                        break;
                    case (int)EnumDomains.Artikel:
                        filterList.Add(
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    FilterArticle.ComparisonExpressionFirm,
                                    firmId));

                        break;
                }
            }

            // #31128: nur mandanten mit Status 1 (aktiv)
            if (domainId == (int)EnumDomains.Mandant ||
                    domainId == (int)EnumDomains.ConsultingFirm)
            {
                // Added last for Mandant and ConsultingFirm, whatever the guid or time. Their list
                // is therefore never empty, and GetFilter always produces a filter for them.
                filterList.Add(FilterSdd.ComparisonExpressonClientIsEoMandantAndStatusActive);
            }
        }

        /// <summary>
        /// Reads the data object collection.
        /// </summary>
        /// <returns></returns>
        private Request ReadDataObjectCollection(string filter, ContractData contractData)
        {
            // Only builds the read request for the contract's element in the default data
            // environment. Nothing runs here; the Deserialize methods execute the request through
            // RequestHandler.
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, new object[] { }))
            {
                Request data;

                try
                {
                    data = this.RequestHelper.CreateDataObjectCollectionAccessReadRequest(contractData.ElementName, contractData.ContractIdentifier, "Torderel.DataEnvironment.Default", filter);
                }
                catch (Exception ex)
                {
                    // A failure while creating the request is traced and then rethrown unchanged,
                    // so callers see the original exception.
                    Tracer.Error(Namespace.TraceCategory, ex);
                    throw;
                }

                return data;
            }
        }

        private void Deserialize(int domainId, Request data, ISddObjectCollection sddObjectCollection)
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, domainId))
            {
                // A null request adds nothing and returns quietly.
                if (data == null)
                {
                    return;
                }

                // Sends a built request to the reader for its domain; a domain outside the switch
                // adds nothing. Each reader runs the request itself and appends to the collection,
                // so a second call for the same collection adds more objects instead of replacing
                // the old ones.
                switch (domainId)
                {
                    case (int)EnumDomains.Mandant:
                    case (int)EnumDomains.Firm:
                    case (int)EnumDomains.ConsultingFirm:

                        // The domain id is passed on because that reader filters ConsultingFirm
                        // clients and stamps the domain on each object.
                        this.DeserializeMandantData(data, sddObjectCollection, domainId);

                        break;
                    case (int)EnumDomains.Mitarbeiter:

                        this.DeserializeMitarbeiterData(data, sddObjectCollection);

                        break;
                    case (int)EnumDomains.Kunde:

                        this.DeserializeKundeData(data, sddObjectCollection);

                        break;
                    case (int)EnumDomains.Lieferant:

                        this.DeserializeLieferantData(data, sddObjectCollection);

                        break;
                    case (int)EnumDomains.Artikel:

                        this.DeserializeArtikelData(data, sddObjectCollection);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the ids of firms changed since synchTime, using the same Firm filter and
        /// contract as the other firm reads. A time before the year 2000 gives the ids of all
        /// firms.
        /// </summary>
        private IList<Guid> GetFirm(DateTime synchTime)
        {
            string filter = this.GetFilter((int)EnumDomains.Firm, null, null, null, synchTime);
            ContractData contractData = this.GetContractData((int)EnumDomains.Firm);

            Request result = this.ReadDataObjectCollection(filter, (contractData));
            return this.DeserializeFirm(result);
        }

        /// <summary>
        /// Runs the firm request and collects only the IDs. An empty response or a missing
        /// Mandanten list gives an empty list, never null. The response is disposed before the
        /// method returns.
        /// </summary>
        private IList<Guid> DeserializeFirm(Request result)
        {
            using (Response response = this.RequestHandler.Execute(result))
            {
                Sdd.Browse browse = null;

                if (response.HasData)
                {
                    browse = response.Get<Sdd.Browse>();
                }

                IList<Guid> firm = new List<Guid>();

                if (browse != null)
                {
                    if (browse.Mandanten != null)
                    {
                        foreach (BrowseMandant client in browse.Mandanten)
                        {
                            firm.Add(client.ID);
                        }
                    }
                }

                return firm;
            }
        }

        /// <summary>
        /// Reads relation records of the customer or supplier relation type, optionally limited to
        /// one firm and to changes since a time, and returns their IDs.
        /// </summary>
        private IList<Guid> GetRelation(int domainId, string firmGuid, DateTime lastSynchTime)
        {
            // Stays empty for any domain other than Kunde or Lieferant. The empty value still goes
            // into the relation-type condition.
            string relationType = "";
            if (domainId == (int)EnumDomains.Kunde)
            {
                // 1500: Kundenbeziehung
                relationType = "S01500";
            }

            if (domainId == (int)EnumDomains.Lieferant)
            {
                // 1501: Lieferantenbeziehung
                relationType = "S01501";
            }

            StringBuilder filerExpression = new StringBuilder();

            // The check here is against DateTime.MinValue, so the new DateTime() passed by
            // GetChangesRelationsAndFirm adds no time condition.
            if (lastSynchTime != DateTime.MinValue)
            {
                var lastSynchTimeFormated = lastSynchTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

                filerExpression.AppendFormat(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.ComparisonExpressionClientSynchTime,
                                        lastSynchTimeFormated);
            }

            if (!string.IsNullOrEmpty(firmGuid))
            {
                filerExpression.AppendFormat(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.ComparisonExpressionRelationFirm,
                                        firmGuid);
            }

            // The relation-type condition is always added last, so the AND wrapper below always
            // has at least one child. For example, Kunde with a firm and no time gives the firm
            // condition plus the type condition.
            filerExpression.AppendFormat(
                                    CultureInfo.InvariantCulture,
                                    FilterSdd.ComparisonExpressionRelationType,
                                    relationType);

            StringBuilder filter = new StringBuilder(
                                string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.FilterExpression,
                                        string.Format(
                                                CultureInfo.InvariantCulture,
                                                FilterSdd.BooleanExpressionAnd,
                                                filerExpression)));

            // Relations use their own element name on the browse contract.
            Request data = this.RequestHelper.CreateDataObjectCollectionAccessReadRequest("Beziehung", "Torderel.Sdd.Contract.Browse.1.2", "Torderel.DataEnvironment.Default", filter.ToString());
            using (Response result = this.RequestHandler.Execute(data))
            {
                if (result.HasData)
                {
                    // The response is read as raw XML text and parsed by DeserializeRelation, not
                    // through response.Get.
                    return DeserializeRelation(result.CreateReader().ReadString());
                }
                else
                {
                    return new List<Guid>();
                }
            }
        }

        /// <summary>
        /// Turns browse XML into the list of relation IDs; a document without relations gives an
        /// empty list. XmlSerializer throws InvalidOperationException on text that does not match
        /// Browse, and this method does not catch it.
        /// </summary>
        private static IList<Guid> DeserializeRelation(string result)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Sdd.Browse));

            using (StringReader reader = new StringReader(result))
            {
                Sdd.Browse browse = (Sdd.Browse)serializer.Deserialize(reader);
                IList<Guid> relation = new List<Guid>();

                if (browse != null)
                {
                    if (browse.Beziehungen != null)
                    {
                        foreach (BrowseBeziehung mandant in browse.Beziehungen)
                        {
                            Guid guid = mandant.ID;
                            relation.Add(guid);
                        }
                    }
                }

                return relation;
            }
        }

        /// <summary>
        /// Es werden die aktuellen Änderungen / Neuanlagen nur von Anschriften (Telefon, Emaila, Adresse) und VollKontakte ermittelt.
        /// für die Methode FillSddObjectSinceLastUpate().
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="lastSynchTime">Timestamp der letzten Aktualisierung (Änderungen bzw. Neuanlagen)</param>
        /// <param name="sddObjectCollection"></param>
        private void GetChangesAdressat(int domainId, DateTime lastSynchTime, ISddObjectCollection sddObjectCollection, ContractData contractData)
        {
            // Finds contacts changed since lastSynchTime. For each contact it reads the domain's
            // records whose employee-person condition matches the contact ID and appends them.
            // Everything runs in one try block: on any failure the error is traced, the objects
            // already appended stay, and no exception reaches the caller.
            try
            {
                Request data;
                // Formatted once with the invariant pattern and reused for the contact filter.
                var lastSynchTimeFormated = lastSynchTime.ToString("yyyy-MM-ddTHH:mm:ss",
                                                                        CultureInfo.InvariantCulture);
                var filter = string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.FilterExpression,
                                        string.Format(
                                                CultureInfo.InvariantCulture,
                                                FilterSdd.ComparisonExpressionClientSynchTime,
                                                lastSynchTimeFormated));

                // The contact read has the client sync-time condition as its only filter.
                data = RequestHelper.CreateDataObjectCollectionAccessReadRequest("Kontakt", "Torderel.Sdd.Contract.Browse.1.2", "Torderel.DataEnvironment.Default", filter);

                if (data != null)
                {
                    using (Torderel.Sdd.Data.ClientInterfaces.Response result = this.RequestHandler.Execute(data))
                    {
                        if (result.HasData)
                        {
                            Sdd.Browse browse = result.Get<Sdd.Browse>();
                            // One further read per changed contact, so N changed contacts cost N
                            // requests. There is no FindByGuid check, so a record matched by two
                            // contacts is appended twice.
                            foreach (BrowseKontakt contact in browse.Kontakte)
                            {
                                filter = string.Format(
                                                        CultureInfo.InvariantCulture,
                                                        FilterSdd.FilterExpression,
                                                        string.Format(
                                                                CultureInfo.InvariantCulture,
                                                                FilterSdd.ComparisonExpressionEmployeePersonId,
                                                                contact.ID));
                                // contractData is the contract of the calling domain, which is the
                                // employee contract here, so the filter runs against employee
                                // records.
                                data = this.ReadDataObjectCollection(filter, contractData);
                                this.Deserialize(domainId, data, sddObjectCollection);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
            }
        }

        /// <summary>
        /// Es werden die aktuellen Änderungen / Neuanlagen nur von Beziehungen und Unternehmen ermittelt.
        /// für die Methode FillSddObjectSinceLastUpate().
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="lastSynchTime">Timestamp der letzten Aktualisierung (Änderungen bzw. Neuanlagen)</param>
        /// <param name="sddObjectCollection"></param>
        private void GetChangesRelationsAndCompany(int domainId, DateTime lastSynchTime, ISddObjectCollection sddObjectCollection, ContractData contractData)
        {
            // Runs three reads of the company-structure element, each with a different change
            // condition on the same formatted time, and lets DeserializeUnternehmenstrukturData
            // add the assigned clients. For employees it then reads, for each location of the
            // first object, the employees of that location.
            var lastSynchTimeFormated = lastSynchTime.ToString(
                                                        "yyyy-MM-ddTHH:mm:ss",
                                                        CultureInfo.InvariantCulture);

            #region Suche nach geänderten Unternehmen
            // #18052: Nur für aktive Umgebung, Es würden sonst alle Unternehmen aller
            // Umgebungen gefiltert. Somit würde das Filter immer geliefert.
            // => Dadurch bemerkt die EO Client UI Änderungen, obwohl diese nicht vorhanden sind.
            var filter = string.Format(
                                CultureInfo.InvariantCulture,
                                FilterSdd.FilterExpression,
                                string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.ComparisonExpressionClientSynchTime,
                                        lastSynchTimeFormated));

            // The request is run inside DeserializeUnternehmenstrukturData. This first read covers
            // changes to the companies themselves.
            Request data = this.RequestHelper.CreateDataObjectCollectionAccessReadRequest("Kanzleiunternehmen", "Torderel.Sdd.Contract.Browse.1.2", "Torderel.DataEnvironment.Default", filter);

            this.DeserializeUnternehmenstrukturData(data, domainId, sddObjectCollection);
            #endregion

            #region Suche nach geänderten Niederlassungen
            // Second read: changes on locations, using the same element and contract.
            filter = string.Format(
                                CultureInfo.InvariantCulture,
                                FilterSdd.FilterExpression,
                                string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.ComparisonExpressionClientLocationSynchTime,
                                        lastSynchTimeFormated));

            data = this.RequestHelper.CreateDataObjectCollectionAccessReadRequest("Kanzleiunternehmen", "Torderel.Sdd.Contract.Browse.1.2", "Torderel.DataEnvironment.Default", filter);

            this.DeserializeUnternehmenstrukturData(data, domainId, sddObjectCollection);
            #endregion

            #region Suche nach geänderten Mandanten-Zuordnung
            // Third read: changes to which clients are assigned to a company.
            filter = string.Format(
                                CultureInfo.InvariantCulture,
                                FilterSdd.FilterExpression,
                                string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.ComparisonExpressionClientRelationToCompanySynchTime,
                                        lastSynchTimeFormated));

            data = this.RequestHelper.CreateDataObjectCollectionAccessReadRequest("Kanzleiunternehmen", "Torderel.Sdd.Contract.Browse.1.2", "Torderel.DataEnvironment.Default", filter);

            this.DeserializeUnternehmenstrukturData(data, domainId, sddObjectCollection);
            #endregion

            // The employee step needs company structures on the first object of the collection.
            // For example, an employee read that returned no Detail leaves CompanyStructures
            // empty, and the step is skipped.
            if (sddObjectCollection.Count > 0 &&
                    sddObjectCollection[0].CompanyStructures != null &&
                    sddObjectCollection[0].CompanyStructures.Count > 0)
            {
                #region Suche nach geänderten Mitarbeitern
                if (domainId == (int)EnumDomains.Mitarbeiter)
                {
                    // Only the first object's structures are used, with one employee read per
                    // location.
                    foreach (ICompanyStructure companyStructure in sddObjectCollection[0].CompanyStructures)
                    {
                        // The location condition is wrapped straight into the filter expression
                        // with no AND wrapper, because it is the only condition.
                        filter = string.Format(
                                    CultureInfo.InvariantCulture,
                                    FilterSdd.ComparisonExpressionEmployeeLocationId,
                                    companyStructure.LocationId);

                        filter = string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterSdd.FilterExpression,
                                        filter);

                        // Uses the employee contract passed in by the caller, and Deserialize
                        // appends the results to the same collection.
                        Request employeeData = this.ReadDataObjectCollection(filter, contractData);
                        this.Deserialize(domainId, employeeData, sddObjectCollection);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Runs a company-structure read. For Mandant and ConsultingFirm only, it adds one new
        /// object per client assigned to each location of each company. There is no lookup by guid,
        /// so a client assigned to two locations, or returned by more than one of the three reads,
        /// is added once per occurrence. For other domains the request still runs but nothing is
        /// added.
        /// </summary>
        private void DeserializeUnternehmenstrukturData(Request request, int domainId, ISddObjectCollection sddObjectCollection)
        {
            using (Response result = this.RequestHandler.Execute(request))
            {
                Sdd.Browse browse = null;

                if (result.HasData)
                {
                    browse = result.Get<Sdd.Browse>();
                }

                if (browse != null)
                {
                    // The nesting is company, then location, then assigned client. Every level is
                    // iterated completely.
                    foreach (BrowseKanzleiunternehmen company in browse.Kanzleistrukturen)
                    {
                        foreach (BrowseKanzleiniederlassung location in company.Niederlassungen)
                        {
                            if (domainId == (int)EnumDomains.Mandant ||
                                    domainId == (int)EnumDomains.ConsultingFirm)
                            {
                                foreach (BrowseKanzleiniederlassungZugeordneterMandant client in location.ZugeordneteMandanten)
                                {
                                    ISddObject sddObject = sddObjectCollection.AddNew();

                                    // Starts from the enum's default value. The surrounding check
                                    // makes sure one of the two cases below assigns it.
                                    EnumDomains domain = new EnumDomains();

                                    switch (domainId)
                                    {
                                        case (int)EnumDomains.Mandant:
                                            domain = EnumDomains.Mandant;
                                            break;
                                        case (int)EnumDomains.ConsultingFirm:
                                            domain = EnumDomains.ConsultingFirm;
                                            break;
                                    }

                                    sddObject.DomainId = domain;
                                    sddObject.Id = client.ID.ToString();
                                    // Only trailing spaces are removed; leading spaces stay.
                                    sddObject.Name = client.Name.TrimEnd(' ');
                                    sddObject.Number =
                                        Convert.ToString(client.Nummer, CultureInfo.InvariantCulture);
                                    // Objects from this path are never marked deleted, whatever
                                    // their status.
                                    sddObject.IsDeleted = false;
                                    sddObject.IsActive = Convert.ToBoolean(client.Status, CultureInfo.InvariantCulture);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Es werden die aktuellen Änderungen / Neuanlagen nur von Beziehungen und Firmen ermittelt.
        /// für die Methode FillSddObjectSinceLastUpate().
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="lastSynchTime">Timestamp der letzten Aktualisierung (Änderungen bzw. Neuanlagen)</param>
        /// <param name="sddObjectCollection"></param>
        private void GetChangesRelationsAndFirm(int domainId, DateTime lastSynchTime, ISddObjectCollection sddObjectCollection)
        {
            IList<Guid> relation;

            // Works in two passes. First, for each firm changed since lastSynchTime, it takes all
            // relations of that firm regardless of time. Second, it takes the relations changed
            // since lastSynchTime across all firms. Each relation ID that is not yet in the
            // collection is loaded through FillSddObject. For articles, the first pass reads all
            // articles of each changed firm, and there is no second pass.
            IList<Guid> firms = this.GetFirm(lastSynchTime);

            for (int i = 0; i < firms.Count; i++)
            {
                if (domainId != (int)EnumDomains.Artikel)
                {
                    // new DateTime() equals DateTime.MinValue, so GetRelation adds no time
                    // condition and returns every relation of the firm.
                    relation = this.GetRelation(domainId, firms[i].ToString(), new DateTime());

                    for (int j = 0; j < relation.Count; j++)
                    {
                        // FindByGuid stops an object from being loaded twice when the main read or
                        // an earlier relation already added it.
                        if (sddObjectCollection.FindByGuid(relation[j].ToString()) == null)
                        {
                            // The nested call passes firm number 0 and DateTime.MinValue. No firm
                            // lookup happens and the empty nation becomes DE. Every change scan in
                            // FillSddObjectCollection needs a time other than MinValue, so the
                            // recursion ends after one plain read of the ID.
                            this.FillSddObject(domainId, relation[j].ToString(), "", 0, new DateTime(), sddObjectCollection);
                        }
                    }
                }
                else
                {
                    // Articles are not linked through relations. The firm's articles are read and
                    // appended without a FindByGuid check, so an article already in the collection
                    // appears again.
                    this.GetArticleRetalion(firms[i].ToString(), sddObjectCollection);
                }
            }

            if (domainId != (int)EnumDomains.Artikel)
            {
                // A null firm guid means relations of all firms that changed since lastSynchTime.
                relation = this.GetRelation(domainId, null, lastSynchTime);

                for (int i = 0; i < relation.Count; i++)
                {
                    if (sddObjectCollection.FindByGuid(relation[i].ToString()) == null)
                    {
                        this.FillSddObject(domainId, relation[i].ToString(), "", 0, new DateTime(), sddObjectCollection);
                    }
                }
            }
        }

        /// <summary>
        /// Reads every article of one firm, with no time condition, and appends them through
        /// DeserializeArtikelData. Errors there are traced and not rethrown.
        /// </summary>
        private void GetArticleRetalion(string firmGuid, ISddObjectCollection sddObjectCollection)
        {
            string filterTemp = string.Format(
                                        CultureInfo.InvariantCulture,
                                        FilterArticle.ComparisonExpressionFirm,
                                        firmGuid);

            string filter = string.Format(
                                            CultureInfo.InvariantCulture,
                                            FilterSdd.FilterExpression,
                                            filterTemp);

            // Built directly through the request helper instead of ReadDataObjectCollection, so a
            // failure here is not traced by that method.
            Torderel.Sdd.Data.ClientInterfaces.Request data = this.RequestHelper.CreateDataObjectCollectionAccessReadRequest("Artikel", "Torderel.Wawi.Contract.Browse.1.0", "Torderel.DataEnvironment.Default", filter);

            this.DeserializeArtikelData(data, sddObjectCollection);
        }

        /// <summary>
        /// Runs a Mandant, Firm or ConsultingFirm read and adds one object per returned client. For
        /// ConsultingFirm, clients whose MandantIstKanzlei differs from the yes value are skipped;
        /// Mandant and Firm keep every client. Exceptions are traced and rethrown, and objects
        /// added before the failure remain in the collection.
        /// </summary>
        private void DeserializeMandantData(Request data, ISddObjectCollection sddObjectCollection, int domainId)
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            {
                try
                {
                    using (Response response = this.RequestHandler.Execute(data))
                    {
                        if (response.HasData)
                        {
                            Sdd.Browse browse = response.Get<Sdd.Browse>();

                            if (browse != null)
                            {
                                if (browse.Mandanten != null)
                                {
                                    // Logs the count before filtering, so for ConsultingFirm it
                                    // can be higher than the number of objects added.
                                    Tracer.Information(Namespace.TraceCategory, "DeserializeMandantData, Mandanten Count: {0}", new object[] { browse.Mandanten.Count });

                                    foreach (BrowseMandant client in browse.Mandanten)
                                    {
                                        bool isAdded = true;

                                        if (domainId == (int)EnumDomains.ConsultingFirm &&
                                                client.MandantIstKanzlei != (int)EnumOptional.bJa)
                                        {
                                            isAdded = false;
                                        }

                                        if (isAdded)
                                        {
                                            ISddObject sddObject = sddObjectCollection.AddNew();

                                            EnumDomains domain = new EnumDomains();

                                            // Turns the numeric domain back into the enum value.
                                            // Deserialize routes only these three domains here.
                                            switch (domainId)
                                            {
                                                case (int)EnumDomains.Mandant:
                                                    domain = EnumDomains.Mandant;
                                                    break;
                                                case (int)EnumDomains.Firm:
                                                    domain = EnumDomains.Firm;
                                                    break;
                                                case (int)EnumDomains.ConsultingFirm:
                                                    domain = EnumDomains.ConsultingFirm;
                                                    break;
                                            }

                                            sddObject.DomainId = domain;
                                            sddObject.Id = client.ID.ToString();
                                            // Status is numeric here, so IsActive is true for
                                            // every non-zero status. A status equal to
                                            // kStatusMandant also marks the object deleted;
                                            // otherwise IsDeleted keeps the value AddNew gave it.
                                            sddObject.IsActive = Convert.ToBoolean(client.Status, CultureInfo.InvariantCulture);
                                            if (client.Status == (int)EnumOptional.kStatusMandant)
                                            {
                                                sddObject.IsDeleted = true;
                                            }

                                            // MandantIstKanzlei is compared as a number above, so
                                            // IsKanzlei is true for any non-zero value.
                                            sddObject.IsKanzlei = Convert.ToBoolean(client.MandantIstKanzlei);
                                            // The change timestamp is stored as text with
                                            // invariant formatting.
                                            sddObject.LastChangeDate = client.AenderungsTimestamp.ToString(CultureInfo.InvariantCulture);
                                            sddObject.Name = client.Name.TrimEnd(' ');
                                            sddObject.Number = Convert.ToString(client.Nummer, CultureInfo.InvariantCulture);
                                            // Nation is always empty for clients read here.
                                            sddObject.Nation = "";
                                            if (client.Typ != null)
                                            {
                                                // Typ is nullable; when it has no value, Type keeps
                                                // the value AddNew gave it. For example, Typ 2 maps
                                                // to own company for Mandant but to foreign company
                                                // for Firm.
                                                sddObject.Type = this.GetEnumSddObjectType(domainId, client.Typ.Value);
                                            }

                                            #region CompanyStructures
                                            if (client.Niederlassungen != null)
                                            {
                                                if (client.Niederlassungen.Count > 0)
                                                {
                                                    foreach (BrowseMandantKanzleiniederlassung location in client.Niederlassungen)
                                                    {
                                                        // One company structure per entry in the client's
                                                        // location list; an empty or missing list adds none.
                                                        ICompanyStructure company = sddObject.CompanyStructures.AddNew();

                                                        // IDs and numbers are turned into strings with
                                                        // Convert.ToString.
                                                        company.CompanyId = Convert.ToString(location.KanzleiunternehmenID);
                                                        company.CompanyNumber = Convert.ToString(location.KanzleiunternehmenNummer);
                                                        company.CompanyName = location.KanzleiunternehmenBezeichnung;
                                                        company.LocationId = Convert.ToString(location.ID);
                                                        company.LocationNumber = Convert.ToString(location.NiederlassungNummer);
                                                        company.LocationName = location.NiederlassungBezeichnung;
                                                    }
                                                }
                                            }
                                            #endregion

                                            // Empty GUIDs become empty strings, which
                                            // FillRecipientsOfSddObject treats as absent and
                                            // skips.
                                            sddObject.NatuerlichePersonId = client.NatuerlichePersonID != Guid.Empty ? client.NatuerlichePersonID.ToString() : string.Empty;
                                            sddObject.UnternehmenId = client.UnternehmenID != Guid.Empty ? client.UnternehmenID.ToString() : string.Empty;
                                            Tracer.Information(Namespace.TraceCategory,
                                                "--> Mandant mit Guid: {0}  Nummer: {1} wurde von Sdd ermittelt.",
                                                client.ID, client.Nummer);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Only Mandant tells own and foreign companies apart, with codes 2 and 3. Every other
        /// domain, Firm and ConsultingFirm included, maps 2 to foreign company and 3 to NONE.
        /// Unknown codes give NONE; code 4, for example, gives NONE in every domain.
        /// </summary>
        private EnumSddObjectType GetEnumSddObjectType(int domainId, int type)
        {
            if (domainId == (int)EnumDomains.Mandant)
            {
                switch (type)
                {
                    case 1:
                        return EnumSddObjectType.NATPERSON;
                    case 2:
                        return EnumSddObjectType.UTERNEHMEN_EIGENES_UNTERNEHMEN;
                    case 3:
                        return EnumSddObjectType.UTERNEHMEN_FREMDES_UNTERNEHMEN;
                    default:
                        return EnumSddObjectType.NONE;
                }
            }
            else
            {
                switch (type)
                {
                    case 1:
                        return EnumSddObjectType.NATPERSON;
                    case 2:
                        return EnumSddObjectType.UTERNEHMEN_FREMDES_UNTERNEHMEN;
                    default:
                        return EnumSddObjectType.NONE;
                }
            }
        }

        /// <summary>
        /// Runs a quick-information read and adds one recipient per returned contact, each with the
        /// given guid as Id. Each contact's communication links, addresses and tax office links are
        /// mapped into its recipient, and media outside the six handled values are dropped. With no
        /// data or no contacts nothing is added.
        /// </summary>
        private void DeserializeRecipientData(Request data, IRecipientCollection recipients, string guid)
        {
            using (Response response = this.RequestHandler.Execute(data))
            {
                if (!response.HasData)
                {
                    return;
                }

                Sdd.Browse browse = response.Get<Sdd.Browse>();

                if (browse.SchnellInformationen == null || browse.SchnellInformationen.Count == 0)
                {
                    return;
                }

                foreach (SchnellInformationenKontakt contact in browse.SchnellInformationen)
                {
                    IRecipient recipient = recipients.AddNew();

                    // Id is the HTML-encoded guid passed in by FillRecipientsByGuid, not an ID
                    // taken from the response.
                    recipient.Id = guid;

                    // Null and empty link lists are both skipped; each of the following blocks
                    // checks its own list.
                    if (contact.Kommunikationsverbindungen != null && contact.Kommunikationsverbindungen.Count > 0)
                    {
                        foreach (BrowseKommunikationsverbindungBasis communication in contact.Kommunikationsverbindungen)
                        {
                            // Each handled medium produces one communication relation. The contact
                            // value goes into Number whatever the medium, so an email address is
                            // also stored there.
                            switch (communication.Medium)
                            {
                                // Gib es keine kMediumUnbekannt
                                case (int)EnumOptional.VkMediumTelefon:
                                    ICommunicationRelation phone = recipient.CommunicationRelations.AddNew();
                                    phone.Media = EnumCommunicationMedia.Telephone;
                                    phone.Number = communication.Nummer;
                                    phone.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);

                                    break;
                                case (int)EnumOptional.VkMediumFax:
                                    ICommunicationRelation fax = recipient.CommunicationRelations.AddNew();
                                    fax.Media = EnumCommunicationMedia.Fax;
                                    fax.Number = communication.Nummer;
                                    fax.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);

                                    break;
                                case (int)EnumOptional.VkMediumEmail:
                                    ICommunicationRelation email = recipient.CommunicationRelations.AddNew();
                                    email.Media = EnumCommunicationMedia.Email;
                                    email.Number = communication.Nummer;
                                    email.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);

                                    break;
                                case (int)EnumOptional.VkMediumUri:
                                    ICommunicationRelation uri = recipient.CommunicationRelations.AddNew();
                                    uri.Media = EnumCommunicationMedia.Uri;
                                    uri.Number = communication.Nummer;
                                    uri.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                    break;
                                case (int)EnumOptional.VkMediumInternet:
                                    ICommunicationRelation internet = recipient.CommunicationRelations.AddNew();
                                    internet.Media = EnumCommunicationMedia.Internet;
                                    internet.Number = communication.Nummer;
                                    internet.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                    break;
                                case (int)EnumOptional.VkMediumHomepage:
                                    ICommunicationRelation homepage = recipient.CommunicationRelations.AddNew();
                                    homepage.Media = EnumCommunicationMedia.Website;
                                    homepage.Number = communication.Nummer;
                                    homepage.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                    break;
                            }
                        }
                    }

                    // One address per returned address, with the kind code and usage list turned
                    // into enums by the helpers below.
                    if (contact.Anschriften != null && contact.Anschriften.Count > 0)
                    {
                        foreach (BrowseAnschriftBasis address in contact.Anschriften)
                        {
                            IAddress sAddress = recipient.Addresses.AddNew();

                            sAddress.AddressAppendix = address.Adresszusatz;
                            sAddress.City = address.Ort;
                            sAddress.DispatchAppendix = address.Versandzusatz;
                            sAddress.Nation = address.Land;
                            sAddress.POBox = address.Postfach;
                            sAddress.Postcode = address.PLZ;
                            sAddress.Street = address.Strasse;
                            sAddress.Type = this.GetEnumAddressType(address.Art);
                            sAddress.Usages = this.SetAddressUsages(address.Verwendungszwecke);
                            sAddress.DifferentTitle = address.AbweichendeAnrede;
                            // The two alternative delivery names are joined with a pipe, and a
                            // null part becomes empty. Only a first line gives that text followed
                            // by a pipe; both null give a lone pipe.
                            sAddress.DifferentDeliveryName = string.Format("{0}|{1}",
                                                                                address.AbweichendeZustellbezeichnung1,
                                                                                address.AbweichendeZustellbezeichnung2);
                        }
                    }

                    // One tax office relation per returned link, with usages limited to the
                    // advisor kind by SetTaxOfficeRelationUsages.
                    if (contact.Finanzamtsbeziehungen != null && contact.Finanzamtsbeziehungen.Count > 0)
                    {
                        foreach (BrowseFinanzamtsbeziehungBasis taxOffice in contact.Finanzamtsbeziehungen)
                        {
                            ITaxOfficeRelation sTaxOffice = recipient.TaxOfficeRelations.AddNew();
                            sTaxOffice.Nation = taxOffice.Finanzamt.Land;
                            sTaxOffice.NormalizedTaxNumber = taxOffice.NormierteSteuernummer;
                            // The tax office number is formatted with the invariant culture.
                            sTaxOffice.Number = taxOffice.Finanzamt.Nummer.ToString(CultureInfo.InvariantCulture);
                            sTaxOffice.TaxNumber = taxOffice.Steuernummer;
                            sTaxOffice.Usages = this.SetTaxOfficeRelationUsages(taxOffice.Verwendungszwecke);
                        }
                    }

                    // Person and company details are each filled only when present in the
                    // response, and one contact can supply both.
                    if (contact.Person != null)
                    {
                        recipient.PersonDetail.FirstName = contact.Person.Vorname;
                        recipient.PersonDetail.LastName = contact.Person.Nachname;
                    }

                    if (contact.Unternehmen != null)
                    {
                        recipient.CompanyDetail.LineOfBusiness = contact.Unternehmen.Unternehmensgegenstand;
                        recipient.CompanyDetail.Name = contact.Unternehmen.Unternehmensbezeichnung;
                        recipient.CompanyDetail.State = contact.Unternehmen.Bundesland;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the address kind code into the enum. Any other value, null included, gives
        /// UNKNOWN.
        /// </summary>
        private EnumAddressType GetEnumAddressType(string addressType)
        {
            EnumAddressType enumAddType = EnumAddressType.UNKNOWN;
            switch (addressType)
            {
                case "STR":
                    enumAddType = EnumAddressType.STREET;
                    break;
                case "PF":
                    enumAddType = EnumAddressType.POBOX;
                    break;
                case "GK":
                    enumAddType = EnumAddressType.BUSINESS;
                    break;
            }

            return enumAddType;
        }

        /// <summary>
        /// Keeps only usages of the Berater kind, each as one ADVISOR entry, and drops all other
        /// kinds. The list can be empty, and two advisor usages give two entries.
        /// </summary>
        private List<EnumUsage> SetTaxOfficeRelationUsages(BrowseFinanzamtsbeziehungVerwendungszweckBasisCollection usages)
        {
            List<EnumUsage> addUsages = new List<EnumUsage>();

            foreach (BrowseFinanzamtsbeziehungVerwendungszweckBasis usage in usages)
            {
                if (usage.Art == (int)EnumFinanzamtsbeziehungVerwendungszweckArt.Berater)
                {
                    addUsages.Add(EnumUsage.ADVISOR);
                }
            }
            return addUsages;
        }

        /// <summary>
        /// Runs an employee read, parsed as EoEmployee, and adds one NATPERSON object per employee.
        /// Errors are traced and not rethrown, so a failed read leaves whatever was added before
        /// the failure, and the caller carries on.
        /// </summary>
        private void DeserializeMitarbeiterData(Request data, ISddObjectCollection sddObjectCollection)
        {
            try
            {
                using (Response result = this.RequestHandler.Execute(data))
                {
                    EoEmployee employee = null;

                    if (result.HasData)
                    {
                        employee = result.Get<EoEmployee>();
                    }

                    if (employee != null)
                    {
                        if (employee.Employees != null)
                        {
                            Tracer.Information(Namespace.TraceCategory, "DeserializeMitarbeiterData, Mitarbeiter Count: {0}", new object[] { employee.Employees.Count });

                            foreach (BrowseEmployee client in employee.Employees)
                            {
                                // Every employee is added; there is no filter on status like the
                                // ConsultingFirm check in the client reader.
                                ISddObject sddObject = sddObjectCollection.AddNew();
                                sddObject.DomainId = EnumDomains.Mitarbeiter;
                                sddObject.Id = client.Id.ToString();
                                sddObject.Type = EnumSddObjectType.NATPERSON;
                                string firstName = string.Empty;
                                string lastName = string.Empty;

                                // Null or empty name parts become empty strings, and trailing
                                // spaces are trimmed.
                                if (!string.IsNullOrEmpty(client.Vorname))
                                {
                                    firstName = client.Vorname.TrimEnd(' ');
                                }

                                if (!string.IsNullOrEmpty(client.Nachname))
                                {
                                    lastName = client.Nachname.TrimEnd(' ');
                                }

                                // Stored as first name, a pipe, then last name. For example, first
                                // name "A " with no last name gives "A|".
                                sddObject.Name = string.Format("{0}|{1}", firstName, lastName);
                                sddObject.Number = Convert.ToString(client.Nummer, CultureInfo.InvariantCulture);
                                // IsActive follows Convert.ToBoolean of the employee status.
                                sddObject.IsActive = Convert.ToBoolean(client.Status, CultureInfo.InvariantCulture);
                                sddObject.LastChangeDate = client.AenderungsTimestamp.ToString();
                                #region CompanyStructures

                                // At most one company structure per employee, taken from Detail.
                                // Without Detail the object has none, and the employee step of
                                // GetChangesRelationsAndCompany checks for that on the first
                                // object.
                                if (client.Detail != null)
                                {
                                    ICompanyStructure company = sddObject.CompanyStructures.AddNew();
                                    company.CompanyId = Convert.ToString(client.Detail.UntID);
                                    company.CompanyNumber = Convert.ToString(client.Detail.Unternehmensnummer);
                                    company.CompanyName = client.Detail.Unternehmen;
                                    company.LocationId = Convert.ToString(client.Detail.NiedID);
                                    company.LocationNumber = Convert.ToString(client.Detail.Niederlassungsnummer);
                                    company.LocationName = client.Detail.Niederlassung;
                                }

                                #endregion

                                // An empty person GUID becomes an empty string, so
                                // FillRecipientsOfSddObject loads no recipients for this object.
                                sddObject.NatuerlichePersonId = client.PersonId != Guid.Empty ? Convert.ToString(client.PersonId) : string.Empty;
                                Tracer.Information(Namespace.TraceCategory,
                                                    "--> Mitarbeiter mit Guid: {0}  Nummer: {1} wurde von Sdd ermittelt.",
                                                    client.Id, client.Nummer);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
            }
        }

        /// <summary>
        /// Runs a customer read and adds one object per customer, with firm structure, number, type
        /// and one recipient built from the embedded contact. Exceptions are traced and rethrown.
        /// </summary>
        private void DeserializeKundeData(Request data, ISddObjectCollection sddObjectCollection)
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            {
                try
                {
                    using (Response request = this.RequestHandler.Execute(data))
                    {
                        Sdd.Browse browse = null;

                        if (request.HasData)
                        {
                            browse = request.Get<Sdd.Browse>();
                        }

                        IDictionary<Guid, Firm> firmDictionary = null;

                        if (browse != null && browse.GeschaeftspartnerKunden != null)
                        {
                            Tracer.Information(Namespace.TraceCategory, "DeserializeKundeData, Kunden Count: {0}", new object[] { browse.GeschaeftspartnerKunden.Count });

                            // With more than one customer, all firms are loaded once into a
                            // dictionary. With exactly one, a single GetFirm lookup by ID avoids
                            // reading every firm.
                            if (browse.GeschaeftspartnerKunden.Count > 1)
                            {
                                firmDictionary = this.GetFirmDictionary();
                            }

                            foreach (BrowseGeschaeftspartnerKunde client in browse.GeschaeftspartnerKunden)
                            {
                                Firm firm = null;

                                if (firmDictionary != null)
                                {
                                    // A firm ID missing from the dictionary leaves firm null, and
                                    // the object then gets no company structure.
                                    if (firmDictionary.ContainsKey(client.FirmenID))
                                    {
                                        firmDictionary.TryGetValue(client.FirmenID, out firm);
                                    }
                                }
                                else
                                {
                                    // GetFirm returns a firm only when the read yields exactly one
                                    // client; otherwise it returns null.
                                    firm = this.GetFirm(client.FirmenID.ToString(), null);
                                }

                                // The object is added before its fields are set, so an exception
                                // further down leaves a partly filled object in the collection.
                                ISddObject sddObject = sddObjectCollection.AddNew();

                                if (firm != null)
                                {
                                    ICompanyStructure company = sddObject.CompanyStructures.AddNew();

                                    // The company structure holds only ID, name and number of the
                                    // firm; the location fields stay unassigned for customers.
                                    company.CompanyId = firm.Id.ToString();
                                    company.CompanyName = firm.Name;
                                    company.CompanyNumber =
                                        Convert.ToString(firm.Number, CultureInfo.InvariantCulture);
                                }

                                sddObject.DomainId = EnumDomains.Kunde;
                                sddObject.Id = client.ID.ToString();
                                sddObject.Name = client.Kontakt != null ? client.Kontakt.Bezeichnung.TrimEnd(' ') : string.Empty;

                                // Number falls back to FremdLieferantnummer when Nummer is empty.
                                // When both are empty, Number is not assigned.
                                if (string.IsNullOrEmpty(client.Nummer))
                                {
                                    if (!string.IsNullOrEmpty(client.FremdLieferantnummer))
                                    {
                                        sddObject.Number = client.FremdLieferantnummer;
                                    }
                                }
                                else
                                {
                                    sddObject.Number = client.Nummer;
                                }

                                sddObject.IsActive = Convert.ToBoolean(client.Status, CultureInfo.InvariantCulture);
                                sddObject.LastChangeDate = client.AenderungsTimestamp.ToString();
                                if (client.Kontakt != null)
                                {
                                    // Exactly one recipient per customer, built from the embedded
                                    // contact; FillRecipientsOfSddObject later clears and rebuilds
                                    // it.
                                    IRecipient recipient = sddObject.Recipients.AddNew();
                                    // Contact types go through the non-Mandant branch: 1 is
                                    // natural person, 2 is foreign company, anything else is NONE.
                                    sddObject.Type = this.GetEnumSddObjectType((int)EnumDomains.Kunde, client.Kontakt.Typ);

                                    // The contact ID goes to NatuerlichePersonId for natural
                                    // persons and to UnternehmenId for every other type, NONE
                                    // included. FillRecipientsOfSddObject uses whichever is set to
                                    // load the recipients again.
                                    if (sddObject.Type == EnumSddObjectType.NATPERSON)
                                    {
                                        sddObject.NatuerlichePersonId = client.Kontakt.ID.ToString();
                                    }
                                    else
                                    {
                                        sddObject.UnternehmenId = client.Kontakt.ID.ToString();
                                    }

                                    if (client.Kontakt.Person != null)
                                    {
                                        // The recipient Id is the person's identification number;
                                        // for a company contact it stays unassigned.
                                        recipient.Id = client.Kontakt.Person.Identifikationsnummer;
                                        recipient.PersonDetail.FirstName = client.Kontakt.Person.Vorname;
                                        recipient.PersonDetail.LastName = client.Kontakt.Person.Nachname;
                                    }
                                    if (client.Kontakt.Unternehmen != null)
                                    {
                                        recipient.CompanyDetail.LineOfBusiness =
                                            client.Kontakt.Unternehmen.Unternehmensgegenstand;
                                        recipient.CompanyDetail.Name = client.Kontakt.Unternehmen.Unternehmensbezeichnung;
                                        recipient.CompanyDetail.State = client.Kontakt.Unternehmen.Bundesland;
                                    }

                                    // The address and communication mapping follows
                                    // DeserializeRecipientData. A change to the mapping there must
                                    // also be made here and in the supplier reader.
                                    if (client.Kontakt.Anschriften != null && client.Kontakt.Anschriften.Count > 0)
                                    {
                                        foreach (BrowseAnschriftBasis address in client.Kontakt.Anschriften)
                                        {
                                            IAddress sAddress = recipient.Addresses.AddNew();

                                            sAddress.AddressAppendix = address.Adresszusatz;
                                            sAddress.City = address.Ort;
                                            sAddress.DispatchAppendix = address.Versandzusatz;
                                            sAddress.Nation = address.Land;
                                            sAddress.POBox = address.Postfach;
                                            sAddress.Postcode = address.PLZ;
                                            sAddress.Street = address.Strasse;
                                            sAddress.Type = this.GetEnumAddressType(address.Art);
                                            sAddress.Usages = this.SetAddressUsages(address.Verwendungszwecke);
                                            sAddress.DifferentTitle = address.AbweichendeAnrede;
                                            sAddress.DifferentDeliveryName = string.Format("{0}|{1}",
                                                address.AbweichendeZustellbezeichnung1,
                                                address.AbweichendeZustellbezeichnung2);
                                        }
                                    }

                                    if (client.Kontakt.Kommunikationsverbindungen != null &&
                                        client.Kontakt.Kommunikationsverbindungen.Count > 0)
                                    {
                                        foreach (BrowseKommunikationsverbindungBasis communication in client.Kontakt.Kommunikationsverbindungen)
                                        {
                                            switch (communication.Medium)
                                            {
                                                case (int)EnumOptional.VkMediumTelefon:
                                                    ICommunicationRelation phone = recipient.CommunicationRelations.AddNew();
                                                    phone.Media = EnumCommunicationMedia.Telephone;
                                                    phone.Number = communication.Nummer;
                                                    phone.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumFax:
                                                    ICommunicationRelation fax = recipient.CommunicationRelations.AddNew();
                                                    fax.Media = EnumCommunicationMedia.Fax;
                                                    fax.Number = communication.Nummer;
                                                    fax.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumEmail:
                                                    ICommunicationRelation email = recipient.CommunicationRelations.AddNew();
                                                    email.Media = EnumCommunicationMedia.Email;
                                                    email.Number = communication.Nummer;
                                                    email.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumUri:
                                                    ICommunicationRelation uri = recipient.CommunicationRelations.AddNew();
                                                    uri.Media = EnumCommunicationMedia.Uri;
                                                    uri.Number = communication.Nummer;
                                                    uri.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumInternet:
                                                    ICommunicationRelation internet = recipient.CommunicationRelations.AddNew();
                                                    internet.Media = EnumCommunicationMedia.Internet;
                                                    internet.Number = communication.Nummer;
                                                    internet.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumHomepage:
                                                    ICommunicationRelation homepage = recipient.CommunicationRelations.AddNew();
                                                    homepage.Media = EnumCommunicationMedia.Website;
                                                    homepage.Number = communication.Nummer;
                                                    homepage.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                            }
                                        }
                                    }
                                }

                                Tracer.Information(Namespace.TraceCategory,
                                    "--> Kunde mit Guid: {0}  Nummer: {1} wurde von Sdd ermittelt.",
                                    client.ID, client.Nummer);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrown after tracing, so FillSddObjectCollection traces the error again
                    // and passes it to its caller.
                    Tracer.Error(Namespace.TraceCategory, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps communication usage kinds. General, business, private and both marketing kinds give
        /// COMMUNICATION; the payment kind gives PAYMENT; other kinds are dropped. There is no
        /// de-duplication, so general plus business give two COMMUNICATION entries.
        /// </summary>
        private List<EnumUsage> SetCommunicationRelationUsages(BrowseKommunikationsVerwendungszweckBasisCollection usages)
        {
            List<EnumUsage> addUsages = new List<EnumUsage>();

            foreach (BrowseKommunikationsVerwendungszweckBasis usage in usages)
            {
                switch (usage.Art)
                {
                    case (int)EnumOptional.VkArtAllgemein:
                    case (int)EnumOptional.VkArtGeschaeftlich:
                    case (int)EnumOptional.VkArtPrivat:
                    case (int)EnumOptional.AvkArtMarktingsinformationen:
                    case (int)EnumOptional.AvkArtMarktingsaktionen:
                        addUsages.Add(EnumUsage.COMMUNICATION);
                        break;
                    case (int)EnumOptional.VkArtBezahlmedium:
                        addUsages.Add(EnumUsage.PAYMENT);
                        break;
                    default:
                        break;
                }
            }

            return addUsages;
        }

        /// <summary>
        /// Supplier version of DeserializeKundeData, with the same firm lookup, contact and mapping
        /// steps. It differs only in the domain value and the number fallback.
        /// </summary>
        private void DeserializeLieferantData(Request data, ISddObjectCollection sddObjectCollection)
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
            {
                try
                {
                    using (Response request = this.RequestHandler.Execute(data))
                    {
                        Sdd.Browse browse = null;

                        if (request.HasData)
                        {
                            browse = request.Get<Sdd.Browse>();
                        }

                        IDictionary<Guid, Firm> firmDictionary = null;

                        if (browse != null && browse.GeschaeftspartnerLieferanten != null)
                        {
                            Tracer.Information(Namespace.TraceCategory, "DeserializeLieferantData, Lieferanten Count: {0}", new object[] { browse.GeschaeftspartnerLieferanten.Count });

                            if (browse.GeschaeftspartnerLieferanten.Count > 1)
                            {
                                // The firm dictionary is loaded only for more than one supplier,
                                // as in the customer reader.
                                firmDictionary = this.GetFirmDictionary();
                            }

                            foreach (BrowseGeschaeftspartnerLieferant client in browse.GeschaeftspartnerLieferanten)
                            {
                                Firm firm = null;

                                if (firmDictionary != null)
                                {
                                    if (firmDictionary.ContainsKey(client.FirmenID))
                                    {
                                        firmDictionary.TryGetValue(client.FirmenID, out firm);
                                    }
                                }
                                else
                                {
                                    firm = this.GetFirm(client.FirmenID.ToString(), null);
                                }

                                ISddObject sddObject = sddObjectCollection.AddNew();

                                if (firm != null)
                                {
                                    ICompanyStructure company = sddObject.CompanyStructures.AddNew();
                                    company.CompanyId = firm.Id.ToString();
                                    company.CompanyName = firm.Name;
                                    company.CompanyNumber =
                                        Convert.ToString(firm.Number, CultureInfo.InvariantCulture);
                                }

                                sddObject.DomainId = EnumDomains.Lieferant;
                                sddObject.Id = client.ID.ToString();
                                sddObject.Name = client.Kontakt != null ? client.Kontakt.Bezeichnung.TrimEnd(' ') : string.Empty;

                                // Suppliers fall back to FremdKundennummer, mirroring the customer
                                // reader's fallback. When both are empty, Number stays unassigned.
                                if (string.IsNullOrEmpty(client.Nummer))
                                {
                                    if (!string.IsNullOrEmpty(client.FremdKundennummer))
                                    {
                                        sddObject.Number = client.FremdKundennummer;
                                    }
                                }
                                else
                                {
                                    sddObject.Number = client.Nummer;
                                }
                                sddObject.LastChangeDate = client.AenderungsTimestamp.ToString();
                                sddObject.IsActive = Convert.ToBoolean(client.Status, CultureInfo.InvariantCulture);
                                if (client.Kontakt != null)
                                {
                                    IRecipient recipient = sddObject.Recipients.AddNew();
                                    // Same type mapping and ID split as for customers: 1 is
                                    // natural person, 2 is foreign company, anything else is NONE
                                    // and goes to UnternehmenId.
                                    sddObject.Type = this.GetEnumSddObjectType((int)EnumDomains.Lieferant, client.Kontakt.Typ);

                                    if (sddObject.Type == EnumSddObjectType.NATPERSON)
                                    {
                                        sddObject.NatuerlichePersonId = client.Kontakt.ID.ToString();
                                    }
                                    else
                                    {
                                        sddObject.UnternehmenId = client.Kontakt.ID.ToString();
                                    }

                                    if (client.Kontakt.Person != null)
                                    {
                                        recipient.Id = client.Kontakt.Person.Identifikationsnummer;
                                        recipient.PersonDetail.FirstName = client.Kontakt.Person.Vorname;
                                        recipient.PersonDetail.LastName = client.Kontakt.Person.Nachname;
                                    }

                                    if (client.Kontakt.Unternehmen != null)
                                    {
                                        recipient.CompanyDetail.LineOfBusiness =
                                            client.Kontakt.Unternehmen.Unternehmensgegenstand;
                                        recipient.CompanyDetail.Name = client.Kontakt.Unternehmen.Unternehmensbezeichnung;
                                        recipient.CompanyDetail.State = client.Kontakt.Unternehmen.Bundesland;
                                    }

                                    if (client.Kontakt.Anschriften != null && client.Kontakt.Anschriften.Count > 0)
                                    {
                                        foreach (BrowseAnschriftBasis address in client.Kontakt.Anschriften)
                                        {
                                            IAddress sAddress = recipient.Addresses.AddNew();

                                            sAddress.AddressAppendix = address.Adresszusatz;
                                            sAddress.City = address.Ort;
                                            sAddress.DispatchAppendix = address.Versandzusatz;
                                            sAddress.Nation = address.Land;
                                            sAddress.POBox = address.Postfach;
                                            sAddress.Postcode = address.PLZ;
                                            sAddress.Street = address.Strasse;
                                            sAddress.Type = this.GetEnumAddressType(address.Art);
                                            sAddress.Usages = this.SetAddressUsages(address.Verwendungszwecke);
                                            sAddress.DifferentTitle = address.AbweichendeAnrede;
                                            sAddress.DifferentDeliveryName = string.Format("{0}|{1}",
                                                address.AbweichendeZustellbezeichnung1,
                                                address.AbweichendeZustellbezeichnung2);
                                        }
                                    }

                                    if (client.Kontakt.Kommunikationsverbindungen != null &&
                                        client.Kontakt.Kommunikationsverbindungen.Count > 0)
                                    {
                                        foreach (BrowseKommunikationsverbindungBasis communication in client.Kontakt.Kommunikationsverbindungen)
                                        {
                                            switch (communication.Medium)
                                            {
                                                case (int)EnumOptional.VkMediumTelefon:
                                                    ICommunicationRelation phone = recipient.CommunicationRelations.AddNew();
                                                    phone.Media = EnumCommunicationMedia.Telephone;
                                                    phone.Number = communication.Nummer;
                                                    phone.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumFax:
                                                    ICommunicationRelation fax = recipient.CommunicationRelations.AddNew();
                                                    fax.Media = EnumCommunicationMedia.Fax;
                                                    fax.Number = communication.Nummer;
                                                    fax.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumEmail:
                                                    ICommunicationRelation email = recipient.CommunicationRelations.AddNew();
                                                    email.Media = EnumCommunicationMedia.Email;
                                                    email.Number = communication.Nummer;
                                                    email.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumUri:
                                                    ICommunicationRelation uri = recipient.CommunicationRelations.AddNew();
                                                    uri.Media = EnumCommunicationMedia.Uri;
                                                    uri.Number = communication.Nummer;
                                                    uri.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumInternet:
                                                    ICommunicationRelation internet = recipient.CommunicationRelations.AddNew();
                                                    internet.Media = EnumCommunicationMedia.Internet;
                                                    internet.Number = communication.Nummer;
                                                    internet.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                                case (int)EnumOptional.VkMediumHomepage:
                                                    ICommunicationRelation homepage = recipient.CommunicationRelations.AddNew();
                                                    homepage.Media = EnumCommunicationMedia.Website;
                                                    homepage.Number = communication.Nummer;
                                                    homepage.Usages = this.SetCommunicationRelationUsages(communication.Verwendungszwecke);
                                                    break;
                                            }
                                        }
                                    }
                                }

                                Tracer.Information(Namespace.TraceCategory,
                                    "--> Lieferant mit Guid: {0}  Nummer: {1} wurde von Sdd ermittelt.",
                                    client.ID, client.Nummer);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps address usage kinds one to one: general to ALL, business to EB, private to PRIV,
        /// marketing information to NEWSLETTER, marketing actions to MARKETING. Other kinds are
        /// dropped, and repeats are kept.
        /// </summary>
        private List<EnumUsage> SetAddressUsages(BrowseAnschriftVerwendungszweckBasisCollection usages)
        {
            List<EnumUsage> addUsages = new List<EnumUsage>();

            foreach (BrowseAnschriftVerwendungszweckBasis usage in usages)
            {
                switch (usage.Art)
                {
                    case (int)EnumOptional.AvkArtAllgemein:
                        addUsages.Add(EnumUsage.ALL);
                        break;
                    case (int)EnumOptional.AvkArtGeschaeftlich:
                        addUsages.Add(EnumUsage.EB);
                        break;
                    case (int)EnumOptional.AvkArtPrivat:
                        addUsages.Add(EnumUsage.PRIV);
                        break;
                    case (int)EnumOptional.AvkArtMarktingsinformationen:
                        addUsages.Add(EnumUsage.NEWSLETTER);
                        break;
                    case (int)EnumOptional.AvkArtMarktingsaktionen:
                        addUsages.Add(EnumUsage.MARKETING);
                        break;
                    default:
                        break;
                }
            }

            return addUsages;
        }

        /// <summary>
        /// Runs an article read, parsed as Wawi, and adds one object per article with its firm
        /// structure. Errors are traced and not rethrown, unlike in the customer and supplier
        /// readers.
        /// </summary>
        private void DeserializeArtikelData(Request data, ISddObjectCollection sddObjectCollection)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
                try
                {
                    using (Response request = this.RequestHandler.Execute(data))
                    {
                        Wawi browse = null;

                        if (request.HasData)
                        {
                            browse = request.Get<Wawi>();
                        }
                        IDictionary<Guid, Firm> firmDictionary = null;

                        if (browse != null && browse.ArtikelDaten != null)
                        {
                            // ArtikelDaten is an array, hence Length. The firm dictionary is
                            // loaded only for more than one article, as in the customer reader.
                            if (browse.ArtikelDaten.Length > 1)
                            {
                                firmDictionary = this.GetFirmDictionary();
                            }

                            foreach (WawiArtikel client in browse.ArtikelDaten)
                            {
                                Firm firm = null;

                                if (firmDictionary != null)
                                {
                                    // SddId is parsed with the Guid constructor, which throws
                                    // FormatException on text that is not a GUID. That exception
                                    // ends the whole read through the catch below.
                                    if (firmDictionary.ContainsKey(new Guid(client.SddId)))
                                    {
                                        firmDictionary.TryGetValue(new Guid(client.SddId), out firm);
                                    }
                                }
                                else
                                {
                                    // With a single article, its SddId is used directly as the
                                    // firm guid for GetFirm.
                                    firm = this.GetFirm(client.SddId, null);
                                }

                                ISddObject sddObject = sddObjectCollection.AddNew();

                                if (firm != null)
                                {
                                    ICompanyStructure company = sddObject.CompanyStructures.AddNew();
                                    company.CompanyId = Convert.ToString(firm.Id);
                                    company.CompanyName = firm.Name;
                                    company.CompanyNumber =
                                        Convert.ToString(firm.Number, CultureInfo.InvariantCulture);
                                }

                                sddObject.DomainId = EnumDomains.Artikel;
                                // Id is taken as given, already a string, unlike the other
                                // readers, which convert a Guid.
                                sddObject.Id = client.Id;
                                sddObject.Name = client.Bezeichnung.TrimEnd(' ');
                                sddObject.Number = client.Artikelnr;
                                sddObject.LastChangeDate = client.AlterationDate.ToString();
                                // Articles always get type NONE, because they have no contact
                                // type.
                                sddObject.Type = EnumSddObjectType.NONE;

                                // DelVersion int.MaxValue or 0 means a live article. Any other
                                // value marks it deleted and inactive; for example, 5 gives
                                // IsDeleted true and IsActive false.
                                if (client.DelVersion == int.MaxValue || client.DelVersion == 0)
                                {
                                    sddObject.IsDeleted = false;
                                    sddObject.IsActive = true;
                                }
                                else
                                {
                                    sddObject.IsDeleted = true;
                                    sddObject.IsActive = false;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);
                }
            }
        }

        /// <summary>
        /// Loads every firm with an empty filter and indexes them by ID. Dictionary.Add throws
        /// ArgumentException if the response repeats an ID.
        /// </summary>
        private IDictionary<Guid, Firm> GetFirmDictionary()
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, null))
            {
                IDictionary<Guid, Firm> firmDictionary = new Dictionary<Guid, Firm>();
                // Null guid and null number skip the filter, so this read returns all firms.
                Sdd.Browse browse = this.DeserializeFirm(null, null);

                if (browse != null)
                {
                    if (browse.Mandanten != null)
                    {
                        foreach (BrowseMandant client in browse.Mandanten)
                        {
                            Firm firm = new Firm(client.ID, client.Nummer, client.Name);
                            firmDictionary.Add(client.ID, firm);
                        }
                    }
                }

                return firmDictionary;
            }
        }

        /// <summary>
        /// With a number, returns the client whose number matches it. Otherwise returns the firm
        /// only when the read yields exactly one client; zero or several results give null.
        /// </summary>
        private Firm GetFirm(string guid, string number)
        {
            Sdd.Browse browse = this.DeserializeFirm(guid, number);

            if (browse != null)
            {
                if (browse.Mandanten != null && !string.IsNullOrEmpty(number))
                {
                    foreach (BrowseMandant client in browse.Mandanten)
                    {
                        if (Convert.ToString(client.Nummer, CultureInfo.InvariantCulture) == number)
                        {
                            return new Firm(client.ID, client.Nummer, client.Name);
                        }
                    }

                    return null;
                }

                if (browse.Mandanten != null && browse.Mandanten.Count == 1)
                {
                    foreach (BrowseMandant client in browse.Mandanten)
                    {
                        return new Firm(client.ID, client.Nummer, client.Name);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a firm filter only when guid or number is non-empty, then runs the read. It
        /// returns the parsed Browse, or null when the response has no data.
        /// </summary>
        private Sdd.Browse DeserializeFirm(string guid, string number)
        {
            StringBuilder filter = new StringBuilder(string.Empty);
            if (!string.IsNullOrEmpty(guid) || !string.IsNullOrEmpty(number))
            {
                // default(DateTime) is year 1, so no sync-time condition is added.
                filter.Append(this.GetFilter((int)EnumDomains.Firm, guid, null, null, default(DateTime)));
            }

            ContractData contractData = this.GetContractData((int)EnumDomains.Firm);

            // The request is built and then run straight away here, with the response disposed
            // when the using block ends.
            Request result = this.ReadDataObjectCollection(filter.ToString(), contractData);
            using (Response response = this.RequestHandler.Execute(result))
            {
                Sdd.Browse browse = null;

                if (response.HasData)
                {
                    browse = response.Get<Sdd.Browse>();
                }
                return browse;
            }
        }

        /// <summary>
        /// Public entry that passes everything on unchanged to FillSddObjectCollection. That method
        /// also runs the change scans, which call back into this method.
        /// </summary>
        public bool FillSddObject(int domainId, string guid, string nation, int firmNumber,
                                        DateTime lastSynchTime, ISddObjectCollection sddObjectCollection)
        {
            return this.FillSddObjectCollection(domainId, guid, nation, firmNumber, lastSynchTime, sddObjectCollection);
        }

        /// <summary>
        /// Rebuilds the recipients of every object already in the collection, so it must run after
        /// FillSddObject. Institution domains hand off to the institution controller by object ID.
        /// Other domains read quick information for the person ID and then for the company ID.
        /// </summary>
        public void FillRecipientsOfSddObject(int domainId, ISddObjectCollection sddObjectCollection)
        {
            foreach (ISddObject sddObject in sddObjectCollection)
            {
                // Clearing first means a second call replaces the recipients instead of doubling
                // them.
                sddObject.Recipients.Clear();
                string htmlEncodedGuid;

                if (this.CheckSystemManager.IsInstitution(domainId))
                {
                    this.InstitutionController.RunGuidUpdate = this.RunGuidUpdate;
                    this.InstitutionController.FillRecipientsByGuid(
                            sddObject.Recipients,
                            sddObject.Id,
                            domainId);

                    // Reset right after the call so the flag does not carry over to the next
                    // object or the next call.
                    this.InstitutionController.RunGuidUpdate = false;
                }
                else
                {
                    if (!string.IsNullOrEmpty(sddObject.NatuerlichePersonId))
                    {
                        // HtmlEncode escapes characters such as quotes and angle brackets before
                        // the value goes into the XML attribute of the filter. A plain GUID string
                        // comes through unchanged.
                        htmlEncodedGuid = System.Web.HttpUtility.HtmlEncode(sddObject.NatuerlichePersonId);
                        this.FillRecipientsByGuid(sddObject.Recipients, htmlEncodedGuid);
                    }

                    // Not an else branch: an object with both IDs gets recipients from both reads.
                    if (!string.IsNullOrEmpty(sddObject.UnternehmenId))
                    {
                        htmlEncodedGuid = System.Web.HttpUtility.HtmlEncode(sddObject.UnternehmenId);
                        this.FillRecipientsByGuid(sddObject.Recipients, htmlEncodedGuid);
                    }
                }
            }
        }

        /// <summary>
        /// Reads quick information for one ID and maps it into recipients. ShowColumns limits the
        /// read to ID, person, communication, addresses, tax office links and company.
        /// </summary>
        private void FillRecipientsByGuid(IRecipientCollection recipients, string guid)
        {
            if (string.IsNullOrEmpty(guid))
            {
                return;
            }

            // The guid is placed in the Literal value attribute. string.Format without a culture
            // is enough, because the only argument is a string.
            string filter =
                string.Format(@"<FilterExpression><ShowColumns list=""@ID,Person,Kommunikationsverbindungen,Anschriften,Finanzamtsbeziehungen,Unternehmen""/> 
        <ComparisonExpression operator=""EQUALS"">
        <LeftOperand><Field name=""@ID""/></LeftOperand>
        <RightOperand><Literal type=""Guid"" value=""{0}""/></RightOperand></ComparisonExpression></FilterExpression>",
                              guid);

            Request data = this.RequestHelper.CreateDataObjectCollectionAccessReadRequest("SchnellInformation", "Torderel.Sdd.Contract.Browse.1.2", "Torderel.DataEnvironment.Default", filter);

            this.DeserializeRecipientData(data, recipients, guid);
        }

        /// <summary>
        /// Fills the SddObject collection.
        /// The collection contains one object.
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="guid">Guid of an object</param>
        /// <param name="sddObjectCollection"></param>
        private bool FillSddObjectCollection(int domainId, string guid, string nation, int firmNumber, DateTime lastSynchTime, ISddObjectCollection sddObjectCollection)
        {
            // Resolves the firm number, builds filter and contract, runs the main read and then
            // the domain's change scans when lastSynchTime differs from DateTime.MinValue. Returns
            // true when the collection holds at least one object afterwards, including objects it
            // held before the call. Returns false for a firm number that cannot be resolved or a
            // domain without a contract. Exceptions are traced and rethrown.
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, domainId, guid, nation, firmNumber, lastSynchTime, sddObjectCollection))
            {
                try
                {
                    // A missing nation becomes DE. The value is passed on to the institution
                    // controller and to GetFilter.
                    if (string.IsNullOrEmpty(nation))
                    {
                        nation = "DE";
                    }

                    // Institution domains are handled entirely by the institution controller, and
                    // its result is returned.
                    if (CheckSystemManager.IsInstitution(domainId))
                    {
                        this.InstitutionController.RunGuidUpdate = this.RunGuidUpdate;
                        var success = this.InstitutionController.FillSddObject(domainId, guid, nation, lastSynchTime, sddObjectCollection);
                        this.InstitutionController.RunGuidUpdate = false;
                        return success;
                    }
                    else
                    {
                        Firm firm = null;
                        string firmId = null;

                        // A firm number of zero or below means no firm restriction. A positive
                        // number is resolved to the firm's ID through GetFirm.
                        if (firmNumber > 0)
                        {
                            firm = this.GetFirm(null, firmNumber.ToString(CultureInfo.InvariantCulture));
                        }

                        if (firm != null)
                        {
                            firmId = firm.Id.ToString();
                        }

                        // Only these three domains carry a firm condition, so only they stop here;
                        // other domains ignore the firm number.
                        if (domainId == (int)EnumDomains.Lieferant ||
                            domainId == (int)EnumDomains.Kunde ||
                            domainId == (int)EnumDomains.Artikel)
                        {
                            //Der Benutzer hat eine FirmenNummer (zB: 803) vorgegeben und die 
                            //ID der Firma wurde nicht im SDD gefunden.
                            if (firmId == null && firmNumber > 0)
                            {
                                sddObjectCollection.Clear();
                                return false;
                            }
                        }

                        // Builds the filter from the guid, the resolved firm ID and the sync time.
                        string filter = this.GetFilter(domainId, guid, nation, firmId, lastSynchTime);

                        ContractData contractData = this.GetContractData(domainId);
                        // An empty element name means GetContractData knew no contract for the
                        // domain. Execution then leaves the try block and returns false at the
                        // end.
                        if (!string.IsNullOrEmpty(contractData.ElementName))
                        {
                            DateTime start = DateTime.Now;
                            Request data = this.ReadDataObjectCollection(filter, contractData);
                            // Measures only the building of the request, since the request runs
                            // later inside Deserialize.
                            Tracer.Information("PeldeRel.Performance", string.Format(CultureInfo.InvariantCulture, "SddController.FillSddObject: {0} ms", (DateTime.Now - start).TotalMilliseconds.ToString(CultureInfo.InvariantCulture)));
                            // The main read appends first, so the change scans below can use
                            // FindByGuid to skip objects it already produced.
                            this.Deserialize(domainId, data, sddObjectCollection);

                            if (domainId == (int)EnumDomains.Lieferant ||
                                    domainId == (int)EnumDomains.Kunde ||
                                    domainId == (int)EnumDomains.Artikel)
                            {
                                // The change scans through firms and relations run only for an
                                // incremental sync with a real time.
                                if (lastSynchTime != DateTime.MinValue)
                                {
                                    this.GetChangesRelationsAndFirm(domainId, lastSynchTime, sddObjectCollection);
                                }
                            }
                            #region CompanyStructures

                            // Company-structure changes are checked only when the client center
                            // component is installed.
                            if (this.CheckSystemManager.IsInstalled(EnumInstalledComponent.ClientCenter))
                            {
                                if (domainId == (int)EnumDomains.Mandant ||
                                    domainId == (int)EnumDomains.ConsultingFirm ||
                                    domainId == (int)EnumDomains.Mitarbeiter)
                                {
                                    if (lastSynchTime != DateTime.MinValue)
                                    {
                                        this.GetChangesRelationsAndCompany(domainId, lastSynchTime, sddObjectCollection, contractData);
                                    }
                                }
                            }

                            #endregion
                            // Employees get an extra scan over changed contacts. It runs after the
                            // company-structure scan, and both add to the same collection.
                            if (domainId == (int)EnumDomains.Mitarbeiter)
                            {
                                //alle geänderte Anschriften aller Mitarbeiter holen
                                if (lastSynchTime != DateTime.MinValue)
                                {
                                    this.GetChangesAdressat(domainId, lastSynchTime, sddObjectCollection, contractData);
                                }
                            }

                            // The count includes objects added by all change scans as well as the
                            // main read.
                            if (sddObjectCollection != null && sddObjectCollection.Count > 0)
                            {
                                Tracer.Information(Namespace.TraceCategory, "FillSddObject with SDD, SddObjectCollection Count: {0}", new object[] { sddObjectCollection.Count });
                                return true;
                            }
                            else
                            {
                                Tracer.Information(Namespace.TraceCategory, "FillSddObject with SDD, SddObjectCollection Count is 0");
                                return false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Traced and rethrown, so errors from the main read and the firm lookups reach
                    // the caller.
                    Tracer.Error(Namespace.TraceCategory, ex);
                    throw;
                }

                // Reached only when the domain had no contract, since every other path returns or
                // throws.
                Tracer.Information(Namespace.TraceCategory, "FillSddObject with SDD, Domain can not read!");
                return false;
            }
        }
    }
}
