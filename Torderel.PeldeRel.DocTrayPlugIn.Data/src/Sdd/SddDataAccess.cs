/*
 * Reads master-data records from the server by building XML filter expressions, sending them as
 * read requests through the injected request helper and handler, and walking the XML responses
 * with forward-only readers. Client lists and single-client lookups share one filter template and
 * one record parser. Tax clients, company structures and business-partner numbers each have their
 * own request and parser. Every call reads the selected company and branch from the root work
 * item's state, so the lists and the picker follow the current selection without caching it. The
 * picker hands control to the window presentation service, and the chosen id then goes through the
 * same id lookup used for ids from elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Services;
using Torderel.Sdd.Data.ClientInterfaces;
using Torderel.Sdd.UI.ClientInterfaces;
using PeldeRel.Dokumentekorb.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Interface;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    /// <summary>
    /// Specialized service for accessing SDD data.
    /// </summary>
    [Torderel.Framework.PlugInModel.Service(typeof(ISddDataAccess))]
    public class SddDataAccess : ISddDataAccess
    {
        /// <summary>
        /// Root of the injecting work item, set once in the constructor. It is the source of the
        /// selected company and branch, and of the lazily resolved environment manager.
        /// </summary>
        private readonly Torderel.Framework.WorkItemModel.WorkItem _workItem;
        private readonly Torderel.Sdd.Data.ClientInterfaces.IRequestHandler _requestHandler;
        private readonly Torderel.Sdd.Data.ClientInterfaces.IRequestHelper _requestHelper;
        private readonly Torderel.Sdd.UI.ClientInterfaces.IWindowPresentationService _windowPresentationService;

        /// <summary>
        /// Cache for the lazily resolved manager; it stays null until the property is first read.
        /// </summary>
        private Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager _installedEnvironmentManager;
        internal IInstalledEnvironmentManager InstalledEnvironmentManager
        {
            get
            {
                using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
                {
                    // Resolves the manager from the root work item's services on first access and
                    // keeps it. If that lookup gives null, the ?? runs again on the next access,
                    // so a manager registered later is still picked up.
                    IInstalledEnvironmentManager manager = _installedEnvironmentManager ?? (_installedEnvironmentManager = _workItem.Services.Get<IInstalledEnvironmentManager>());
                    Tracer.SetMethodReturnValue(methodTrace, manager);
                    return manager;
                }
            }
        }
        
        /// <summary>
        /// Contract name sent with the client-list, single-client and company-structure read
        /// requests.
        /// </summary>
        private const string DATA_CONTRACT_SDD_BROWSE = "Torderel.Sdd.Contract.Browse.5.0";

	    /// <summary>
	    /// Contract used only by the tax-client lookup by id.
	    /// </summary>
	    private const string DATA_CONTRACT_SDD_CORE = "Torderel.Sdd.Contract.Core.2.0";

	    /// <summary>
	    /// Contract used by the business-partner number lookups.
	    /// </summary>
	    private const string DATA_CONTRACT_SDD_CORE_NEW = "Torderel.Sdd.Contract.Browse.6.1";

	    /// <summary>
	    /// Data environment passed with every request in this class.
	    /// </summary>
	    private const string DATA_ENVIRONMENT_DEFAULT = "Torderel.DataEnvironment.Default";
	    
        /// <summary>
        /// Elementname von Mandanten bzw. Kanzleien entsprechend der Schemadefinition.
        /// </summary>
        private const string ELEMENT_MANDANT_EX = "ErweitertSteuerNrZuMandant";
  	    /// <summary>
	    /// Elementname von Mandanten bzw. Kanzleien entsprechend der Schemadefinition.
	    /// </summary>
        private const string ELEMENT_MANDANT = "Mandant";
		/// <summary>
		/// Elementname der Kanzleistruktur (mit Unternehmen und Niederlassungen)
		/// </summary>
        public const string ELEMENT_STRUKTUR = "Kanzleistruktur";
		
        /// <summary>
        /// Each business-partner element name serves twice: as the object name of the request and
        /// as the element name the response scan looks for.
        /// </summary>
        private const string ELEMENT_BUSINESS_PARTNER_CUSTOMER = "GeschaeftspartnerKunde";
        private const string ELEMENT_BUSINESS_PARTNER_SUPPLIER = "GeschaeftspartnerLieferant";

        /// <summary>
        /// xml form for access by search attribute
        /// </summary>
        private const string IDFILTER_FORMAT = "<idfilter>{0}</idfilter>";

        //wird mit einer Unternemen bzw. Niederlassung und ggf. weiteren Filtern erweitert
        private const string BASE_FILTER_EXPRESSION_CLIENT = @"
            <FilterExpression>  
              {0}
              <ShowColumns list=""@ID,@MandantIstKanzlei,Nummer,Name,SteuerNr,KanzleiunternehmenID,NiederlassungID,Typ"" />               
              <Order>
    	         <OrderField name=""Nummer"" direction=""ASCENDING""/>
              </Order>
            </FilterExpression>";
        /// <summary>
        /// Joins two filter fragments with AND. ReadAllClients nests it, e.g. AND(central client,
        /// AND(active, company filter)) when only active clients are wanted.
        /// </summary>
        private const string BOOLEAN_AND_EXPRESSION = @"
                <BooleanExpression operator=""AND"" >
                    {0}
                    {1}
                </BooleanExpression>";
        /// <summary>
        /// Matches records whose KZZentralerMandant field equals the string 1. Every client-list
        /// query includes this condition; the single-client lookup does not.
        /// </summary>
        private const string FILTER_KANZLEIMANDANT = @"
                <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""KZZentralerMandant""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""1""/>
                    </RightOperand>
                 </ComparisonExpression>";

        private const string FILTER_ACTIVE_MANDANT = @"
              <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""@Status""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""1""/>
                    </RightOperand>
              </ComparisonExpression>";

        /// <summary>
        /// The placeholder receives the client number as text, so 10042 becomes value="10042" and
        /// is compared as a String literal.
        /// </summary>
        private const string FILTER_CLIENT_NUMBER = @"
              <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""Nummer""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
              </ComparisonExpression>";

        /// <summary>
        /// {0} is the company Guid, used twice, and {1} is the branch Guid. A record passes if it
        /// has no branch at all, whatever its company, or if it has company C with branch B. A
        /// record of C with another branch, or of another company with any branch, is excluded.
        /// </summary>
        private const string FILTER_NIEDERLASSUNG = @"
            <BooleanExpression operator=""OR"">

                <UnaryComparisonExpression operator=""IS NULL"">
                    <Operand>
                        <Field name=""NiederlassungID""/>
                    </Operand>
                </UnaryComparisonExpression>

                <BooleanExpression operator=""OR"">

                    <BooleanExpression operator=""AND"">
                        <ComparisonExpression operator=""EQUALS"">
                            <LeftOperand>
                                <Field name=""KanzleiunternehmenID""/>
                            </LeftOperand>
                            <RightOperand>
                                <Literal type=""Guid"" value=""{0}""/>
                            </RightOperand>
                        </ComparisonExpression>
                        <ComparisonExpression operator=""EQUALS"">
                            <LeftOperand>
                                <Field name=""NiederlassungID""/>
                            </LeftOperand>
                            <RightOperand>
                                <Literal type=""Guid"" value=""{1}""/>
                            </RightOperand>
                        </ComparisonExpression>
                    </BooleanExpression>

                    <BooleanExpression operator=""AND"">
                        <ComparisonExpression operator=""EQUALS"">
                            <LeftOperand>
                                <Field name=""KanzleiunternehmenID""/>
                            </LeftOperand>
                            <RightOperand>
                                <Literal type=""Guid"" value=""{0}""/>
                            </RightOperand>
                        </ComparisonExpression>
                        <UnaryComparisonExpression operator=""IS NULL"">
                            <Operand>
                                <Field name=""NiederlassungID""/>
                            </Operand>
                        </UnaryComparisonExpression>
                    </BooleanExpression>

                </BooleanExpression>

            </BooleanExpression>";

        /// <summary>
        /// {0} is the company Guid. A record passes if it has no company or has the given company,
        /// so records tied to other companies are dropped.
        /// </summary>
        private const string FILTER_UNTERNEHMEN = @"
            <BooleanExpression operator=""OR"">
                <UnaryComparisonExpression operator=""IS NULL"">
                    <Operand>
                        <Field name=""KanzleiunternehmenID""/>
                    </Operand>
                </UnaryComparisonExpression>
                <ComparisonExpression operator=""EQUALS"">
                    <LeftOperand>
                        <Field name=""KanzleiunternehmenID""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""Guid"" value=""{0}""/>
                    </RightOperand>
                </ComparisonExpression>
            </BooleanExpression>";

        private const string FILTER_KANZLEIMANDANT_UNTERNEHMEN = @"
            <FilterExpression>
               <ComparisonExpression operator=""EQUALS"">
                    <LeftOperand>
                        <Field name=""@MandantIDderKanzlei""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""Guid"" value=""{0}""/>
                    </RightOperand>
                </ComparisonExpression>
            </FilterExpression>";

        private const string FILTER_GESCHAEFTSPARTNER_ID = @"
        <FilterExpression>
            <ComparisonExpression operator=""EQUALS"">
                <LeftOperand>
                 <Field name=""@ID""/>
                </LeftOperand>
                <RightOperand>
                  <Literal type=""Guid"" value=""{0}""/>
                </RightOperand>
            </ComparisonExpression>
        </FilterExpression>";

        /// <summary>
        /// Initializes a new instance of the <see cref="SddDataAccess"/> class.
        /// </summary>
        [InjectionConstructor]
        public SddDataAccess(
            [ServiceDependency] WorkItem workItem,
            [ServiceDependency] IRequestHandler requestHandler,
            [ServiceDependency] IRequestHelper requestHelper,
            [ServiceDependency] IWindowPresentationService windowPresentationService)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, workItem, requestHandler, requestHelper, windowPresentationService))
            {
                // Keeping the root means the later State and Services lookups reach the root
                // containers, whichever child work item injected this service.
                _workItem = workItem.RootWorkItem;
                _requestHandler = requestHandler;
                _requestHelper = requestHelper;
                _windowPresentationService = windowPresentationService;
            }
        }



        /// <summary>
        /// Liest die Mandanten vom Server
        /// </summary>
        /// <param name="state"><see cref="ClientState"/> to filter client list by state</param>
        /// <returns>Liste von Mandanten</returns>
        public IList<IBrowseClient> ReadAllClients(ClientState state)
        {
            // Builds one collection read of the extended client element from the current
            // company/branch selection and the requested state. It then parses every record found
            // at depth 2 into a BrowseClient and appends it after a leading EmptyBrowseClient
            // entry.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, state))
            {
                using (var traceScope = new TraceScope(CommonComponent.DataModule.ReadSdd, "ReadAllClients"))
                {
                    // Suche die Mandantenliste vom Server
                    List<IBrowseClient> result = new List<IBrowseClient>() { new EmptyBrowseClient() };

                    // If the state entry is missing or of another type, the as cast gives null.
                    // That counts as no selection and leads to the query without a company filter.
                    var activeKanzWorkItem = _workItem.RootWorkItem.State["PeldeRel.Dokumentekorb.State.DocTrayGlobals.StateSelectedCompanyBranch"] as SelectedCompanyStructure;
                    Request request;
                    // The company/branch filter applies only when a company is selected. A branch
                    // Guid without a company is ignored, because the else path never looks at it.
                    if (activeKanzWorkItem != null && activeKanzWorkItem.Company != Guid.Empty)
                    {
                        // With a branch selected, the branch filter gets both company C and branch
                        // B; otherwise only the company filter with C is used.
                        string additionalFilterExpression = activeKanzWorkItem.Branch != Guid.Empty ? string.Format(FILTER_NIEDERLASSUNG, activeKanzWorkItem.Company, activeKanzWorkItem.Branch)
                            : string.Format(FILTER_UNTERNEHMEN, activeKanzWorkItem.Company);

                        // Browse suchen (Quelle: CLIENT)
                        var baseBoolFilter = state == ClientState.AllClients ? string.Format(BOOLEAN_AND_EXPRESSION, FILTER_KANZLEIMANDANT, additionalFilterExpression)
                            : string.Format(BOOLEAN_AND_EXPRESSION, FILTER_KANZLEIMANDANT, string.Format(BOOLEAN_AND_EXPRESSION, FILTER_ACTIVE_MANDANT, additionalFilterExpression));
                        // Worked example for active clients with company C and branch B:
                        // AND(central client, AND(status 1, no branch OR C with B OR C without
                        // branch)). It sits in front of ShowColumns and the Order element, so the
                        // server returns rows sorted ascending by Nummer.
                        var filterExpression = string.Format(BASE_FILTER_EXPRESSION_CLIENT, baseBoolFilter);
                        request = _requestHelper.CreateDataObjectCollectionAccessReadRequest(ELEMENT_MANDANT_EX, DATA_CONTRACT_SDD_BROWSE, DATA_ENVIRONMENT_DEFAULT, filterExpression);
                    }
                    else
                    {
                        //all clients
                        var baseBoolFilter = state == ClientState.AllClients ? FILTER_KANZLEIMANDANT
                        : string.Format(BOOLEAN_AND_EXPRESSION, FILTER_KANZLEIMANDANT, FILTER_ACTIVE_MANDANT);
                        // Without a selection, only the central-client flag restricts the list,
                        // plus the active status for any state other than AllClients.
                        var filterExpression = string.Format(BASE_FILTER_EXPRESSION_CLIENT, baseBoolFilter);
                        request = _requestHelper.CreateDataObjectCollectionAccessReadRequest(ELEMENT_MANDANT_EX, DATA_CONTRACT_SDD_BROWSE, DATA_ENVIRONMENT_DEFAULT, filterExpression);
                    }
                    // When the response has no data, the returned list holds only the leading
                    // empty entry.
                    using (var response = _requestHandler.Execute(request))
                    {
                        if (response.HasData)
                        {
                            using (var deserializeScope = new TraceScope(CommonComponent.DataModule.ReadSdd, "DeserializeSddRequest"))
                            {
                                using (XmlReader reader = response.CreateReader())
                                {
                                    // wir haben Ergebnisse
                                    reader.Read();
                                    // The loop stops at the first end tag it stands on, or at the
                                    // end of input. Records are expected at depth 2, as
                                    // grandchildren of the root. ReadXmlBrowseClient leaves the
                                    // reader past each record's end tag, so the next sibling
                                    // record is tested next.
                                    while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                                    {
                                        if (reader.Depth == 2 && reader.Name == ELEMENT_MANDANT_EX)
                                        {
                                            // Unerer Container
                                            BrowseClient kanzlei = ReadXmlBrowseClient(reader);
                                            result.Add(kanzlei);
                                        }
                                        else
                                        {
                                            // Every other node, such as the root and container
                                            // start tags, is stepped over one node at a time.
                                            reader.Read();
                                        }

                                    }
                                }
                                deserializeScope.Done();
                            }
                        }
                    }

                    // The logged count includes the leading empty entry, so a server answer with 3
                    // clients logs 4.
                    Tracer.Information("PeldeRel.Dokumentekorb.Performance", "Reading {0} clients", result.Count);
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// get a single client by it's number
        /// </summary>
        /// <param name="clientNumber">number of the client to search after</param>
        /// <returns></returns>
        public IBrowseClient ReadSingleClient(ulong clientNumber)
        {
            // Queries the same extended client element with only the number filter. There is no
            // central-client or status condition. The method returns the first record found at
            // depth 2, or null.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, clientNumber))
            {
                using (var traceScope = new TraceScope(CommonComponent.DataModule.ReadSdd, "ReadSingleClient"))
                {
                    IBrowseClient client = null;
                    string filterExpression = string.Format(BASE_FILTER_EXPRESSION_CLIENT,
                                        string.Format(FILTER_CLIENT_NUMBER, clientNumber));

                    Request request = _requestHelper.CreateDataObjectCollectionAccessReadRequest(
                                                                                        ELEMENT_MANDANT_EX,
                                                                                        DATA_CONTRACT_SDD_BROWSE,
                                                                                        DATA_ENVIRONMENT_DEFAULT,
                                                                                        filterExpression);

                    using (var response = _requestHandler.Execute(request))
                    {
                        if (response.HasData)
                        {
                            using (XmlReader reader = response.CreateReader())
                            {
                                reader.Read();
                                // ReadState is checked because the reader is closed after the
                                // first hit. A closed reader is no longer Interactive, which stops
                                // the loop without reading further records.
                                while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None &&
                                       reader.ReadState == ReadState.Interactive)
                                {
                                    if (reader.Depth == 2 && reader.Name == ELEMENT_MANDANT_EX)
                                    {
                                        client = ReadXmlBrowseClient(reader);
                                        reader.Close();
                                    }
                                    else
                                    {
                                        reader.Read();
                                    }
                                }
                            }
                        }
                    }
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, client);
                    // Null when the response has no data or contains no record element at depth 2.
                    return client;
                }
            }
        }

        /// <summary>
        /// get all companies (Unternehmen/Niederlassungen) for client number.
        /// </summary>
        /// <param name="clientId">client to read the structure for</param>
        /// <returns>Liste der Unternehmen</returns>
        public IList<ICompanyInfo> ReadCompanyForClient(string clientId)
        {
            // Reads the company-structure entries of one client, filtered by @MandantIDderKanzlei,
            // and returns them after a leading EmptyCompanyInfo entry.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, clientId))
            {
                using (var traceScope = new TraceScope(CommonComponent.DataModule.ReadSdd, "ReadCompanyForClient"))
                {
                    // The empty entry always comes first, so a client without companies still
                    // yields a list with one item.
                    List<ICompanyInfo> result = new List<ICompanyInfo>() { new EmptyCompanyInfo() };

                    Request request = _requestHelper.CreateDataObjectCollectionAccessReadRequest(
                                                                ELEMENT_STRUKTUR, DATA_CONTRACT_SDD_BROWSE,
                                                                DATA_ENVIRONMENT_DEFAULT,
                                                                string.Format(FILTER_KANZLEIMANDANT_UNTERNEHMEN, clientId));
                    using (var response = _requestHandler.Execute(request))
                    {
                        if (response.HasData)
                        {
                            using (XmlReader reader = response.CreateReader())
                            {

                                // wir haben Ergebnisse
                                reader.Read();
                                while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None &&
                                       reader.ReadState == ReadState.Interactive)
                                {
                                    // Company entries are Kanzleiunternehmen elements at depth 2.
                                    // ReadXmlCompanyInformation leaves the reader past each entry's
                                    // end tag, so the next sibling entry is tested next.
                                    if (reader.Depth == 2 && reader.Name == @"Kanzleiunternehmen")
                                    {
                                        // Unerer Container
                                        result.Add(ReadXmlCompanyInformation(reader));
                                    }
                                    else
                                    {
                                        reader.Read();
                                    }
                                }
                            }
                        }
                    }
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Liest die ITaxClient zu einer Id
        /// </summary>
        /// <param name="id">id der zu ladenen Klientendaten (aus der Bookmark)</param>
        /// <returns>das entsprechende Result</returns>
        public ITaxClient Find(Guid id)
        {
            // A Guid.Empty id, which Browse passes when nothing was picked, returns null without a
            // server request. Any other id goes to ReadSddTaxClientById.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, id))
            {
                ITaxClient result = (id != Guid.Empty) ? ReadSddTaxClientById(id) : null;
                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// Lässt den Anwender einen Klienten aus dem SDD-Server suchen
        /// </summary>
        /// <returns>Informationen zur ausgewählten SDD-Steuernummer</returns>
        public ITaxClient Browse()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
                // clientId stays Guid.Empty unless the picker reports a selection, and then the
                // final Find returns null.
                Guid clientId = Guid.Empty;
                var browsingInfo = new BrowsingInfo
                {
                    BrowsingType = @"BrowsingType://Torderel.Sdd.Ui.Browsing/Clients"
                };
                //SDD Übergabeparameter

                browsingInfo.CustomParameters.Add(@"Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.MdtBrowsing.ShowNewClientLink", true);
                browsingInfo.CustomParameters.Add(@"Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.MdtBrowsing.FilterIstEOMandant", "1");
                
                // Reads the same state entry as ReadAllClients, but company and branch are handled
                // independently here. A branch is handed to the picker even when no company is
                // set, and each value is added only when it is not Guid.Empty.
                var activeKanzWorkItem = _workItem.RootWorkItem.State["PeldeRel.Dokumentekorb.State.DocTrayGlobals.StateSelectedCompanyBranch"] as SelectedCompanyStructure;
                if (activeKanzWorkItem != null)
                {
                    if (activeKanzWorkItem.Company != Guid.Empty)
                    {
                        browsingInfo.CustomParameters[@"Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.MdtBrowsing.KanzleiUnternehmenGuid"] = activeKanzWorkItem.Company;
                    }
                    if (activeKanzWorkItem.Branch != Guid.Empty)
                    {
                        browsingInfo.CustomParameters[@"Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.MdtBrowsing.KanzleiNiederlassungsGuid"] = activeKanzWorkItem.Branch;
                    }
                }

                // After ShowBrowsing returns, the result is read back from the same BrowsingInfo
                // instance that was passed in.
                _windowPresentationService.ShowBrowsing(browsingInfo, _workItem);

                if (browsingInfo.Ids != null && browsingInfo.Ids.Length > 0)
                {
                    // Only the first id counts. It is converted through its string form, so an
                    // entry whose text is not a Guid throws FormatException.
                    clientId = new Guid(browsingInfo.Ids[0].ToString());
                }

                var client = Find(clientId);
                Tracer.SetMethodReturnValue(methodTrace, client);
                return client;
            }
        }

        /// <summary>
        /// Looks up the staff number stored for one client and one responsibility abbreviation,
        /// using a single-object read with a WHERE clause. It returns the ZuMiNr attribute of the
        /// first ZU element, or null when there is none or when a ServiceException occurs.
        /// </summary>
        public string GetEmployeeForResponsibility(Guid clientValue, string responsibility)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, clientValue, responsibility))
            {
                using (var traceScope = new TraceScope(CommonComponent.DataModule.ReadPhantasy, "GetEmployeeForResponsibility"))
                {
                    string reponsible = null;

                    try
                    {
                        // A null responsibility becomes an empty string, and each single quote is
                        // doubled before the value is placed between quotes, e.g. O'K becomes
                        // 'O''K'.
                        string escapedResponsibility = (responsibility ?? string.Empty).Replace("'", "''");
                        // The client Guid goes between quotes in its default hyphenated form.
                        // Together with the escaped abbreviation, this gives a clause of the form
                        // WHERE ZuMaID='<guid>' AND AgKuerzel='<abbreviation>'.
                        Request request = _requestHelper.CreateDataObjectAccessReadRequest("TORDEREL.p_p_lue_Select_Zustaendigkeit", "Torderel.Arbeitsplatz.Contract.1.0", DATA_ENVIRONMENT_DEFAULT,
                                                                                     "WHERE ZuMaID='" + clientValue + "' AND AgKuerzel='" + escapedResponsibility + "'");
                        using (var response = _requestHandler.Execute(request))
                        {
                            if (response.HasData)
                            {
                                using (XmlReader reader = response.CreateReader())
                                {
                                    reader.Read();
                                    // This loop checks neither depth nor end tags. It scans every
                                    // node until the first ZU element, and closing the reader
                                    // there ends the loop.
                                    while (reader.NodeType != XmlNodeType.None &&
                                           reader.ReadState == ReadState.Interactive)
                                    {
                                        if (reader.Name == "ZU")
                                        {
                                            // If ZU has no ZuMiNr attribute, the result stays
                                            // null, but the reader is still closed, so later ZU
                                            // elements are never examined.
                                            if (reader.MoveToAttribute("ZuMiNr"))
                                                reponsible = reader.ReadContentAsString();
                                            reader.Close();
                                        }
                                        else
                                        {
                                            reader.Read();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (ServiceException ex)
                    {
                        // Only ServiceException is caught here. The failure is recorded on the
                        // trace scope and null is returned; any other exception propagates to the
                        // caller.
                        traceScope.Error(ex);
                        Tracer.SetMethodReturnValue(methodTrace, null);
                        return null;
                    }
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, reponsible);
                    return reponsible;
                }
            }
        }

        /// <summary>
        /// Reads one client through a single-object read of the Mandant element with an idfilter of
        /// the form &lt;idfilter&gt;guid&lt;/idfilter&gt;. It parses the first Mandant element
        /// found at any depth.
        /// </summary>
        public ITaxClient ReadSddTaxClientById(Guid value)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, value))
            {
                using (var traceScope = new TraceScope(CommonComponent.DataModule.ReadSdd, "ReadSddTaxClientById"))
                {
                    ITaxClient client = null;
                    Request request = _requestHelper.CreateDataObjectAccessReadRequest(ELEMENT_MANDANT, DATA_CONTRACT_SDD_CORE, DATA_ENVIRONMENT_DEFAULT,
                                            string.Format(IDFILTER_FORMAT, value));
                    using (var response = _requestHandler.Execute(request))
                    {
                        if (response.HasData)
                        {
                            using (XmlReader reader = response.CreateReader())
                            {
                                reader.Read();
                                while (reader.NodeType != XmlNodeType.None &&
                                       reader.ReadState == ReadState.Interactive)
                                {
                                    if (reader.Name == ELEMENT_MANDANT)
                                    {
                                        client = ReadXmlTaxClient(reader);
                                        // ReadXmlTaxClient leaves the reader past the client's end
                                        // tag. Once a client is built, closing the reader ends the
                                        // scan.
                                        if(client != null)
                                            reader.Close();
                                    }
                                    else
                                    {
                                        reader.Read();
                                    }
                                }
                            }
                        }
                    }
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, client);
                    return client;
                }
            }
        }
        /// <summary>
        /// Maps the partner type to the element to query. Customer and Supplier each cause exactly
        /// one request.
        /// </summary>
        public string ReadSddBusinesspartnerNumberById(Guid value, BusinessPartnerTypes businessPartnerType)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, value))
            {
                using (var traceScope = new TraceScope(CommonComponent.DataModule.ReadSdd, @"ReadSddBusinesspartnerById"))
                {
                    string SddBusinesspartnerId;
                    switch (businessPartnerType)
                    {
                        case BusinessPartnerTypes.Customer:
                            {
                                SddBusinesspartnerId = ReadBusinessPartnerNumberById(value, ELEMENT_BUSINESS_PARTNER_CUSTOMER);
                                break;
                            }
                        case BusinessPartnerTypes.Supplier:
                            {
                                SddBusinesspartnerId = ReadBusinessPartnerNumberById(value, ELEMENT_BUSINESS_PARTNER_SUPPLIER);
                                break;
                            }
                        // For any other type, the supplier element is queried first and the
                        // customer element only when that returns null. An id that yields a number
                        // for both returns the supplier number, at the cost of up to two requests.
                        default:
                            {
                                //wird direkt die Id übergeben, versuchen wir beide Ergebnisse zu finden.
                                SddBusinesspartnerId = ReadBusinessPartnerNumberById(value, ELEMENT_BUSINESS_PARTNER_SUPPLIER) ??
                                                       ReadBusinessPartnerNumberById(value, ELEMENT_BUSINESS_PARTNER_CUSTOMER);
                                break;
                            }
                    }
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, SddBusinesspartnerId);
                    return SddBusinesspartnerId;
                }
            }
        }
 
        /// <summary>
        /// Liest einen Klienten 
        /// </summary>
        /// <param name="reader">Reader mit dem Kind-Element
        /// Reader ist weiter vorangeschritten</param>
        /// <returns></returns>
        private ITaxClient ReadXmlTaxClient(XmlReader reader)
        {
            // Expects the reader on a Mandant start tag. It reads the ID and Status attributes
            // first, then the child elements, and returns with the reader past the end tag.
            var client = new TaxClient();
            reader.MoveToAttribute("ID");
            // new Guid throws FormatException when the ID text is not a Guid.
            client.Id = new Guid(reader.ReadContentAsString());

            reader.MoveToAttribute("Status");
            // 1 = active; otherwise; inactive(3-staying, 4-leave business, 5-inactive), no records with status 6-to be deleted
            client.State = reader.ReadContentAsString() == "1" ? ClientState.ActiveClients : ClientState.InactiveClients;

            // The attributes must be read before this call, because consuming the start tag moves
            // the reader past them. ReadStartElement first returns from the attribute to its
            // owning element.
            reader.ReadStartElement();

            // Steps over whitespace and comments, so the loop starts on the first child element or
            // on the end tag.
            reader.MoveToContent();

            // Elementinterating
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch( reader.LocalName)
                    {
                        case "Nummer":
                            {
                                client.Number = (ulong)reader.ReadElementContentAsLong();
                                break;
                            }
                        case "Name":
                            {
                                client.Name = reader.ReadElementContentAsString();
                                break;
                            }
                        case "Typ":
                            {
                                // Enum.Parse accepts a member name or a numeric string. Text that
                                // matches neither throws ArgumentException.
                                client.Type = (ClientType)Enum.Parse(typeof(ClientType), reader.ReadElementContentAsString());
                                break;
                            }
                        default:
                            {
                                // Unknown children are skipped whole, subtrees included.
                                reader.Skip();
                                break;
                            }
                    }
                }

                // The Read and Skip calls above already move past each child. MoveToContent then
                // steps over whitespace before the loop condition is tested again.
                reader.MoveToContent();
            }

            // Consumes the Mandant end tag, so the caller's reader stands on the following node.
            reader.ReadEndElement();

            return client;
        }
        
        /// <summary>
        /// Walks the children of one business-partner element and returns the first Nummer as a
        /// decimal string, e.g. &lt;Nummer&gt;00123&lt;/Nummer&gt; gives "123". Without a Nummer
        /// child, it consumes the end tag and returns null.
        /// </summary>
        private string ReadXmlBusinessPartner(XmlReader reader)
        {
            reader.ReadStartElement();

            reader.MoveToContent();

            // Elementinterating
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName == "Nummer")
                    {
                        // The caller closes the reader on a non-null result, so the remaining
                        // children are never read.
                        return reader.ReadElementContentAsLong().ToString();
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                reader.MoveToContent();
            }
            reader.ReadEndElement();//Kanzleimandant

            return null;
        }

        /// <summary>
        /// Liest einen Klienten aus dem XML-Recordset
        /// </summary>
        /// <param name="reader">Kindelement i.d. Memab-Struktur</param>
        /// <returns>neuer Mandant</returns>
        private BrowseClient ReadXmlBrowseClient(XmlReader reader)
        {
            // Parses one extended client record: first the ID and MandantIstKanzlei attributes,
            // then the child elements. It leaves the reader past the record's end tag, ready for
            // the next sibling.
            BrowseClient client = new BrowseClient();
            reader.MoveToAttribute("ID");
            client.ID = new Guid(reader.ReadContentAsString());

            reader.MoveToAttribute("MandantIstKanzlei");
            // ReadContentAsBoolean follows xs:boolean, so true, false, 1 and 0 are accepted and
            // any other text throws.
            client.IsCentralClient = reader.ReadContentAsBoolean();

            reader.ReadStartElement();

            reader.MoveToContent();

            // Elementinterating
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case "Nummer":
                            {
                                client.Number = (ulong)reader.ReadElementContentAsLong();
                                break;
                            }
                        case "Name":
                            {
                                client.Name = reader.ReadElementString();
                                break;
                            }
                        case "SteuerNr":
                            {
                                client.TaxNumber = reader.ReadElementString();
                                break;
                            }
                        case "BeziehungArtId":
                            {
                                client.RelationId = reader.ReadElementString();
                                break;
                            }
                        case "DatumVon":
                            {
                                // DatumVon and DatumBis are parsed as xs:dateTime text into
                                // DateTime values.
                                client.TaxOfficeFromDate = reader.ReadElementContentAsDateTime();
                                break;
                            }
                        case "DatumBis":
                            {
                                client.TaxOfficeToDate = reader.ReadElementContentAsDateTime();
                                break;
                            }
                        default:
                            {
                                reader.Skip();
                                break;
                            }
                    }
                }
                reader.MoveToContent();
            }
            reader.ReadEndElement();//Kanzleimandant

            // A TaxOfficeToDate left at DateTime.MinValue becomes DateTime.MaxValue, so that end
            // date compares as later than any real date.
            if (client.TaxOfficeToDate == DateTime.MinValue)
                client.TaxOfficeToDate = DateTime.MaxValue;

            return client;
        }

        /// <summary>
        /// Liest einen Klienten aus dem XML-Recordset
        /// </summary>
        /// <param name="reader">Kindelement i.d. Memab-Struktur</param>
        /// <returns>neuer Mandant</returns>
        private ICompanyInfo ReadXmlCompanyInformation(XmlReader reader)
        {
            // Parses one Kanzleiunternehmen element: the ID and MandantIDderKanzlei attributes as
            // Guids, then the Nummer and Bezeichnung children. The trace scope is marked done only
            // when parsing completes without an exception.
            using (var traceScope = new TraceScope(CommonComponent.DataModule.ReadSdd, "ReadXmlCompanyInformation"))
            {
                CompanyInfo companyInfo = new CompanyInfo();

                reader.MoveToAttribute("ID");
                companyInfo.ID = new Guid(reader.ReadContentAsString());

                reader.MoveToAttribute("MandantIDderKanzlei");
                companyInfo.ClientOfCompanyId = new Guid(reader.ReadContentAsString());

                reader.ReadStartElement();

                reader.MoveToContent();

                // Elementinterating
                while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.LocalName)
                        {
                            case "Nummer":
                                {
                                    companyInfo.Number = (ulong)reader.ReadElementContentAsLong();
                                    break;
                                }
                            case "Bezeichnung":
                                {
                                    companyInfo.Name = reader.ReadElementString();
                                    break;
                                }
                            default:
                                {
                                    reader.Skip();
                                    break;
                                }
                        }
                    }
                    reader.MoveToContent();
                }
                reader.ReadEndElement();//Kanzleiunternehmen

                traceScope.Done();
                return companyInfo;
            }
        }

        private string ReadBusinessPartnerNumberById(Guid value, string elementName)
        {
            string businessPartnerNumber = null;

            Request request = _requestHelper.CreateDataObjectCollectionAccessReadRequest(elementName, DATA_CONTRACT_SDD_CORE_NEW, DATA_ENVIRONMENT_DEFAULT,
                    string.Format(FILTER_GESCHAEFTSPARTNER_ID, value));

            using (var response = _requestHandler.Execute(request))
            {
                if (response.HasData)
                {
                    using (XmlReader reader = response.CreateReader())
                    {
                        reader.Read();
                        while (reader.NodeType != XmlNodeType.None &&
                               reader.ReadState == ReadState.Interactive)
                        {
                            // The name match ignores depth, so the first element named like the
                            // requested partner kind is parsed wherever it appears.
                            if (reader.Name == elementName)
                            {
                                businessPartnerNumber = ReadXmlBusinessPartner(reader);
                                // Only a found number closes the reader. On null,
                                // ReadXmlBusinessPartner has already consumed the element's end
                                // tag, and the scan goes on with the next node.
                                if (businessPartnerNumber != null)
                                    reader.Close();
                            }
                            else
                            {
                                reader.Read();
                            }
                        }
                    }
                }
            }
            return businessPartnerNumber;
        }
    }
}
