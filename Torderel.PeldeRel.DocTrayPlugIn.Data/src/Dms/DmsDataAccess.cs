/*
 * Reads lookup lists and single records from the document management data service, and reads a few
 * settings and checks straight from its SQL database. Almost every read takes the same path. It
 * builds an XML filter from the templates below, or uses none, and calls Read with an element
 * name, the contract and the environment. It then prefixes an XML declaration, deserializes the
 * text into Dms through one shared XmlSerializer, and appends the matching Dms property to a list
 * that already holds an empty placeholder. Exceptions that IsSystemException reports are rethrown;
 * any other failure returns that placeholder-only list, or null for single records. Area, folder
 * and register lists go through the shared ListCache, and folders and registers are filtered by
 * link IDs after loading. Partner reads also use the request helper and handler, query settings
 * live in u_dms_eigenschaften, and BrowseMultipleUsers builds a temporary multi-select dialog from
 * the user list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsDbTableAdapters;
using Torderel.PeldeRel.DocTrayPlugIn.Interface;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.MicroParts.ItemSelector;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Sdd.Data.ClientInterfaces;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    /// <summary>
    /// Implements IDmsDataAccess over two channels: string reads from the data service, and plain
    /// SQL on the connection held by dmsConnectionManager. Besides the injected services, the only
    /// state is the list cache. That cache outlives single calls, so area, folder and register
    /// results can come from earlier calls on the same instance.
    /// </summary>
    public class DmsDataAccess : IDmsDataAccess
    {
        /// <summary>
        /// Performs the string-based Read calls. Each call returns the XML of one element
        /// collection for a given filter, or an empty filter for everything.
        /// </summary>
        private readonly IDataObjectCollectionAccess dataObjectCollectionAccess;
        /// <summary>
        /// Built once in the constructor for the Dms root type. Both DeserializeDms overloads reuse
        /// it for every response.
        /// </summary>
        private readonly XmlSerializer dmsSerializer;
        /// <summary>
        /// Supplies the SQL connection used by the property table commands, the partner count and
        /// CheckUserId. None of these methods open or close it; they use it in whatever state the
        /// manager keeps it.
        /// </summary>
        private readonly IDmsDbConnectionManager dmsConnectionManager;
        /// <summary>
        /// Work item received at construction. CreateItemSelectorWorkItem takes its services and
        /// adds the item selector to its Items, not to the dialog's temporary work item.
        /// </summary>
        private readonly WorkItem workItem;
        /// <summary>
        /// Builds request objects for the partner reads that go through _requestHandler instead of
        /// dataObjectCollectionAccess.
        /// </summary>
        private readonly IRequestHelper _requestHelper;
        /// <summary>
        /// Executes those requests and returns a disposable response. DeserializeDms reads that
        /// response through an XmlReader.
        /// </summary>
        private readonly IRequestHandler _requestHandler;

        // Data-Contract
        private const string DATA_CONTRACT_DMS = "PeldeRel.Contract.1.0";

        // Data-Environment
        private const string DATA_ENVIRONMENT_DEFAULT = "Torderel.DataEnvironment.Default";

        // relevante Dms-Elemente
        private const string DMS_DOKUMENTSTATUS_ELEMENT = "DokuStatus";
        /// <summary>
        /// Each element name goes in as the first argument of Read and decides which collection
        /// comes back. The reading method then takes the Dms property of the same name, for example
        /// BoDokuStatus here and dms.BoDokuStatus in ReadBoDocumentStatus.
        /// </summary>
        private const string DMS_BO_DOKUMENTSTATUS_ELEMENT = "BoDokuStatus";
        private const string DMS_BEREICH_ACL_ELEMENT = "BereichAcl";
        private const string DMS_BEREICH_ELEMENT = "Bereich";
        private const string DMS_ORDNER_ACL_ELEMENT = "OrdnerAcl";
        private const string DMS_ORDNER_ELEMENT = "Ordner";
        private const string DMS_REGISTERA_ACL_ELEMENT = "RegisterAcl";
        private const string DMS_REGISTER_ELEMENT = "Register";
        private const string DMS_BELEGSTATUS_ELEMENT = "BelegStatus";
        private const string DMS_VERTRAGSTATUS_ELEMENT = "VertragStatus";
        private const string DMS_AUFTRAG_ELEMENT = "Auftrag";
        private const string DMS_VORGANG_ELEMENT = "Vorgang";
        private const string DMS_PROJEKT_ELEMENT = "Projekt";
        private const string DMS_AUFTRAGSAKTE_ELEMENT = "Auftragsakte";
        private const string DMS_MANDANT_ELEMENT = "Mandant";
        private const string DMS_MANDANT_BO_VORBELEGUNG_ELEMENT = "MandantBoVorbelegung";
        private const string DMS_BUSINESSPARTNER_ELEMENT = "BusinessPartner";
        private const string DMS_BUSINESSPARTNERTYPE_ELEMENT = "BusinessPartnerType";
        private const string DMS_SACHKONTO_ELEMENT = "Sachkonto";
        private const string DMS_ARTIKEL_ELEMENT = "Artikel";
        /// <summary>
        /// Kost1 and Kost2 are also the only values ReadKost accepts for kostIdentifier. Any other
        /// value makes ReadKost return null.
        /// </summary>
        private const string DMS_KOST1_ELEMENT = "Kost1";
        private const string DMS_KOST2_ELEMENT = "Kost2";
        private const string DMS_BETREFFKNIGGE_ELEMENT = "BetreffKnigge";
        private const string DMS_BETREFF_ELEMENT = "Betreff";
        private const string DMS_ACL_ELEMENT = "ACL";
        /// <summary>
        /// Element name used by the private ReadWorker, which fills IWorker lists from
        /// dms.Personal.
        /// </summary>
        private const string DMS_WORKER_ELEMENT = "Personal";
        private const string DMS_BENUTZER_ELEMENT = "Benutzer";
        private const string DMS_BO_BENUTZER_ELEMENT = "BoBenutzer";
        private const string DMS_AKTENZEICHEN_ELEMENT = "Aktenzeichen";
        private const string DMS_EREIGNIS_ELEMENT = "Ereignis";
        private const string DMS_LEHRGANG_ELEMENT = "Lehrgang";
        private const string DMS_PERSON_ELEMENT = "Person";
        private const string DMS_PRIORITAET_ELEMENT = "Prioritaet";
        private const string DMS_ELEMENT_FUNDSTELLE = "Fundstelle";
        /// <summary>
        /// Shared by the area, folder and register reads, both ACL and non-ACL. Lookups pass only
        /// the element type and, for folders and registers, a predicate; the element name and
        /// userIds are not part of them.
        /// </summary>
        private readonly ListCache cache = new ListCache();

        #region Filterausdrücke

        private const string FILTER_EXPRESSION_LEHRGANG_BY_ID = @"
                <FilterExpression>
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@ID""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>
                </FilterExpression>";

        private const string FILTER_EXPRESSION_EREIGNIS_BY_ID = @"
                <FilterExpression>
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@Description""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>
                </FilterExpression>";

        private const string FILTER_EXPRESSION_PERSON_BY_ID = @"
                <FilterExpression>
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@ID""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>
                </FilterExpression>";

        /// <summary>
        /// A bare ComparisonExpression with no FilterExpression wrapper. ReadReferenceNumberByIdAcl
        /// inserts it as {0} into FILTER_EXPRESSION_AKTENZEICHEN_BY_ID_AND_ACL, which supplies the
        /// single wrapper.
        /// </summary>
        private const string FILTER_EXPRESSION_AKTENZEICHEN_BY_ID = @"
                <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@ReferenceNumber""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>";

        /// <summary>
        /// Joins a reference-number comparison ({0}) and an OR group of ACL comparisons ({1}) under
        /// AND. {1} must also come without its own FilterExpression, which is why
        /// GetAclFilterExpression is called with false for it.
        /// </summary>
        private const string FILTER_EXPRESSION_AKTENZEICHEN_BY_ID_AND_ACL = @"
               <FilterExpression>
                    <BooleanExpression operator=""AND"">
                       {0}
                       <BooleanExpression operator=""AND"">
                       {1}
                       </BooleanExpression>  
                    </BooleanExpression>  
                </FilterExpression>";


        private const string FILTER_EXPRESSION_AKTENZEICHEN_AKTIV = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@CompletedKz""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""0""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        private const string FILTER_EXPRESSION_AUFTRAG = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@Mandant""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        private const string FILTER_EXPRESSION_VORGANG = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        /// <summary>
        /// Filled by ReadProjekt with a client number that is never empty at that point.
        /// </summary>
        private const string FILTER_EXPRESSION_PROJEKT = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        /// <summary>
        /// Filled by ReadAuftragsakte under the same rule as the Vorgang and Projekt templates.
        /// </summary>
        private const string FILTER_EXPRESSION_AUFTRAGSAKTE = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        private const string FILTER_EXPRESSION_ARBEITNEHMER = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantGuid""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        private const string FILTER_EXPRESSION_ARBEITNEHMER_BYMANDANTID = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantId""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        private const string FILTER_EXPRESSION_MANDANT = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@Number""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";


        /// <summary>
        /// Client comparison followed by slot {1}. ReadBusinessPartner fills that slot with either
        /// an empty string or a Top element from FILTER_EXPRESSION_TOP_COUNT, placed after the
        /// comparison inside the same FilterExpression.
        /// </summary>
        private const string FILTER_EXPRESSION_BUSINESSPARTNER_BY_NUMBER = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>    
                    {1}
                </FilterExpression>";


        private const string FILTER_EXPRESSION_BUSINESSPARTNER_BY_NUMBER_AND_TYPE = @"
                <FilterExpression>
                    <BooleanExpression operator=""AND"">
                       <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>  
                        <ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                                <Field name=""@Satzart""/>
                            </LeftOperand>
                            <RightOperand>
                                <Literal type=""String"" value=""{1}""/>
                            </RightOperand>
                        </ComparisonExpression>
                    </BooleanExpression>  
                    {2}
                </FilterExpression>";

        private const string FILTER_EXPRESSION_TOP_BUSINESSPARTNER_BY_NUMBER_TYPE_STRING = @"
                <FilterExpression>
                    <BooleanExpression operator=""AND"">
                       <ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                              <Field name=""@MandantNr""/>
                            </LeftOperand>
                            <RightOperand>
                              <Literal type=""String"" value=""{0}""/>
                            </RightOperand>
                        </ComparisonExpression>  
                        <ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                                <Field name=""@Satzart""/>
                            </LeftOperand>
                            <RightOperand>
                                <Literal type=""String"" value=""{1}""/>
                            </RightOperand>
                        </ComparisonExpression>
                        <BooleanExpression operator=""AND"">
                            <BooleanExpression operator=""Or"">
                            <ComparisonExpression operator=""Like"">
                                <LeftOperand>
                                    <Field name=""@Number""/>
                                </LeftOperand>
                                <RightOperand>
                                    <Literal type=""String"" value=""{2}%""/>
                                </RightOperand>
                            </ComparisonExpression>
                            <ComparisonExpression operator=""Like"">
                                <LeftOperand>
                                    <Field name=""@Description""/>
                                </LeftOperand>
                                <RightOperand>
                                    <Literal type=""String"" value=""%{2}%""/>
                                </RightOperand>
                            </ComparisonExpression>
                            </BooleanExpression>  
                        </BooleanExpression>  
                    </BooleanExpression>  
                    {3}
                </FilterExpression>";

        /// <summary>
        /// Top element that limits the number of rows returned; for topN 25 it formats to a Top
        /// element with count 25. Callers add it only when topN is above zero.
        /// </summary>
        private const string FILTER_EXPRESSION_TOP_COUNT = @"<Top count=""{0}""/>";

        private const string
            FILTER_EXPRESSION_BUSINESSPARTNER_BY_COMPANYNUMBER_AND_BUSINESSPARTNERNUMBER = @"
               <FilterExpression>
                    <BooleanExpression operator=""AND"">
                       <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>  
                        <ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                                <Field name=""@Number""/>
                            </LeftOperand>
                            <RightOperand>
                                <Literal type=""String"" value=""{1}""/>
                            </RightOperand>
                        </ComparisonExpression>
                    </BooleanExpression>  
                </FilterExpression>";

        private const string
            FILTER_EXPRESSION_BUSINESSPARTNER_BY_COMPANYNUMBER_AND_ABWBUSINESSPARTNERNUMBER = @"
               <FilterExpression>
                    <BooleanExpression operator=""AND"">
                       <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>  
                        <ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                                <Field name=""@VariantNumber""/>
                            </LeftOperand>
                            <RightOperand>
                                <Literal type=""String"" value=""{1}""/>
                            </RightOperand>
                        </ComparisonExpression>
                    </BooleanExpression>  
                </FilterExpression>";

        private const string FILTER_EXPRESSION_BUSINESSPARTNER_BY_ID = @"
               <FilterExpression>
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@ID""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>  
                </FilterExpression>";

        private const string FILTER_EXPRESSION_SACHKONTO = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        private const string FILTER_EXPRESSION_ARTIKEL = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        /// <summary>
        /// Used for both Kost1 and Kost2. The element name passed to Read, not this filter, decides
        /// which cost list is read.
        /// </summary>
        private const string FILTER_EXPRESSION_KOST = @"
                <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""@MandantNr""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                </FilterExpression>";

        #endregion

        /// <summary>
        /// Dependencies arrive through ServiceDependency injection. The constructor only stores
        /// them and builds the serializer, so no service or database is contacted until the first
        /// read.
        /// </summary>
        public DmsDataAccess(
            [ServiceDependency] IDataObjectCollectionAccess dataObjectCollectionAccessService,
            [ServiceDependency] IRequestHelper requestHelper,
            [ServiceDependency] IRequestHandler requestHandler,
            [ServiceDependency] IDmsDbConnectionManager dmsConnectionManager,
            [ServiceDependency] WorkItem workItem)
        {
            using (Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this,
                       dataObjectCollectionAccessService, dmsConnectionManager))
            {
                this.dataObjectCollectionAccess = dataObjectCollectionAccessService;
                this._requestHelper = requestHelper;
                this._requestHandler = requestHandler;
                // Fixed to the Dms root type. Every response, whatever element it carries, must
                // deserialize as Dms; each reader then uses only the property that matches its
                // element.
                this.dmsSerializer = new XmlSerializer(typeof(Dms));
                this.dmsConnectionManager = dmsConnectionManager;
                this.workItem = workItem;
            }
        }

        /// <summary>
        /// DMS-Element DokuStatus lsen
        /// </summary>
        /// <returns></returns>
        public IList<IDocumentStatus> ReadDocumentStatus()
        {
            // Two scopes wrap the whole method. The method trace gets the return value through
            // SetMethodReturnValue, and the TraceScope is marked Done on success or Error in the
            // catch before both are disposed.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadDocumentStatus"))
            {
                // The list starts with an EmptyDocumentStatus, so even a failed or empty read
                // returns one entry. Real statuses follow from index 1.
                List<IDocumentStatus> result = new List<IDocumentStatus>
                {
                    new EmptyDocumentStatus()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Dokumnetenstatus lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_DOKUMENTSTATUS_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    // Prepends a UTF-8 XML declaration to the returned text. The string is never
                    // empty afterwards, so DeserializeDms always runs the serializer instead of
                    // returning an empty Dms.
                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die Zurückgegebene Liste leer?
                    if (dms.DokuStatus != null)
                    {
                        // A response without DokuStatus entries leaves the property null, and the
                        // check above keeps the placeholder-only list. Cast and ToList finish
                        // before AddRange, so a failing cast adds nothing.
                        result.AddRange(dms.DokuStatus.Cast<IDocumentStatus>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    // Failure path: the scope and the tracer record the exception, then
                    // IsSystemException decides whether it is rethrown to the caller or swallowed
                    // here.
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    // A swallowed failure returns the list as it stands. Since AddRange is the
                    // last step that touches it, that list normally holds only the placeholder.
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element BO-DokuStatus lsen
        /// </summary>
        /// <returns></returns>
        public IList<IDocumentStatus> ReadBoDocumentStatus()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBoDocumentStatus"))
            {
                // Same flow as ReadDocumentStatus but for the BoDokuStatus element. Both return
                // IDocumentStatus lists with an EmptyDocumentStatus first, so callers can treat
                // the two alike.
                List<IDocumentStatus> result = new List<IDocumentStatus>
                {
                    new EmptyDocumentStatus()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Bo-Dokumnetenstatus lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BO_DOKUMENTSTATUS_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die Zurückgegebene Liste leer?
                    if (dms.BoDokuStatus != null)
                    {
                        // Only dms.BoDokuStatus is taken; any other collection in the response is
                        // ignored.
                        result.AddRange(dms.BoDokuStatus.Cast<IDocumentStatus>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    // Same rethrow rule as the other readers; a non-system failure yields the
                    // placeholder-only list.
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }


        /// <summary>
        /// DMS-Element Betreff lesen
        /// </summary>
        /// <returns></returns>
        public IList<IBetreff> ReadBetreff()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBetreff"))
            {
                // Subject list, unfiltered and not cached, so every call queries the service
                // again. The EmptyBetreff stays first.
                List<IBetreff> result = new List<IBetreff>
                {
                    new EmptyBetreff()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Betreffs lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BETREFF_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die Zurückgegebene Liste leer?
                    if (dms.Betreff != null)
                    {
                        // Appends all subjects in the order the service returned them.
                        result.AddRange(dms.Betreff.Cast<IBetreff>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element BereichAcl lesen
        /// </summary>
        /// <returns></returns>
        public IList<IBereich> ReadBereichAcl(string userIds)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, userIds))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBereichAcl"))
            {
                // A cache hit returns the stored IBereich list at once. userIds is not part of
                // this lookup and is used only to build the filter on a miss.
                IList<IBereich> cachedList = this.cache.TryGetList<IBereich>();

                if (cachedList != null)
                {
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, cachedList);
                    return cachedList;
                }

                List<IBereich> result = new List<IBereich>
                {
                    new EmptyBereich()
                };

                try
                {
                    // true wraps the OR group of ACL comparisons in its own FilterExpression,
                    // since here it is the whole filter. With userIds 3,8 the service receives
                    // areas whose MultiValsAcl contains (3), (8) or (0).
                    string filterExpresssion = this.GetAclFilterExpression(true, userIds);

                    // Liste der Bereiche  lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BEREICH_ACL_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die Zurückgegebene Liste leer?
                    if (dms.BereichAcl != null)
                    {
                        // Areas the ACL filter admitted are appended after the EmptyBereich.
                        result.AddRange(dms.BereichAcl.Cast<IBereich>().ToList());
                    }

                    // ToList returns a separate copy of the assembled list.
                    var bereichListe = result.ToList();
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, bereichListe);
                    return bereichListe;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    // On a swallowed failure the original list is returned, normally holding only
                    // the EmptyBereich.
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Bereich lesen
        /// </summary>
        /// <returns></returns>
        public IList<IBereich> ReadBereich()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBereich"))
            {
                // Same cache lookup as ReadBereichAcl: both call TryGetList<IBereich> without a
                // predicate.
                IList<IBereich> cachedList = this.cache.TryGetList<IBereich>();

                if (cachedList != null)
                {
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, cachedList);
                    return cachedList;
                }

                List<IBereich> result = new List<IBereich>
                {
                    new EmptyBereich()
                };

                try
                {
                    // Liste der Bereiche  lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BEREICH_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        string.Empty);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die Zurückgegebene Liste leer?
                    if (dms.Bereich != null)
                    {
                        // With no filter, every area the service returns is appended.
                        result.AddRange(dms.Bereich.Cast<IBereich>().ToList());
                    }

                    // Returns a fresh copy, so callers changing the list do not alter result.
                    var bereichResult = result.ToList();
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, bereichResult);
                    return bereichResult;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element OrdnerAcl lesen
        /// </summary>
        /// <param name="linkID"></param>
        /// <returns></returns>
        public IList<IOrdner> ReadOrdnerAcl(string linkID, string userIds)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, linkID, userIds))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadOrdnerAcl"))
            {
                // The shared cache does not depend on userIds, so ACL reads always query the
                // service.
                // The linkID filter below keeps entries without an ID, keeps every entry when linkID is
                // empty, and otherwise keeps only folders whose Link_ID equals linkID. For linkID
                // B7 that is the ID-less entries plus the folders of B7.
                List<IOrdner> result = new List<IOrdner>
                {
                    new EmptyOrdner()
                };

                try
                {
                    // The ACL filter is built from userIds with its
                    // FilterExpression wrapper.
                    string filterExpression = this.GetAclFilterExpression(true, userIds);

                    // Liste der Ordner lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_ORDNER_ACL_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpression);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die zurückgegebene Liste leer?
                    if (dms.OrdnerAcl != null)
                    {
                        // Folders from dms.OrdnerAcl are appended after the EmptyOrdner.
                        result.AddRange(dms.OrdnerAcl.Cast<IOrdner>().ToList());
                    }

                    // The cache receives the full list, placeholder included, before the linkID
                    // filter. Later lookups therefore filter the whole list, not this call's
                    // subset.
                    this.cache.RefreshCache(result);
                    // Keeps ID-less entries and the folders of linkID.
                    var ordnerList = result.Where(o =>
                        string.IsNullOrEmpty(o.ID) ||
                        string.IsNullOrEmpty(linkID) ||
                        o.Link_ID == linkID).ToList();
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, ordnerList);
                    return ordnerList;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    // A swallowed failure returns result without the linkID filter; it normally
                    // holds only the EmptyOrdner. The cache is not touched when the failure came
                    // before RefreshCache.
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Ordner lesen
        /// </summary>
        /// <param name="linkID"></param>
        /// <returns></returns>
        public IList<IOrdner> ReadOrdner(string linkID)
        {
            // Reads folders without an ACL filter. Apart from the element name and filter, this is
            // the same cache-then-service flow as ReadOrdnerAcl.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, linkID))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadOrdner"))
            {
                // Read from cache
                IList<IOrdner> cachedList =
                    this.cache.TryGetList<IOrdner>(o => string.IsNullOrEmpty(o.ID) ||
                                                        string.IsNullOrEmpty(linkID) ||
                                                        o.Link_ID == linkID);
                // A hit from the cache ends the call before any service read.
                if (cachedList != null)
                {
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, cachedList);
                    return cachedList;
                }

                List<IOrdner> result = new List<IOrdner>
                {
                    new EmptyOrdner()
                };

                try
                {

                    // Liste der Ordner lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_ORDNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        string.Empty);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die zurückgegebene Liste leer?
                    if (dms.Ordner != null)
                    {
                        // Every folder from dms.Ordner is appended, so the cache stores all
                        // folders and not only those of linkID.
                        result.AddRange(dms.Ordner.Cast<IOrdner>().ToList());
                    }

                    // Stores the full list, so a later ReadOrdner with another linkID can be
                    // filtered from it.
                    this.cache.RefreshCache(result);
                    // Example: linkID empty returns the placeholder and every folder; linkID X
                    // returns ID-less entries plus folders whose Link_ID is X.
                    var ordnerList = result.Where(o =>
                        string.IsNullOrEmpty(o.ID) ||
                        string.IsNullOrEmpty(linkID) ||
                        o.Link_ID == linkID).ToList();
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, ordnerList);
                    return ordnerList;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element RegisterAcl lesen
        /// </summary>
        /// <param name="bereichLinkId"></param>
        /// <param name="ordnerLinkId"></param>
        /// <returns></returns>
        public IList<IRegister> ReadRegisterAcl(string bereichLinkId, string ordnerLinkId, string userIds)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, bereichLinkId, ordnerLinkId,
                       userIds))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadRegisterAcl"))
            {
                // The shared cache does not depend on userIds, so ACL reads always query the
                // service.
                // The link filter below keeps ID-less entries, and otherwise requires both conditions: the
                // area link matches when bereichLinkId is given, and the folder link matches when
                // ordnerLinkId is given. For bereichLinkId A and no ordnerLinkId, every register
                // of area A is kept.
                List<IRegister> result = new List<IRegister>
                {
                    new EmptyRegister()
                };

                try
                {
                    // The ACL filter covers the userIds plus the
                    // always-present 0.
                    var filterExpresssion = this.GetAclFilterExpression(true, userIds);

                    // Liste der Register lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_REGISTERA_ACL_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die zurückgegebene Liste leer?
                    if (dms.RegisterAcl != null)
                    {
                        // Registers from dms.RegisterAcl are appended after the EmptyRegister.
                        result.AddRange(dms.RegisterAcl.Cast<IRegister>().ToList());
                    }

                    // The unfiltered list goes into the cache, so later calls with other area or
                    // folder links can be answered by filtering it.
                    this.cache.RefreshCache(result);
                    // Area and folder link filter. With both links empty, every register is
                    // returned.
                    var registerList = result.Where(r =>
                            string.IsNullOrEmpty(r.ID) ||
                            ((string.IsNullOrEmpty(bereichLinkId) || r.Bereich_Link_ID == bereichLinkId) &&
                             (string.IsNullOrEmpty(ordnerLinkId) || r.Ordner_Link_ID == ordnerLinkId)))
                        .ToList();
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, registerList);
                    return registerList;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Register lesen
        /// </summary>
        /// <param name="bereichLinkId"></param>
        /// <param name="ordnerLinkId"></param>
        /// <returns></returns>
        public IList<IRegister> ReadRegister(string bereichLinkId, string ordnerLinkId)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, ordnerLinkId))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadRegister"))
            {
                // Read from cache
                IList<IRegister> cachedList = this.cache.TryGetList<IRegister>(r => string.IsNullOrEmpty(r.ID) ||
                    ((string.IsNullOrEmpty(bereichLinkId) || r.Bereich_Link_ID == bereichLinkId) &&
                     (string.IsNullOrEmpty(ordnerLinkId) || r.Ordner_Link_ID == ordnerLinkId)));
                // Cache lookup with the same area-and-folder predicate as ReadRegisterAcl.
                if (cachedList != null)
                {
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, cachedList);
                    return cachedList;
                }

                List<IRegister> result = new List<IRegister>
                {
                    new EmptyRegister()
                };

                try
                {
                    // Liste der Register lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_REGISTER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        string.Empty);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die zurückgegebene Liste leer?
                    if (dms.Register != null)
                    {
                        // With an empty filter, every register the service knows is appended.
                        result.AddRange(dms.Register.Cast<IRegister>().ToList());
                    }

                    // Caches the complete register list before narrowing it to the requested
                    // links.
                    this.cache.RefreshCache(result);
                    // Narrows the list with the predicate used for the cache lookup, so the
                    // outcome does not depend on whether the cache was hit.
                    var registerList = result.Where(r =>
                            string.IsNullOrEmpty(r.ID) ||
                            ((string.IsNullOrEmpty(bereichLinkId) || r.Bereich_Link_ID == bereichLinkId) &&
                             (string.IsNullOrEmpty(ordnerLinkId) || r.Ordner_Link_ID == ordnerLinkId)))
                        .ToList();
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, registerList);
                    return registerList;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Zugriffsliste lesen
        /// </summary>
        /// <returns></returns>
        public IList<IZugriffsliste> ReadZugriffsliste()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadZugriffsliste"))
            {
                // Access list entries, unfiltered and uncached, with an EmptyZugriffsliste first.
                List<IZugriffsliste> result = new List<IZugriffsliste>
                {
                    new EmptyZugriffsliste()
                };
                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Zugriffsliste lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_ACL_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.ACL != null)
                    {
                        // Entries come from dms.ACL, the property matching the ACL element name.
                        result.AddRange(dms.ACL.Cast<IZugriffsliste>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Personal lesen
        /// </summary>
        /// <param name="mandantGuid"></param>
        /// <returns></returns>
        public IList<IWorker> ReadWorker(string mandantGuid)
        {
            using (Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            {
                // Delegates to the private ReadWorker with the @MandantGuid template. An empty
                // mandantGuid returns only the EmptyWorker without calling the service.
                return this.ReadWorker(mandantGuid, FILTER_EXPRESSION_ARBEITNEHMER);
            }
        }

        /// <summary>
        /// DMS-Element Personal lesen
        /// </summary>
        /// <param name="mandantId"></param>
        /// <returns></returns>
        public IList<IWorker> ReadWorkerByMandantId(string mandantId)
        {
            using (Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            {
                // Same delegation with the @MandantId template, so the two public methods differ
                // only in the field compared.
                return this.ReadWorker(mandantId, FILTER_EXPRESSION_ARBEITNEHMER_BYMANDANTID);
            }
        }

        /// <summary>
        /// DMS-Element BelegStatus lesen
        /// </summary>
        /// <returns></returns>
        public IList<IBelegStatus> ReadBelegStatus()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBelegStatus"))
            {
                // Document status list with an EmptyBelegStatus first; read unfiltered on every
                // call.
                List<IBelegStatus> result = new List<IBelegStatus>
                {
                    new EmptyBelegStatus()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Belegstatus lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BELEGSTATUS_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.BelegStatus != null)
                    {
                        // Appends every BelegStatus entry of the response.
                        result.AddRange(dms.BelegStatus.Cast<IBelegStatus>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element VertragStatus lesen
        /// </summary>
        /// <returns></returns>
        public IList<IVertragStatus> ReadVertragStatus()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadVertragStatus"))
            {
                // Contract status list, same unfiltered and uncached flow as the document status
                // reads.
                List<IVertragStatus> result = new List<IVertragStatus>
                {
                    new EmptyVertragStatus()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der VertragStatus lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_VERTRAGSTATUS_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.VertragStatus != null)
                    {
                        // Appends every VertragStatus entry of the response.
                        result.AddRange(dms.VertragStatus.Cast<IVertragStatus>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Auftrag lesen
        /// </summary>
        /// <returns></returns>
        public IList<IAuftrag> ReadAuftrag(string mandantNr)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, mandantNr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadAuftrag"))
            {
                // Order list with an EmptyAuftrag first.
                List<IAuftrag> result = new List<IAuftrag>()
                {
                    new EmptyAuftrag()
                };

                try
                {
                    string filterExpression = string.Empty;

                    // An empty mandantNr leaves the filter empty, so all orders of all clients are
                    // read. Any other value limits them to @Mandant = mandantNr.
                    if (!string.IsNullOrEmpty(mandantNr))
                    {
                        filterExpression = string.Format(FILTER_EXPRESSION_AUFTRAG, mandantNr);
                    }

                    // Liste der Aufträge lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_AUFTRAG_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpression);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Auftrag != null)
                    {
                        // Orders from dms.Auftrag are appended after the placeholder.
                        result.AddRange(dms.Auftrag.Cast<IAuftrag>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    // System exceptions reach the caller; everything else leaves the
                    // placeholder-only list.
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                    {
                        throw;
                    }

                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }
       
        /// <summary>
        /// DMS-Element Mandant lesen
        /// </summary>
        /// <returns></returns>
        public IList<IMandant> ReadMandant(string mandantNr)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, mandantNr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadMandant"))
            {
                // Client list for one client number, with an EmptyMandant first.
                List<IMandant> result = new List<IMandant>
                {
                    new EmptyMandant()
                };

                try
                {
                    // Always filters by @Number, even for a null or empty mandantNr, which yields
                    // an empty literal in the filter.
                    var filterExpression = string.Format(FILTER_EXPRESSION_MANDANT, mandantNr);

                    // Liste der Mandanten lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_MANDANT_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpression);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Mandant != null)
                    {
                        // Normally at most one client comes back for a number, but every returned
                        // entry is appended.
                        result.AddRange(dms.Mandant.Cast<IMandant>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                    {
                        throw;
                    }

                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        public IList<IMandant> ReadAlleMandanten()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadAlleMandanten"))
            {
                List<IMandant> result = new List<IMandant>
                {
                    new EmptyMandant()
                };

                try
                {
                    // No selection: the whole Mandant collection is requested.
                    var filterExpression = string.Empty;

                    // Liste der Mandanten lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_MANDANT_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpression);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Mandant != null)
                    {
                        // All clients are appended after the EmptyMandant.
                        result.AddRange(dms.Mandant.Cast<IMandant>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                    {
                        throw;
                    }

                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element MandantBoVorbelegung lesen
        /// </summary>
        /// <returns></returns>
        public IMandantBoVorbelegung ReadMandantBoVorbelegung()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBoMandantVorbelegung"))
            {
                // Starts null and stays null when the response has no MandantBoVorbelegung entries
                // or a non-system exception occurs, so callers need a null check.
                IMandantBoVorbelegung result = null;

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Mandanten-Vorbelegung lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_MANDANT_BO_VORBELEGUNG_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die Zurückgegebene Liste leer?
                    if (dms.MandantBoVorbelegung != null)
                    {
                        // Only the first entry is used; any further entries in the response are
                        // ignored.
                        result = dms.MandantBoVorbelegung.Cast<IMandantBoVorbelegung>().ToList().FirstOrDefault();
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Aktenzeichen unter Berücksichtigung der ACL lesen
        /// </summary>
        /// <returns></returns>
        public IList<IAktenzeichen> ReadReferenceNumbersAcl(string userIds)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, userIds))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadActiveReferenceNumbers"))
            {
                // Reference numbers visible under the ACL of userIds, with an EmptyReferenceNumber
                // first.
                List<IAktenzeichen> result = new List<IAktenzeichen>
                {
                    new EmptyReferenceNumber()
                };

                try
                {
                    // A full FilterExpression of OR-ed MultiValsAcl comparisons; with userIds
                    // empty only entries containing (0) are admitted.
                    string filterExpresssion = this.GetAclFilterExpression(true, userIds);

                    // Liste der Aktenzeichen lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_AKTENZEICHEN_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Aktenzeichen != null)
                    {
                        // Every admitted reference number is appended, whether completed or not.
                        result.AddRange(dms.Aktenzeichen.Cast<IAktenzeichen>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }


        /// <summary>
        /// DMS-Element Aktenzeichen lesen
        /// </summary>
        /// <returns></returns>
        public IList<IAktenzeichen> ReadActiveReferenceNumbers()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadActiveReferenceNumbers"))
            {
                List<IAktenzeichen> result = new List<IAktenzeichen>
                {
                    new EmptyReferenceNumber()
                };

                try
                {
                    // Uses the fixed CompletedKz filter, so no ACL restriction applies here.
                    string filterExpresssion = FILTER_EXPRESSION_AKTENZEICHEN_AKTIV;

                    // Liste der aktiven Aktenzeichen lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_AKTENZEICHEN_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Aktenzeichen != null)
                    {
                        // Appends the reference numbers that passed the CompletedKz filter.
                        result.AddRange(dms.Aktenzeichen.Cast<IAktenzeichen>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Aktenzeichen per id lesen
        /// </summary>
        /// <returns></returns>
        public IAktenzeichen ReadReferenceNumberByIdAcl(string referenceNumber, string userIds)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, referenceNumber, userIds))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms,
                       $"ReadReferenceNumberByIdAcl: {referenceNumber}"))
            {
                // An empty referenceNumber ends the call with null before any filter is built or
                // the service is contacted.
                if (string.IsNullOrEmpty(referenceNumber))
                {
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, null);
                    return null;
                }

                IAktenzeichen result = null;

                try
                {
                    // false gives the bare OR group, because it is nested inside the AND template
                    // and must not carry its own FilterExpression.
                    var aclFilter = this.GetAclFilterExpression(false, userIds);
                    // The bare comparison on @ReferenceNumber; referenceNumber is XML-escaped
                    // and inserted into the value attribute.
                    var filterExpresssion = string.Format(FILTER_EXPRESSION_AKTENZEICHEN_BY_ID, SecurityElement.Escape(referenceNumber));
                    // Example: referenceNumber AZ-1 and userIds 7 give FilterExpression
                    // AND(ReferenceNumber = AZ-1, AND(OR(MultiValsAcl LIKE %(7)%, MultiValsAcl
                    // LIKE %(0)%))).
                    var filterExpresssionAcl =
                        string.Format(FILTER_EXPRESSION_AKTENZEICHEN_BY_ID_AND_ACL, filterExpresssion, aclFilter);

                    // Aktenzeichen lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_AKTENZEICHEN_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssionAcl);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Aktenzeichen != null)
                    {
                        // The first matching reference number is returned; null if the ACL hides
                        // it or it does not exist.
                        result = dms.Aktenzeichen.Cast<IAktenzeichen>().ToList().FirstOrDefault();
                    }

                    traceScope.Done();
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                }

                // Success and swallowed failure share this exit; after a failure result is still
                // null.
                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// DMS-Element Ereignis lesen
        /// </summary>
        /// <returns></returns>
        public IList<IEreignis> ReadAllOccasions()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadAllOccasions"))
            {
                // Occasion list, unfiltered, with an EmptyOccasion first.
                List<IEreignis> result = new List<IEreignis>
                {
                    new EmptyOccasion()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Ereignisse lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_EREIGNIS_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Ereignis != null)
                    {
                        // Appends every Ereignis entry of the response.
                        result.AddRange(dms.Ereignis.Cast<IEreignis>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Ereignis by lesen
        /// </summary>
        /// <returns></returns>
        public IEreignis ReadOccasion(string occasionId)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadOccasion"))
            {
                // Null unless the service returns at least one matching occasion.
                IEreignis result = null;

                try
                {
                    // occasionId is compared with @Description and inserted unchanged; a null
                    // occasionId formats as an empty value.
                    var filterExpresssion = string.Format(FILTER_EXPRESSION_EREIGNIS_BY_ID, occasionId);

                    // Liste der Ereignis lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_EREIGNIS_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Ereignis != null)
                    {
                        // Takes the first match only.
                        result = dms.Ereignis.Cast<IEreignis>().ToList().FirstOrDefault();
                    }

                    traceScope.Done();
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                }

                // Reached after success or a swallowed failure, returning null in the latter case.
                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// DMS-Element Lehrgang lesen
        /// </summary>
        /// <returns></returns>
        public IList<ILehrgang> ReadAllActiveCoursesOfLecture()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadAllActiveCoursesOfLecture"))
            {
                // Course list with an EmptyCourseOfLecture first.
                List<ILehrgang> result = new List<ILehrgang>
                {
                    new EmptyCourseOfLecture()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Lehrgaenge lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_LEHRGANG_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Lehrgang != null)
                    {
                        // Sends an empty filter and appends every Lehrgang entry of the response.
                        result.AddRange(dms.Lehrgang.Cast<ILehrgang>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Lehrgang by id lesen
        /// </summary>
        /// <returns></returns>
        public ILehrgang ReadCourseOfLecture(string courseOfLectureId)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadCourseOfLecture"))
            {
                // Null when nothing matches or a non-system failure occurs.
                ILehrgang result = null;

                try
                {
                    // Matches the course by @ID; the ID is inserted unchanged into the value
                    // attribute.
                    var filterExpresssion = string.Format(FILTER_EXPRESSION_LEHRGANG_BY_ID, courseOfLectureId);

                    // Liste der Lehrgang lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_LEHRGANG_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Lehrgang != null)
                    {
                        // First matching course, or null for an empty response.
                        result = dms.Lehrgang.Cast<ILehrgang>().ToList().FirstOrDefault();
                    }

                    traceScope.Done();
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                }

                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// DMS-Element Person lesen
        /// </summary>
        /// <returns></returns>
        public IList<IPerson> ReadAllActivePersons()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadAllActivePersons"))
            {
                // Person list, unfiltered, with an EmptyPerson first.
                List<IPerson> result = new List<IPerson>
                {
                    new EmptyPerson()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Personen lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_PERSON_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Person != null)
                    {
                        // Appends every Person entry of the response.
                        result.AddRange(dms.Person.Cast<IPerson>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Person by Id lesen
        /// </summary>
        /// <returns></returns>
        public IPerson ReadPerson(string personId)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadPerson"))
            {
                // Null unless a person with this ID is returned.
                IPerson result = null;

                try
                {
                    // Selektion über die Id
                    string filterExpresssion = string.Format(FILTER_EXPRESSION_PERSON_BY_ID, personId);

                    // Liste der Personen lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_PERSON_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Person != null)
                    {
                        // Only the first matching person is kept.
                        result = dms.Person.Cast<IPerson>().ToList().FirstOrDefault();
                    }

                    traceScope.Done();
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                }

                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// DMS-Element Priorität lesen
        /// </summary>
        /// <returns></returns>
        public IList<IPrioritaet> ReadAllPriorities()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadAllPriorities"))
            {
                // Priority list, unfiltered, with an EmptyPriority first.
                List<IPrioritaet> result = new List<IPrioritaet>
                {
                    new EmptyPriority()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Prioritäten lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_PRIORITAET_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Prioritaet != null)
                    {
                        // Appends every Prioritaet entry of the response.
                        result.AddRange(dms.Prioritaet.Cast<IPrioritaet>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Fundstelle lesen
        /// </summary>
        /// <returns></returns>
        public IList<IFundstelle> ReadAllPlacesOfFinding()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadAllPlacesOfFinding"))
            {
                // List of places of finding, unfiltered, with an EmptyPlaceOfFinding first.
                List<IFundstelle> result = new List<IFundstelle>
                {
                    new EmptyPlaceOfFinding()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Fundstellen lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_ELEMENT_FUNDSTELLE,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    if (dms.Fundstelle != null)
                    {
                        // Appends every Fundstelle entry of the response.
                        result.AddRange(dms.Fundstelle.Cast<IFundstelle>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Returns the partner query settings. Both start at 0, are stored as property rows on
        /// first use, and are then replaced by whatever parses as an integer in the property table.
        /// </summary>
        public IQueryConfiguration GetBusinessPartnersConfiguration()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "GetBusinessPartnersConfiguration"))
            {
                // These zeros are both the defaults that InitBusinessPartnersConfiguration writes
                // and the values returned when the database cannot be reached.
                IQueryConfiguration queryConfiguration = new QueryConfiguration
                {
                    ThresholdToUseOptimizedDisplay = 0,
                    TopN = 0
                };

                try
                {
                    // Must run before the read: it inserts the two property rows when they are
                    // missing, so ReadDmsEigenschaften finds them.
                    this.InitBusinessPartnersConfiguration(queryConfiguration);
                    // Replaces the local configuration with the one built from the stored values.
                    queryConfiguration = this.ReadBusinessPartnersConfiguration(queryConfiguration);

                    traceScope.Done();
                }
                catch (Exception excep)
                {
                    // Exceptions from the insert arrive here; failures inside
                    // ReadBusinessPartnersConfiguration are handled there. A swallowed failure
                    // returns the zero defaults.
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                    {
                        throw;
                    }

                    // Ausnahmebehandlung
                }

                Tracer.SetMethodReturnValue(methodTrace, queryConfiguration);
                return queryConfiguration;
            }
        }

        /// <summary>
        /// Copies the initial settings and overwrites each value that parses as an integer.
        /// Example: wert 500 for DocTray.BpCThreshold sets ThresholdToUseOptimizedDisplay to 500,
        /// while TopN keeps 0 if its row holds abc or is missing.
        /// </summary>
        private IQueryConfiguration ReadBusinessPartnersConfiguration(IQueryConfiguration initialQueryConfiguration)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, initialQueryConfiguration))
            {
                // Built from the initial configuration through the QueryConfiguration constructor,
                // so a value that fails to parse keeps what was passed in.
                IQueryConfiguration result = new QueryConfiguration(initialQueryConfiguration);

                try
                {
                    // Two separate queries, one per key; an absent row comes back as an empty
                    // string.
                    var bpCThresholdValue = this.ReadDmsEigenschaften("DocTray.BpCThreshold");
                    var bpTopNValue = this.ReadDmsEigenschaften("DocTray.BpTopN");

                    int intCThresholdValue;
                    // int.TryParse accepts surrounding whitespace and a sign, so -1 is stored
                    // as-is. An empty or non-numeric value is only logged.
                    if (!int.TryParse(bpCThresholdValue, out intCThresholdValue))
                    {
                        Tracer.Error(Namespace.TraceCategory, "Not IntValue: bpCThresholdValue:" + bpCThresholdValue);
                    }
                    else
                    {
                        // Stored threshold replaces the default.
                        result.ThresholdToUseOptimizedDisplay = intCThresholdValue;
                    }

                    int intTopNValue;
                    if (!int.TryParse(bpTopNValue, out intTopNValue))
                    {
                        Tracer.Error(Namespace.TraceCategory, "Not IntValue: bpTopNValue:" + bpTopNValue);
                    }
                    else
                    {
                        // Stored TopN replaces the default; ReadBusinessPartner treats 0 or less
                        // as no limit.
                        result.TopN = intTopNValue;
                    }
                }
                catch (Exception excep)
                {
                    // A failing query lands here. result keeps any value already set, so a failure
                    // on the second key still returns the parsed threshold.
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                    {
                        throw;
                    }

                    // Ausnahmebehandlung
                }

                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// Returns the wert column for one eigenschaft key, or an empty string when no row exists.
        /// </summary>
        private string ReadDmsEigenschaften(string key)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, key))
            {
                string result = string.Empty;

                // The key is passed as the NVarChar parameter @eigenschaft, not joined into the
                // SQL text.
                using (SqlCommand cmd = new SqlCommand(@"
                -- DECLARE @eigenschaft NVARCHAR(49);
                SELECT wert FROM [DBO].[u_dms_eigenschaften] WHERE eigenschaft = @eigenschaft;
                "))
                {
                    // Uses the manager's connection as it is; the command neither opens nor closes
                    // it.
                    cmd.Connection = this.dmsConnectionManager.DmsDbConnection.Connection;

                    cmd.Parameters.Add("@eigenschaft", SqlDbType.NVarChar).Value = key;

                    cmd.ExecuteNonQuery();

                    // ExecuteScalar returns the first column of the first row, or null when no row
                    // matches. With several rows for one key, only the first is used.
                    var executeResult = cmd.ExecuteScalar();

                    if (executeResult != null)
                    {
                        // A NULL wert comes back as DBNull, whose ToString is empty, so it behaves
                        // like a missing row when parsed.
                        result = executeResult.ToString();
                    }
                }

                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// Inserts default rows and, only when at least one was inserted, deletes the
        /// DocTray.BpThreshold property. On later calls both rows exist, nothing is inserted and
        /// the delete is skipped.
        /// </summary>
        private void InitBusinessPartnersConfiguration(IQueryConfiguration initialQueryConfiguration)
        {
            using (Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, initialQueryConfiguration))
            {
                // The batch returns the number of rows inserted: 2 on an empty table, 1 if one key
                // already existed, 0 once both exist.
                if (this.InsertBusinessPartnersConfiguration(initialQueryConfiguration) > 0)
                {
                    try
                    {
                        // A failing delete is logged and, unless it is a system exception, does
                        // not stop the settings read that follows.
                        this.DeleteDmsEigenschaften("DocTray.BpThreshold");
                    }
                    catch (Exception excep)
                    {
                        Tracer.Error(Namespace.TraceCategory, excep);
                        if (DocTrayExceptionHelper.IsSystemException(excep))
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every row for the key and returns how many were removed, 0 when none existed.
        /// </summary>
        private int DeleteDmsEigenschaften(string key)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, key))
            {
                int result;

                using (SqlCommand cmd = new SqlCommand(@"
                -- DECLARE @eigenschaft NVARCHAR(49);
                DELETE FROM [DBO].[u_dms_eigenschaften] WHERE eigenschaft = @eigenschaft;
                "))
                {
                    cmd.Connection = this.dmsConnectionManager.DmsDbConnection.Connection;

                    cmd.Parameters.Add("@eigenschaft", SqlDbType.NVarChar).Value = key;

                    // ExecuteNonQuery reports the affected row count of the DELETE.
                    result = cmd.ExecuteNonQuery();
                }

                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// Inserts DocTray.BpCThreshold and DocTray.BpTopN with the given values only where each
        /// key is missing, and returns the number of rows inserted.
        /// </summary>
        private int InsertBusinessPartnersConfiguration(IQueryConfiguration initialQueryConfiguration)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, initialQueryConfiguration))
            {
                int result;

                // Each IF NOT EXISTS guards one insert, so existing values are never overwritten.
                // The VALUES list has no column names, so the table must have exactly the
                // eigenschaft and wert columns, in that order.
                using (SqlCommand cmd = new SqlCommand(@"
                /*DECLARE @BpTopN NVARCHAR(49);
                DECLARE @BpCThreshold NVARCHAR(49);*/

                IF NOT EXISTS (SELECT eigenschaft FROM [DBO].[u_dms_eigenschaften] WHERE eigenschaft = 'DocTray.BpCThreshold')
                BEGIN
                   INSERT INTO [DBO].[u_dms_eigenschaften] VALUES ('DocTray.BpCThreshold', @BpCThreshold)
                END
                
                IF NOT EXISTS (SELECT eigenschaft FROM [DBO].[u_dms_eigenschaften] WHERE eigenschaft = 'DocTray.BpTopN')
                BEGIN
                   INSERT INTO [DBO].[u_dms_eigenschaften] VALUES ('DocTray.BpTopN', @BpTopN)
                END
                "))
                {
                    cmd.Connection = this.dmsConnectionManager.DmsDbConnection.Connection;

                    // The integers are stored as text via ToString; for the default 0, both rows
                    // get the text 0.
                    cmd.Parameters.Add("@BpCThreshold", SqlDbType.NVarChar).Value =
                        initialQueryConfiguration.ThresholdToUseOptimizedDisplay.ToString();
                    cmd.Parameters.Add("@BpTopN", SqlDbType.NVarChar).Value =
                        initialQueryConfiguration.TopN.ToString();

                    // Both guarded inserts run as one batch. Exceptions are not caught here and
                    // propagate to GetBusinessPartnersConfiguration.
                    result = cmd.ExecuteNonQuery();
                }

                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// Counts the rows in N_DEBKRED for one client number directly in SQL, without the data
        /// service. Exceptions are not caught here.
        /// </summary>
        public int GetBusinessPartnersCount(string debKredMandantNr)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, debKredMandantNr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "GetBusinessPartnersCount"))
            {
                int result;

                // The adapter runs the count query on the manager's existing connection.
                using (SqlDataAdapter sda =
                       new SqlDataAdapter(
                           string.Format(CultureInfo.InvariantCulture,
                               $"SELECT COUNT(*) from [dbo].[N_DEBKRED] WHERE DEBKRED_MANDANTNR = @DEBKRED_MANDANTNR;"),
                           this.dmsConnectionManager.DmsDbConnection.Connection))
                {
                    using (DataSet ds = new DataSet())
                    {
                        // The client number is bound as @DEBKRED_MANDANTNR, with its SQL type
                        // inferred by AddWithValue.
                        sda.SelectCommand.Parameters.AddWithValue("@DEBKRED_MANDANTNR", debKredMandantNr);
                        ds.Locale = CultureInfo.CurrentCulture;
                        // Adds one unnamed table for Fill to load the single-row, single-column
                        // result into.
                        ds.Tables.Add();
                        sda.Fill(ds.Tables[0]);

                        // COUNT(*) yields an int in SQL Server, so the unboxing cast matches. With
                        // no matching partners the row holds 0 rather than being missing.
                        result = (int)ds.Tables[0].Rows[0][0];
                    }
                }

                traceScope.Done();
                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// DMS-Element BusinessPartner lesen
        /// </summary>
        /// <param name="topN"></param>
        /// <returns></returns>
        public IList<IDmsBaseField> ReadBusinessPartner(int topN, string mandantNr, string businessPartnerType)
        {
            // Lists the partners of a client through the request handler, optionally limited to
            // one Satzart value and to topN rows. Example: topN 100, mandantNr 1 and an empty type
            // give the @MandantNr filter followed by a Top element with count 100.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, mandantNr, businessPartnerType))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBusinessPartner"))
            {
                // Placeholder first. The list is typed IDmsBaseField, so partners are cast to
                // IBusinessPartner and added through that base.
                List<IDmsBaseField> result = new List<IDmsBaseField>
                {
                    new EmptyBusinessPartner()
                };

                // Without a client number, no request is made and only the placeholder is
                // returned.
                if (string.IsNullOrEmpty(mandantNr))
                {
                    return result;
                }

                try
                {
                    string filterExpresssion;

                    // A whitespace-only type counts as no type, and the filter then compares only
                    // the client number.
                    if (string.IsNullOrWhiteSpace(businessPartnerType))
                    {
                        // A topN of 0 or less means no limit, so the Top slot gets an empty
                        // string.
                        if (topN <= 0)
                        {
                            filterExpresssion = string.Format(FILTER_EXPRESSION_BUSINESSPARTNER_BY_NUMBER,
                                mandantNr,
                                string.Empty);
                        }
                        else
                        {
                            // A positive topN puts the Top element into slot {1}, after the client
                            // comparison.
                            filterExpresssion = string.Format(FILTER_EXPRESSION_BUSINESSPARTNER_BY_NUMBER,
                                mandantNr,
                                string.Format(FILTER_EXPRESSION_TOP_COUNT, topN));
                        }
                    }
                    else
                    {
                        // With a type, the AND template is used, again with or without a Top
                        // element.
                        if (topN <= 0)
                        {
                            filterExpresssion = string.Format(FILTER_EXPRESSION_BUSINESSPARTNER_BY_NUMBER_AND_TYPE,
                                mandantNr,
                                businessPartnerType,
                                string.Empty);
                        }
                        else
                        {
                            // Type and limit together: client number, Satzart and a Top element.
                            filterExpresssion = string.Format(FILTER_EXPRESSION_BUSINESSPARTNER_BY_NUMBER_AND_TYPE,
                                mandantNr,
                                businessPartnerType,
                                string.Format(FILTER_EXPRESSION_TOP_COUNT, topN));
                        }
                    }

                    // Builds a request for the same element, contract, environment and filter that
                    // a Read call would use, and executes it through _requestHandler.
                    var request = this._requestHelper.CreateDataObjectCollectionAccessReadRequest(
                        DMS_BUSINESSPARTNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    // The response is disposed when this block ends, after DeserializeDms has read
                    // it through an XmlReader.
                    using (var response = this._requestHandler.Execute(request, true))
                    {
                        Dms dms = this.DeserializeDms(response);

                        if (dms.BusinessPartner != null)
                        {
                            // Partners are appended after the EmptyBusinessPartner.
                            result.AddRange(dms.BusinessPartner.Cast<IBusinessPartner>().ToList());
                        }
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Search variant. It needs both a client number and a type, and matches the search text as
        /// a prefix of the partner number or anywhere in the description.
        /// </summary>
        public IList<IDmsBaseField> ReadBusinessPartnerTopNBySearchString(int topN, string searchString,
            string mandantNr,
            string businessPartnerType)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, topN, mandantNr,
                       businessPartnerType))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBusinessPartnerTopNBySearchString"))
            {
                var result = new List<IDmsBaseField>
                {
                    new EmptyBusinessPartner()
                };

                // Unlike ReadBusinessPartner, an empty type also ends the call with only the
                // placeholder.
                if (string.IsNullOrEmpty(mandantNr) || string.IsNullOrEmpty(businessPartnerType))
                {
                    return result;
                }

                try
                {
                    string filterExpresssion;
                    // SecurityElement.Escape turns characters such as & and < into XML entities so
                    // the text fits in the value attribute. A null searchString stays null and
                    // formats as empty, leaving the patterns as % and %%, which match any value.
                    string escapedSearchString = SecurityElement.Escape(searchString);

                    // Without a positive topN, slot {3} is empty and every matching partner is
                    // requested.
                    if (topN <= 0)
                    {
                        filterExpresssion = string.Format(
                            FILTER_EXPRESSION_TOP_BUSINESSPARTNER_BY_NUMBER_TYPE_STRING,
                            mandantNr, businessPartnerType, escapedSearchString, string.Empty);
                    }
                    else
                    {
                        // With a positive topN, a Top element is placed after the whole condition.
                        filterExpresssion = string.Format(
                            FILTER_EXPRESSION_TOP_BUSINESSPARTNER_BY_NUMBER_TYPE_STRING,
                            mandantNr, businessPartnerType, escapedSearchString, string.Format(FILTER_EXPRESSION_TOP_COUNT,
                                topN));
                    }

                    // Liste der Geschäftspartner lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BUSINESSPARTNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.BusinessPartner != null)
                    {
                        result.AddRange(dms.BusinessPartner.Cast<IBusinessPartner>().ToList());
                    }

                    result = new List<IDmsBaseField>
                    {
                        new EmptyBusinessPartner()
                    };

                    // Executes the filter through the request helper and handler. The partners in
                    // this response are added after the placeholder.
                    var request = this._requestHelper.CreateDataObjectCollectionAccessReadRequest(
                        DMS_BUSINESSPARTNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    using (var responsePrimNavi = this._requestHandler.Execute(request, true))
                    {
                        dms = this.DeserializeDms(responsePrimNavi);

                        if (dms.BusinessPartner != null)
                        {
                            result.AddRange(dms.BusinessPartner.Cast<IBusinessPartner>().ToList());
                        }
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Datensatz des DMS-Elementes BusinessPartner lesen
        /// </summary>
        /// <param name="companyNumber"></param>
        /// <param name="businessPartnerNumber"></param>
        /// <returns></returns>
        public IBusinessPartner ReadSpecifiedBusinessPartner(string companyNumber, string businessPartnerNumber)
        {
            // Fetches one partner by client and partner number. Returns null for blank input, when
            // nothing matches, or on a swallowed failure.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, companyNumber, businessPartnerNumber))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadSingleBusinessPartner"))
            {
                IBusinessPartner result = null;

                // Whitespace-only values count as blank, and the method returns without a query.
                if (string.IsNullOrWhiteSpace(companyNumber) || string.IsNullOrWhiteSpace(businessPartnerNumber))
                {
                    return null;
                }

                try
                {
                    // Both values are inserted unchanged into the exact-match template.
                    var filterExpresssion = string.Format(
                        FILTER_EXPRESSION_BUSINESSPARTNER_BY_COMPANYNUMBER_AND_BUSINESSPARTNERNUMBER,
                        companyNumber,
                        businessPartnerNumber);

                    // Datensatz des Finanzkontos aus dem DMS holen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BUSINESSPARTNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.BusinessPartner != null && dms.BusinessPartner.Count > 0)
                    {
                        // Only the first partner of the response is taken.
                        result = dms.BusinessPartner[0];
                    }

                    // The same filter runs again through the request handler. Its first partner
                    // replaces the result when present; otherwise the partner from the Read call
                    // stays.
                    var request = this._requestHelper.CreateDataObjectCollectionAccessReadRequest(
                        DMS_BUSINESSPARTNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    using (var responsePrimNavi = this._requestHandler.Execute(request, true))
                    {
                        // The XmlReader overload of DeserializeDms reads the handler's response
                        // before it is disposed.
                        dms = this.DeserializeDms(responsePrimNavi);

                        if (dms.BusinessPartner != null && dms.BusinessPartner.Count > 0)
                        {
                            result = dms.BusinessPartner[0];
                        }
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung

                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Datensatz des DMS-Elementes BusinessPartner lesen
        /// </summary>
        /// <param name="companyNumber"></param>
        /// <param name="variantNumber"></param>
        /// <returns></returns>
        public IBusinessPartner ReadSpecifiedBusinessPartnerByAbwNr(string companyNumber, string variantNumber)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, companyNumber, variantNumber))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadSpecifiedBusinessPartnerByAbwNr"))
            {
                IBusinessPartner result = null;

                // Blank input is logged as a warning and yields null without a query.
                if (string.IsNullOrWhiteSpace(companyNumber) || string.IsNullOrWhiteSpace(variantNumber))
                {
                    Tracer.Warning(Namespace.TraceCategory, "companyNumber is null or empty || variantNumber is null or empty");
                    return null;
                }

                try
                {
                    // Exact match on client and @VariantNumber, values inserted unchanged.
                    var filterExpresssion = string.Format(
                        FILTER_EXPRESSION_BUSINESSPARTNER_BY_COMPANYNUMBER_AND_ABWBUSINESSPARTNERNUMBER,
                        companyNumber,
                        variantNumber);

                    // Datensatz des Finanzkontos aus dem DMS holen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BUSINESSPARTNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.BusinessPartner != null && dms.BusinessPartner.Count > 0)
                    {
                        // First partner from the Read call.
                        result = dms.BusinessPartner[0];
                    }

                    var request = this._requestHelper.CreateDataObjectCollectionAccessReadRequest(
                        DMS_BUSINESSPARTNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    // Second read through the request handler; a non-empty response overrides the
                    // first partner.
                    using (var responsePrimNavi = this._requestHandler.Execute(request, true))
                    {
                        dms = this.DeserializeDms(responsePrimNavi);

                        if (dms.BusinessPartner != null && dms.BusinessPartner.Count > 0)
                        {
                            result = dms.BusinessPartner[0];
                        }
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung

                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Datensatz des DMS-Elementes BusinessPartner lesen
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IBusinessPartner ReadSpecifiedBusinessPartnerById(string id)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, id))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadSpecifiedBusinessPartnerById"))
            {
                IBusinessPartner result = null;

                // A blank ID returns null without a query.
                if (string.IsNullOrWhiteSpace(id))
                {
                    return null;
                }

                try
                {
                    // No client number is part of this filter; the first partner returned is used.
                    var filterExpresssion = string.Format(FILTER_EXPRESSION_BUSINESSPARTNER_BY_ID, id);

                    // Datensatz des Finanzkontos aus dem DMS holen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BUSINESSPARTNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.BusinessPartner != null && dms.BusinessPartner.Count > 0)
                    {
                        result = dms.BusinessPartner[0];
                    }

                    var request = this._requestHelper.CreateDataObjectCollectionAccessReadRequest(
                        DMS_BUSINESSPARTNER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    // The request handler response replaces the first result when it contains a
                    // partner.
                    using (var responsePrimNavi = this._requestHandler.Execute(request, true))
                    {
                        dms = this.DeserializeDms(responsePrimNavi);

                        if (dms.BusinessPartner != null && dms.BusinessPartner.Count > 0)
                        {
                            result = dms.BusinessPartner[0];
                        }
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung

                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element BusinessPartnerType lesen.
        /// </summary>
        /// <returns></returns>
        public IList<IBusinessPartnerType> ReadBusinessPartnerTypes()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBusinessPartnerTypes"))
            {
                // Partner type list, unfiltered, with an EmptyBusinessPartnerType first.
                List<IBusinessPartnerType> result = new List<IBusinessPartnerType>
                {
                    new EmptyBusinessPartnerType()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Geschäftspartnertypen lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BUSINESSPARTNERTYPE_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.BusinessPartnerType != null)
                    {
                        // Appends every BusinessPartnerType entry of the response.
                        result.AddRange(dms.BusinessPartnerType.Cast<IBusinessPartnerType>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Sachkonto lesen
        /// </summary>
        /// <returns></returns>
        public IList<IDmsBaseField> ReadSachkonto(string mandantNr)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, mandantNr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadSachkonto"))
            {
                // Ledger account list with an EmptySachkonto first, typed as IDmsBaseField.
                List<IDmsBaseField> result = new List<IDmsBaseField>
                {
                    new EmptySachkonto()
                };

                // An empty client number returns only the placeholder, so the service is never
                // asked for the accounts of all clients.
                if (string.IsNullOrEmpty(mandantNr))
                {
                    traceScope.Done();
                    return result;
                }

                try
                {
                    string filterExpresssion = string.IsNullOrEmpty(mandantNr)
                        ? string.Empty
                        : string.Format(FILTER_EXPRESSION_SACHKONTO, mandantNr);

                    // Liste der Sachkonten lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_SACHKONTO_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.Sachkonto != null)
                    {
                        // Accounts are cast to ISachkonto and added through the IDmsBaseField
                        // list.
                        result.AddRange(dms.Sachkonto.Cast<ISachkonto>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Artikel lesen
        /// </summary>
        /// <returns></returns>
        public IList<IDmsBaseField> ReadArtikel(string mandantNr)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, mandantNr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadArtikel"))
            {
                // Article list for one client with an EmptyArtikel first.
                List<IDmsBaseField> result = new List<IDmsBaseField>
                {
                    new EmptyArtikel()
                };

                // Without a client number, only the placeholder comes back.
                if (string.IsNullOrEmpty(mandantNr))
                {
                    traceScope.Done();
                    return result;
                }

                try
                {
                    string filterExpresssion = string.IsNullOrEmpty(mandantNr)
                        ? string.Empty
                        : string.Format(FILTER_EXPRESSION_ARTIKEL, mandantNr);

                    // Liste der Artikel lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_ARTIKEL_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.Artikel != null)
                    {
                        // Articles are cast to IArtikel and appended.
                        result.AddRange(dms.Artikel.Cast<IArtikel>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Kost lesen
        /// </summary>
        /// <returns></returns>
        public IList<IDmsBaseField> ReadKost(string mandantNr, string kostIdentifier)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, mandantNr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadKost"))
            {
                string kost;
                // Maps kostIdentifier to an element name. Only Kost1 and Kost2 are accepted, and
                // anything else, including null, returns null instead of a list.
                switch (kostIdentifier)
                {
                    case DMS_KOST1_ELEMENT:
                        kost = DMS_KOST1_ELEMENT;
                        break;
                    case DMS_KOST2_ELEMENT:
                        kost = DMS_KOST2_ELEMENT;
                        break;
                    default:
                        return null;
                }

                // Cost list with an EmptyKost first, created only after the identifier was
                // accepted.
                List<IDmsBaseField> result = new List<IDmsBaseField>
                {
                    new EmptyKost()
                };

                // An empty client number returns only the EmptyKost without a query.
                if (string.IsNullOrEmpty(mandantNr))
                {
                    traceScope.Done();
                    return result;
                }

                try
                {
                    string filterExpresssion = string.IsNullOrEmpty(mandantNr)
                        ? string.Empty
                        : string.Format(FILTER_EXPRESSION_KOST, mandantNr);

                    // Liste der Kostenstellen lesen
                    string response = this.dataObjectCollectionAccess.Read(kost,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    // The same identifier picks the Dms property: Kost1 entries for Kost1 and
                    // Kost2 entries for Kost2, each cast to IKost.
                    switch (kost)
                    {
                        case DMS_KOST1_ELEMENT:
                            if (dms.Kost1 != null)
                            {
                                result.AddRange(dms.Kost1.Cast<IKost>().ToList());
                            }

                            break;
                        case DMS_KOST2_ELEMENT:
                            if (dms.Kost2 != null)
                            {
                                result.AddRange(dms.Kost2.Cast<IKost>().ToList());
                            }

                            break;
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Vorgang lesen
        /// </summary>
        /// <returns></returns>
        public IList<IDmsBaseField> ReadVorgang(string mandantNr)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, mandantNr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadVorgang"))
            {
                // Process list for one client with an EmptyVorgang first.
                List<IDmsBaseField> result = new List<IDmsBaseField>
                {
                    new EmptyVorgang()
                };

                // Empty client number: placeholder only, no service call.
                if (string.IsNullOrEmpty(mandantNr))
                {
                    traceScope.Done();
                    return result;
                }

                try
                {
                    string filterExpresssion = string.Format(FILTER_EXPRESSION_VORGANG, mandantNr);

                    // Liste der Vorgänge lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_VORGANG_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.Vorgang != null)
                    {
                        // Entries are cast to IVorgang and appended.
                        result.AddRange(dms.Vorgang.Cast<IVorgang>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Projekt lesen
        /// </summary>
        /// <returns></returns>
        public IList<IDmsBaseField> ReadProjekt(string mandantNr)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, mandantNr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadProjekt"))
            {
                // Project list for one client with an EmptyProjekt first.
                List<IDmsBaseField> result = new List<IDmsBaseField>
                {
                    new EmptyProjekt()
                };

                // Empty client number: placeholder only.
                if (string.IsNullOrEmpty(mandantNr))
                {
                    traceScope.Done();
                    return result;
                }

                try
                {
                    string filterExpresssion = string.Format(FILTER_EXPRESSION_PROJEKT, mandantNr);

                    // Liste der Projekte lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_PROJEKT_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.Projekt != null)
                    {
                        // Entries are cast to IProjekt and appended.
                        result.AddRange(dms.Projekt.Cast<IProjekt>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element Auftragsakte lesen
        /// </summary>
        /// <returns></returns>
        public IList<IDmsBaseField> ReadAuftragsakte(string mandantNr)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, mandantNr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadAuftragsakte"))
            {
                // Order file list for one client with an EmptyAuftragsakte first.
                List<IDmsBaseField> result = new List<IDmsBaseField>
                {
                    new EmptyAuftragsakte()
                };

                // Empty client number: placeholder only.
                if (string.IsNullOrEmpty(mandantNr))
                {
                    traceScope.Done();
                    return result;
                }

                try
                {
                    string filterExpresssion = string.Format(FILTER_EXPRESSION_AUFTRAGSAKTE, mandantNr);

                    // Liste der Auftragsakten lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_AUFTRAGSAKTE_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.Auftragsakte != null)
                    {
                        // Entries are cast to IAuftragsakte and appended.
                        result.AddRange(dms.Auftragsakte.Cast<IAuftragsakte>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element BetreffKnigge lesen
        /// </summary>
        /// <returns></returns>
        public IList<IBetreffKnigge> ReadBetreffKnigge()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBetreffKnigge"))
            {
                // Subject etiquette list, unfiltered, with an EmptyBetreffKnigge first.
                List<IBetreffKnigge> result = new List<IBetreffKnigge>
                {
                    new EmptyBetreffKnigge()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Betreff-Knigge-Einträge lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BETREFFKNIGGE_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = this.DeserializeDms(response);

                    if (dms.BetreffKnigge != null)
                    {
                        // Appends every BetreffKnigge entry of the response.
                        result.AddRange(dms.BetreffKnigge.Cast<IBetreffKnigge>().ToList());
                    }
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                }

                // The return sits after the try/catch, so success and a swallowed failure share
                // one exit that marks the scope done and returns the list.
                traceScope.Done();
                Tracer.SetMethodReturnValue(methodTrace, result);
                return result;
            }
        }

        /// <summary>
        /// Looks up a user by pnr in XSUSR_Schema through a typed table adapter. errorCode receives
        /// the number of matching rows, and userName gets the LANGNAME only when exactly one row
        /// matched.
        /// </summary>
        public void CheckUserId(string pnr, out int errorCode, out string userName)
        {
            using (Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, pnr))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "CheckUserId"))
            {
                // A fresh typed DataSet per call holds the adapter's rows; it is disposed together
                // with the adapter.
                using (DmsDb ds = new DmsDb())
                {
                    using (XSUSR_SchemaTableAdapter daUser = new XSUSR_SchemaTableAdapter())
                    {
                        // The adapter uses the manager's connection instead of its own.
                        daUser.Connection = this.dmsConnectionManager.DmsDbConnection.Connection;
                        // Queries only on an already open connection. A connection in any other
                        // state gives errorCode 0 and an empty name, the same as no match.
                        if (daUser.Connection.State == ConnectionState.Open)
                        {
                            // FillBy returns how many rows it loaded for pnr.
                            int cBenutzer = daUser.FillBy(ds.XSUSR_Schema, pnr);
                            // Example: one match gives errorCode 1 and the name from row 0; two
                            // matches give errorCode 2 and an empty name.
                            if (cBenutzer == 1)
                            {
                                errorCode = cBenutzer;
                                // Convert.ToString turns a DBNull LANGNAME into an empty string.
                                userName = Convert.ToString(ds.XSUSR_Schema.Rows[cBenutzer - 1]["LANGNAME"]);
                            }
                            else
                            {
                                errorCode = cBenutzer;
                                userName = string.Empty;
                            }
                        }
                        else
                        {
                            errorCode = 0;
                            userName = string.Empty;
                        }
                    }
                }

                traceScope.Done();
            }
        }

        /// <summary>
        /// DMS-Element Benutzer lsen
        /// </summary>
        /// <returns></returns>
        public IList<IBenutzer> ReadBenutzer()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBenutzer"))
            {
                // User list with an EmptyBenutzer first; the user dialog builds its rows from this
                // list.
                List<IBenutzer> result = new List<IBenutzer>
                {
                    new EmptyBenutzer()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Benutzer lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BENUTZER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die Zurückgegebene Liste leer?
                    if (dms.Benutzer != null)
                    {
                        // Users with a blank Longname or blank Number are dropped, so every
                        // remaining entry can be shown and matched by name in the user dialog. The
                        // placeholder stays at index 0.
                        result.AddRange(
                            dms.Benutzer.Where(user =>
                                !string.IsNullOrWhiteSpace(user.Longname) && !string.IsNullOrWhiteSpace(user.Number)));
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// DMS-Element BoBenutzer lsen
        /// </summary>
        /// <returns></returns>
        public IList<IBenutzer> ReadBoBenutzer()
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadBoBenutzer"))
            {
                // Same as ReadBenutzer but for the BoBenutzer element.
                List<IBenutzer> result = new List<IBenutzer>
                {
                    new EmptyBenutzer()
                };

                try
                {
                    // leere Selektion
                    string filterExpresssion = string.Empty;

                    // Liste der Bo-Benutzer lesen
                    string response = this.dataObjectCollectionAccess.Read(DMS_BO_BENUTZER_ELEMENT,
                        DATA_CONTRACT_DMS,
                        DATA_ENVIRONMENT_DEFAULT,
                        filterExpresssion);

                    response = @"<?xml version=""1.0"" encoding=""utf-8""?>" + response;
                    Dms dms = DeserializeDms(response);

                    // Ist die Zurückgegebene Liste leer?
                    if (dms.BoBenutzer != null)
                    {
                        // Applies the same Longname and Number filter to the BoBenutzer entries.
                        result.AddRange(
                            dms.BoBenutzer.Where(user =>
                                !string.IsNullOrWhiteSpace(user.Longname) && !string.IsNullOrWhiteSpace(user.Number)));
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Userbrowsing
        /// </summary>
        /// <returns></returns>
        public IList<string> BrowseMultipleUsers(UIWorkItem uiWorkItem, IList<string> currentSelection)
        {
            // Shows a dialog for picking several users and returns their long names. Cancelling
            // returns currentSelection; if the dialog cannot be built, an empty list comes back.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, uiWorkItem, currentSelection))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "BrowseMultipleUsers"))
            {
                // Result list; it stays empty when the dialog cannot be created.
                IList<string> userRedutionList = new List<string>();

                // Services come from the caller's work item; only the item selector later uses the
                // class's own workItem.
                var outerWorkItemManager = uiWorkItem.Services.Get<IWorkItemManager>();
                var outerWorkspaceManager = uiWorkItem.Services.Get<IWorkspaceManager>();
                var outerSmartPartFactory = uiWorkItem.Services.Get<ISmartPartManager>();
                var outerResourceDataManager = uiWorkItem.Services.Get<IResourceDataManager>();

                // Child work item created under the caller's work item to own the dialog's
                // workspace and smart part.
                UIWorkItem tempUIWorkItem = uiWorkItem.WorkItems.AddNew<UIWorkItem>();

                // Asks the work item manager for an ItemExplorer work item in the temporary work
                // item. When none is obtained, the method returns the empty list without showing a
                // dialog.
                if (!(outerWorkItemManager.GetWorkItem(tempUIWorkItem, typeof(Torderel.Framework.MicroParts.ItemExplorer.IItemExplorerWorkItem)) is Torderel.Framework.MicroParts.ItemExplorer.IItemExplorerWorkItem))
                {
                    tempUIWorkItem.Terminate();
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, userRedutionList);
                    return userRedutionList;
                }

                // Type catalog used to resolve the smart part type registered for the dialog
                // interface.
                var typeCatalog = uiWorkItem.Services.Get<ITypeCatalog>();

                // Adds an SDI workspace with a new GUID name to the temporary work item. The as
                // cast yields null if it is not an IShellWorkspace, and the dialog is then
                // skipped.
                var workspace = outerWorkspaceManager.AddNewWorkspace(
                    Guid.NewGuid().ToString(),
                    typeof(ISdiWorkspace).ToString(),
                    tempUIWorkItem) as IShellWorkspace;

                // Resolves the concrete type registered for IDmsBrowsingItemSelectorSmartPart.
                Type type = typeCatalog.GetRegisteredType(typeof(IDmsBrowsingItemSelectorSmartPart));

                // Creates that smart part in the temporary work item under a fresh GUID name; null
                // if it does not implement the interface.
                var provider = outerSmartPartFactory.AddNewSmartPart(Guid.NewGuid().ToString(), type,
                    tempUIWorkItem) as IDmsBrowsingItemSelectorSmartPart;

                // Looks up the workspace named deckWorkspaceItemSelector in the temporary work
                // item; the item selector created next runs inside it.
                var itemSelectorWorkspace = tempUIWorkItem.Workspaces.Get("deckWorkspaceItemSelector");

                // Builds the selector on the class's own work item, with headers and a Longname
                // column.
                var itemSelectorWorkItem = this.CreateItemSelectorWorkItem(itemSelectorWorkspace);

                // Loads all users into the selector and moves those named in currentSelection to
                // the selected side.
                this.FillItemSelector(itemSelectorWorkItem, currentSelection);

                // Without a workspace or a smart part, nothing is shown and the empty list is
                // returned.
                if (workspace != null && provider != null)
                {
                    // Asks the provider for its window info so the dialog title can be set; if the
                    // provider supplies none, the title is left unset.
                    var windowSmartPartInfo =
                        ((ISmartPartInfoProvider)provider).GetSmartPartInfo(typeof(Torderel.Framework.Windows.Forms.WindowSmartPartInfo)) as
                        Torderel.Framework.Windows.Forms.WindowSmartPartInfo;
                    if (windowSmartPartInfo != null)
                    {
                        // Title text taken from the resource key IndexMask.UserBrowsing.Title_Text
                        // in the default resource set.
                        windowSmartPartInfo.Title = outerResourceDataManager.Get<string>(
                            "IndexMask.UserBrowsing.Title_Text",
                            "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
                    }

                    // Shows the smart part in the temporary workspace. The outcome is read from
                    // provider and the item selector right after Show returns.
                    workspace.Show(provider);

                    // Stops the item selector's timer before its target items are read.
                    itemSelectorWorkItem.Timer.Stop();

                    // IsCanceled separates confirming the dialog from dismissing it.
                    if (!provider.IsCanceled)
                    {
                        // Takes the Data of each target row, keeps IBenutzer entries whose Number
                        // is not null, and returns their Longname values. FillItemSelector also
                        // matches selections by Longname, so the result can be passed back as
                        // currentSelection next time.
                        foreach (var business in itemSelectorWorkItem.DataItem.DataProvider.TargetItems
                                     .Select(hierarchicalCollectionItem => hierarchicalCollectionItem.Data).OfType<IBenutzer>()
                                     .Where(e => e.Number != null))
                        {
                            userRedutionList.Add(business.Longname);
                        }
                    }
                    else
                    {
                        // On cancel, the incoming selection is copied unchanged into the new list,
                        // so the caller gets back what it passed in.
                        foreach (var selectedUser in currentSelection)
                        {
                            userRedutionList.Add(selectedUser);
                        }
                    }

                }

                // Ends the temporary work item that owns the workspace and smart part, after
                // the selection has been collected.
                tempUIWorkItem.Terminate();

                traceScope.Done();
                Tracer.SetMethodReturnValue(methodTrace, userRedutionList);
                return userRedutionList;
            }
        }

        /// <summary>
        /// ItemSelectorWorkItem erzeugen
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        private IItemSelectorWorkItem CreateItemSelectorWorkItem(IWorkspace workspace)
        {
            // Creates an item selector work item under the class's workItem, sets its headers and
            // a Longname column for IBenutzer entries, and starts it in the given workspace.
            // Returns null when the type is not registered or cannot be created.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, this.workItem, workspace))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "CreateItemSelectorWorkItem"))
            {
                // Resource manager of the class's work item, used for the two list headers.
                var resourceDataManager = this.workItem.Services.Get<IResourceDataManager>();

                // Resolves the concrete type registered for IItemSelectorWorkItem through the type
                // catalog.
                var type = this.workItem.Services.Get<ITypeCatalog>()
                    .GetRegisteredType(typeof(Torderel.Framework.MicroParts.ItemSelector.IItemSelectorWorkItem));
                // No registered type means no selector; FillItemSelector then does nothing.
                if (type == null)
                {
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, null);
                    return null;
                }

                // Creates the instance through workItem.Items; the as cast turns an object of
                // another type into null.
                var itemSelectorWorkItem = this.workItem.Items.AddNew(type) as Torderel.Framework.MicroParts.ItemSelector.IItemSelectorWorkItem;
                if (itemSelectorWorkItem == null)
                {
                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, null);
                    return null;
                }

                // Enables add, add-all, remove and remove-all, shows their buttons and allows
                // multi-selection, so users can move several entries in either direction at once.
                var itemSelectorOptions =
                    ItemSelectorOptions.CanAddAll |
                    ItemSelectorOptions.AddAllVisible | ItemSelectorOptions.CanAddItem |
                    ItemSelectorOptions.AddButtonVisible | ItemSelectorOptions.CanRemoveAll |
                    ItemSelectorOptions.RemoveAllVisible | ItemSelectorOptions.CanRemoveItem |
                    ItemSelectorOptions.RemoveButtonVisible | ItemSelectorOptions.MultiSelect;

                var itemSelectorData = itemSelectorWorkItem.DataItem;
                // Fixed settings key passed to the selector on every call.
                itemSelectorWorkItem.SettingsKey = "PeldeRel.Settings.FilterFieldItemSelector";
                // Header over the available users, from the resource key
                // IndexMask.UserBrowsing.AvailableUsers_Text.
                itemSelectorData.SourceHeader = resourceDataManager.Get<string>(
                    "IndexMask.UserBrowsing.AvailableUsers_Text",
                    "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
                // Header over the selected users, from IndexMask.UserBrowsing.SelectedUsers_Text.
                itemSelectorData.TargetHeader = resourceDataManager.Get<string>(
                    "IndexMask.UserBrowsing.SelectedUsers_Text",
                    "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default");
                // Both status texts start empty.
                itemSelectorData.SourceStatus = string.Empty;
                itemSelectorData.TargetStatus = string.Empty;

                var itemSelectorDataProvider = itemSelectorData.DataProvider;

                var entityType = typeof(IBenutzer);

                // GetProperties on the interface type lists the properties IBenutzer itself
                // declares.
                foreach (var property in typeof(IBenutzer).GetProperties())
                {
                    // Only Longname becomes a column; every other property is skipped, so the
                    // dialog lists users by long name alone.
                    if (property.Name != "Longname")
                    {
                        continue;
                    }

                    // Only Longname reaches this point, so the column gets the header text
                    // Benutzer from DMS_BENUTZER_ELEMENT.
                    string headerText = property.Name == "Number" ?
                        "Nummer"
                        : DMS_BENUTZER_ELEMENT;

                    // The same Data.Longname column is added to the source, search and target
                    // lists, so all three show the user's long name under one header.
                    itemSelectorDataProvider.SourceItems.AddColumn(entityType, $"Data.{property.Name}",
                        headerText, false);
                    itemSelectorDataProvider.SearchItems.AddColumn(entityType, string.Format("Data.{0}", property.Name),
                        headerText, false);
                    itemSelectorDataProvider.TargetItems.AddColumn(entityType, string.Format("Data.{0}", property.Name),
                        headerText, false);
                }

                // Runs the selector in the workspace with the horizontal grid smart part, named by
                // its full type name.
                itemSelectorWorkItem.Run(workspace, itemSelectorOptions,
                    "Torderel.Framework.MicroParts.ItemSelector.ItemSelectorHorizontalGridSmartPart");
                traceScope.Done();
                Tracer.SetMethodReturnValue(methodTrace, itemSelectorWorkItem);
                return itemSelectorWorkItem;
            }
        }

        private void FillItemSelector(Torderel.Framework.MicroParts.ItemSelector.IItemSelectorWorkItem itemSelectorWorkItem,
            IList<string> currentSelection)
        {
            using (Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, this.workItem, itemSelectorWorkItem,
                       currentSelection))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "FillItemSelector"))
            {
                // Null comes from CreateItemSelectorWorkItem when the selector type is missing;
                // nothing is filled then.
                if (itemSelectorWorkItem == null)
                {
                    traceScope.Done();
                    return;
                }

                var dataItem = itemSelectorWorkItem.DataItem;
                // Both lists are cleared first, so a repeated fill does not duplicate users.
                dataItem.DataProvider.TargetItems.Clear();
                dataItem.DataProvider.SourceItems.Clear();
                // Updates and change events are suspended while the items are collected. Each list
                // is then filled with one AddItemRange before events are switched back on and the
                // update ends.
                dataItem.DataProvider.SourceItems.BeginUpdate();
                dataItem.DataProvider.SourceItems.RaiseListChangedEvents = false;
                dataItem.DataProvider.TargetItems.BeginUpdate();
                dataItem.DataProvider.TargetItems.RaiseListChangedEvents = false;
                // Items are collected here first and handed to the lists in one range each.
                var sourceCollection = new Collection<Torderel.Framework.Collections.HierarchicalCollectionItem>();
                var targetCollection = new Collection<Torderel.Framework.Collections.HierarchicalCollectionItem>();
                // Reads the user list again on every fill and sorts it by Longname. The list
                // includes whatever entries ReadBenutzer returns, the placeholder among them.
                foreach (var employee in this.ReadBenutzer().OrderBy(i => i.Longname))
                {
                    // Each user is wrapped with a null parent, the user object as Data, and a
                    // presentation whose text is the long name.
                    var hierarchicalCollectionItem = new HierarchicalCollectionItem(null)
                    {
                        Data = employee,
                        Presentation = (Torderel.Framework.PresentationModel.IPresentation)new Employee.GenericPresentation
                        {
                            Text = employee.Longname
                        }
                    };
                    sourceCollection.Add(hierarchicalCollectionItem);
                    // A user counts as selected when it has a non-blank ID and its Longname is in
                    // currentSelection. Matching is exact and case-sensitive.
                    if (!string.IsNullOrWhiteSpace(employee.ID) && currentSelection.Contains(employee.Longname))
                    {
                        // The target side gets a clone, while the source item stays in the list
                        // but is hidden, so the same user is not offered twice.
                        targetCollection.Add(hierarchicalCollectionItem.Clone() as HierarchicalCollectionItem);
                        hierarchicalCollectionItem.Presentation.Visible = false;
                    }
                }

                // Source items go in first, then events and the update are restored for the source
                // list.
                dataItem.DataProvider.SourceItems.AddItemRange(sourceCollection);
                dataItem.DataProvider.SourceItems.RaiseListChangedEvents = true;
                dataItem.DataProvider.SourceItems.EndUpdate();
                // The preselected clones are added to the target list the same way.
                dataItem.DataProvider.TargetItems.AddItemRange(targetCollection);
                dataItem.DataProvider.TargetItems.RaiseListChangedEvents = true;
                dataItem.DataProvider.TargetItems.EndUpdate();
                traceScope.Done();
            }
        }


        /// <summary>
        /// Turns response text into a Dms object. Text of length zero yields a new Dms without
        /// deserializing, and callers' null checks then see no entries.
        /// </summary>
        private Dms DeserializeDms(string data)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, data))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.DeserializeDms, "DeserializeDms"))
            {
                Dms dms;

                // Only the private ReadWorker can pass an empty string; every other caller
                // prefixes the XML declaration first.
                if (data.Length == 0)
                {
                    dms = new Dms();
                }
                else
                {
                    // Reads through a StringReader, so the text is parsed as the string it already
                    // is, whatever encoding the prefixed declaration names.
                    using (TextReader textReader = new StringReader(data))
                    {
                        dms = (Dms)this.dmsSerializer.Deserialize(textReader);
                    }
                }

                traceScope.Done();
                Tracer.SetMethodReturnValue(methodTrace, dms);
                return dms;
            }
        }

        /// <summary>
        /// Used for responses from _requestHandler.Execute. The reader created here is disposed
        /// here, while the caller disposes the response itself.
        /// </summary>
        private Dms DeserializeDms(Torderel.Sdd.Data.ClientInterfaces.Response response)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this, response))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.DeserializeDms, "DeserializeDms"))
            {
                Dms dms;

                // A response without data yields an empty Dms instead of a parse of nothing.
                if (!response.HasData)
                {
                    dms = new Dms();
                }
                else
                {
                    // The response supplies its own XmlReader, so no declaration is prefixed on
                    // this path.
                    using (XmlReader xmlReader = response.CreateReader())
                    {
                        dms = (Dms)this.dmsSerializer.Deserialize(xmlReader);
                    }
                }

                traceScope.Done();
                Tracer.SetMethodReturnValue(methodTrace, dms);
                return dms;
            }
        }

        private IList<IWorker> ReadWorker(string mandant, string filterExpression)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this))
            using (TraceScope traceScope = new TraceScope(CommonComponent.DataModule.ReadDms, "ReadWorker"))
            {
                // Staff list with an EmptyWorker first.
                List<IWorker> result = new List<IWorker>
                {
                    new EmptyWorker()
                };

                try
                {
                    // filterExpress receives the response text. It stays empty when mandant is
                    // empty, and DeserializeDms then returns an empty Dms without the service
                    // being called.
                    string filterExpress = string.Empty;

                    // Only a non-empty mandant triggers the Read call.
                    if (!string.IsNullOrEmpty(mandant))
                    {
                        // Expression über gewähltem Mandanten holen
                        var filterExpresssion = string.Format(filterExpression, mandant);

                        // Liste der Personals lesen
                        filterExpress =
                            this.dataObjectCollectionAccess.Read(DMS_WORKER_ELEMENT,
                                DATA_CONTRACT_DMS,
                                DATA_ENVIRONMENT_DEFAULT,
                                filterExpresssion);

                        // The declaration is prefixed only to a real response, so the empty case
                        // above still reaches DeserializeDms as an empty string.
                        filterExpress = @"<?xml version=""1.0"" encoding=""utf-8""?>" + filterExpress;
                    }

                    // Deserializes either the prefixed response or the empty string.
                    Dms dms = this.DeserializeDms(filterExpress);
                    // Ist die zurückgegebene Liste leer?
                    if (dms.Personal != null)
                    {
                        // Staff entries from dms.Personal are cast to IWorker and appended.
                        result.AddRange(dms.Personal.Cast<IWorker>().ToList());
                    }

                    traceScope.Done();
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
                catch (Exception excep)
                {
                    traceScope.Error(excep);
                    Tracer.Error(Namespace.TraceCategory, excep);
                    if (DocTrayExceptionHelper.IsSystemException(excep))
                        throw;
                    // Ausnahmebehandlung
                    // alle uncritical excpetions werden vorerst in einem leeren Liste 
                    Tracer.SetMethodReturnValue(methodTrace, result);
                    return result;
                }
            }
        }

        #region Helper

        /// <summary>
        /// ermittelt AclFilterExpression über die UserIds
        /// </summary>
        /// <returns></returns>
        private string GetAclFilterExpression(bool includeFilterExpression, string userIds)
        {
            // Builds an OR group with one LIKE comparison on @MultiValsAcl per user ID, always
            // including ID 0. includeFilterExpression chooses between a complete FilterExpression
            // and a bare BooleanExpression for nesting.
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Function, Namespace.TraceCategory, this,
                       includeFilterExpression, userIds))
            {
                // Null or empty userIds becomes the text 0 followed by a comma. That splits into 0
                // and an empty token, the empty one is skipped below, and one comparison for (0)
                // remains.
                if (string.IsNullOrEmpty(userIds))
                {
                    userIds = "0,";
                }

                // Splits on commas without trimming, so in 4, 9 the second token is a space
                // followed by 9 and is searched with that space.
                var tokenList = userIds.Split(',').ToList();
                StringBuilder tokenBuilder = new StringBuilder();

                // 0 is added when absent, so the filter always admits entries whose ACL contains
                // (0). With userIds 4,9 the tokens become 4, 9 and 0.
                if (!tokenList.Contains("0"))
                {
                    tokenList.Add("0");
                }

                // Duplicated IDs produce duplicated comparisons, which the OR makes harmless.
                foreach (var token in tokenList)
                {
                    // Empty tokens, such as the one after a trailing comma in 4,9, are dropped.
                    if (string.IsNullOrEmpty(token))
                    {
                        continue;
                    }

                    // Each token becomes the LIKE pattern %(token)%, so 4 matches (4) anywhere in
                    // the field but not (14), because the parentheses bound the ID.
                    string tokenFilter = $@"<ComparisonExpression operator= ""LIKE"">
                      <LeftOperand>
                          <Field name=""@MultiValsAcl""/>
                      </LeftOperand>
                      <RightOperand>
                          <Literal type=""String"" value=""%({token})%""/>
                      </RightOperand>
                     </ComparisonExpression>";

                    // Comparisons are simply concatenated; the OR expression that encloses them
                    // joins them.
                    tokenBuilder.Append(tokenFilter);
                }

                // With true, the group is wrapped in FilterExpression for direct use by the ACL
                // list reads. With false, ReadReferenceNumberByIdAcl gets the bare group to nest.
                // The StringBuilder is formatted through its ToString.
                string resultFilterExression = string.Format(includeFilterExpression
                    ? @"<FilterExpression>
                        <BooleanExpression operator=""OR"">
                         {0}
                        </BooleanExpression>
                     </FilterExpression>"
                    : @"<BooleanExpression operator=""OR"">
                         {0}
                      </BooleanExpression>", tokenBuilder);

                Tracer.SetMethodReturnValue(methodTrace, resultFilterExression);
                return resultFilterExression;
            }
        }
        #endregion       
    }
}
