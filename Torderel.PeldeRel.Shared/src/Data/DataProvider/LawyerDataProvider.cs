/*
 * Reads clerks (Benutzer) and units (Referat) from master data, and case files, by filling XML
 * filter templates and sending them as collection read requests. Clerk and unit reads each walk
 * one response with an XmlReader, map known child elements onto result objects and return a
 * complete list, or an empty one when the request is cancelled. Case-file reads go through
 * CaseFilePackageReader built from the work item: single lookups and guid batches read only its
 * first package, while the paged methods hand an undisposed reader to the caller. Each public
 * method opens its own record scope and logs errors. It then wraps unexpected exceptions in
 * DmsDataProviderException, except ones it already wrapped and ones DmsExceptionHelper treats as
 * system exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    ///   Class LawyerDataProvider.
    ///   Implements the <see cref = "ILawyerDataProvider" />
    /// </summary>
    /// <seealso cref = "ILawyerDataProvider" />
    [Service(typeof (ILawyerDataProvider))]
    public sealed class LawyerDataProvider : SddDataProviderBase, ILawyerDataProvider
    {
        #region constants

        #region ContractIdentifier

        // these Constant Values should be taken from the Schema files in the data contract project 
        // due to RTDS limitation in 1.0 mistype values (more then 1) have been taken (CaseFiles and MasterData)
        // SyncDatabase
        private const string ContractIdentifierName = "Torderel.Phantasy.Contract.Extern.1.0";
        /// <summary>
        /// Contract passed with every Benutzer and Referat read built in GetClerks and GetUnits;
        /// the case-file reads in this class go through CaseFilePackageReader instead and do not
        /// name it.
        /// </summary>
        private const string ContractIdentifierMasterDataName = "Torderel.Anwalt.Kanzleidaten.Contract.1.0";
        #endregion


        /// <summary>
        ///   Constant for maximum count of caseFileGuids in a request that are added to the filter clause.
        /// </summary>
        private const int MaxCaseFileGuidCount = 2000;

        /// <summary>
        ///   Filter to get caseFiles having a list of guids. Must still be filled with the guid values.
        /// </summary>
        private const string FilterInCaseFileDms =
            @"<InExpression>
                  <Value>
                    <Field name=""AkteID""/>
                  </Value>
                  <In>
                    {0}
                  </In>
            </InExpression>";

        /// <summary>
        /// filter for in guid. must still be filled
        /// </summary>
        private const string FilterInGuid = @"<Literal type=""Guid"" value=""{0}""/>";

        /// <summary>
        /// filter for special caseFile
        /// </summary>
        public const string FilterForCaseFileGuid =
            @"<ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                            <Field name=""AkteID""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""Guid"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>";

        /// <summary>
        /// Equality filter on RegisterNr as a String literal;
        /// GetCaseFileFilterSpecificCaseFileByRegisterNr fills {0} with the HTML-encoded register
        /// number, which lands inside the double-quoted value attribute.
        /// </summary>
        public const string FilterForCaseFileRegisterNr =
            @"<ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                            <Field name=""RegisterNr""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>";


        /// <summary>
        /// only caseFiles with otherCriteria AblageNr leer or Reaktiviert
        /// </summary>
        public const string FilterCaseFileActiveOrReaktiviert = @"
                    <BooleanExpression operator=""AND"">
                        <BooleanExpression operator=""OR"">
                                    <UnaryComparisonExpression operator=""IS NULL"">
                                        <Operand>
                                            <Field name=""AblageNr""/>
                                        </Operand>
                                    </UnaryComparisonExpression>
                                    <ComparisonExpression operator=""Equals"">
                                        <LeftOperand>
                                            <Field name=""AblageNr""/>
                                        </LeftOperand>
                                        <RightOperand>
                                            <Literal type=""String"" value=""""/>
                                        </RightOperand>
                                   </ComparisonExpression>
                                    <ComparisonExpression operator=""Equals"">
                                        <LeftOperand>
                                            <Field name=""Reaktiviert""/>
                                        </LeftOperand>
                                        <RightOperand>
                                            <Literal type=""String"" value=""1""/>
                                        </RightOperand>
                                   </ComparisonExpression>
                            </BooleanExpression>     
                    </BooleanExpression>
                ";

        /// <summary>
        /// only caseFile where last Update is greater then lastsynctime
        /// </summary>
        public const string CaseFileFilterLastUpdate = @"
                <BooleanExpression operator=""AND"">                    
                    <ComparisonExpression operator=""Greater"">
                        <LeftOperand>
                          <Field name=""LastUpdate""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""DateTime"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>
                </BooleanExpression>";

        #endregion

        #region fields

        /// <summary>
        /// Unit identifier
        /// </summary>
        private const string ElementNameUnit = "Referat";

        /// <summary>
        /// Filter with no condition and only a column list, so the read returns every Referat row;
        /// the three columns listed are exactly the ones GetUnits maps onto a unit.
        /// </summary>
        private const string FilterAllUnitExpression = @"
            <FilterExpression>  
              <ShowColumns list=""Nr,Bezeichnung,Referat_GUID"" /> 
            </FilterExpression>";

        /// <summary>
        /// Referat lookup by Referat_GUID for GetUnitByGuid, which fills {0} with the guid in its
        /// default hyphenated form. The ShowColumns list matches FilterAllUnitExpression so
        /// GetUnits parses both results the same way.
        /// </summary>
        private const string FilterForUnitByGuidExpression = @"
            <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                            <Field name=""Referat_GUID""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""Guid"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>
              <ShowColumns list=""Nr,Bezeichnung,Referat_GUID"" /> 
            </FilterExpression>";

        /// <summary>
        /// Referat lookup by Nr, compared as a String literal even though GetUnitByNumber supplies
        /// an int; with the invariant culture the number 42 becomes value="42", without group
        /// separators.
        /// </summary>
        private const string FilterForUnitByNumberExpression = @"
            <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                            <Field name=""Nr""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>
              <ShowColumns list=""Nr,Bezeichnung,Referat_GUID"" /> 
            </FilterExpression>";

        /// <summary>
        /// Clerk identifier
        /// </summary>
        private const string ElementNameClerk = "Benutzer";
        /// <summary>
        /// Unfiltered Benutzer read limited to the four columns GetClerks maps: ID to Guid,
        /// SachbearbNr to Number, and Vorname and Nachname to the formatted name.
        /// </summary>
        private const string FilterAllClerkExpression = @"
            <FilterExpression>  
              <ShowColumns list=""ID,SachbearbNr,Nachname,Vorname"" /> 
            </FilterExpression>";

        /// <summary>
        /// Benutzer lookup on the ID field with a Guid literal; only GetClerkByGuid fills it, and
        /// only with a non-empty guid, because Guid.Empty returns null before any request.
        /// </summary>
        private const string FilterForClerkGuidExpression =
            @"
            <FilterExpression>  
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                            <Field name=""ID""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""Guid"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>
              <ShowColumns list=""ID,SachbearbNr,Nachname,Vorname"" /> 
            </FilterExpression>";
        #endregion

        #region constructor

        /// <summary>
        /// The work item goes to the base class and is read back as this.WorkItem for every
        /// CaseFilePackageReader this provider creates.
        /// </summary>
        public LawyerDataProvider([ServiceDependency]
                                  WorkItem workItem)
            : base(workItem)
        {
        }

        #endregion

        #region SddDataProviderBase implementation

        /// <summary>
        ///   Gets the contract identifier.
        /// </summary>
        /// <value>The contract identifier.</value>
        protected override string ContractIdentifier
        {
            // Value the base class gets through this override; the clerk and unit requests in this
            // class pass ContractIdentifierMasterDataName directly instead.
            get { return ContractIdentifierName; }
        }

        #endregion

        #region ILawyerDataProvider implementation

        /// <summary>
        ///   Returns the clerk with the specified guid. Null if guid does not exist.
        /// </summary>
        /// <param name = "formatTypeResponsibleEmployeeOrPartner">Format type, determines if the names need to be ordered or only appended. </param>
        /// <param name = "guid">Guid of clerk.</param>
        /// <returns>IClerk found. Null if guid does not exist</returns>
        public IClerk GetClerkByGuid(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner,
                                     Guid guid)
        {
            // Each public method opens a scope with its own op code; the helper it calls opens a
            // nested scope while this one is still open.
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetClerkByGuid, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Guid.Empty returns null at once and sends no request.
                    if (guid == Guid.Empty)
                    {
                        return null;
                    }

                    // The guid is written in the default "D" format, 32 hex digits in
                    // hyphen-separated groups, into the Guid literal.
                    string filter =
                        string.Format(CultureInfo.InvariantCulture, FilterForClerkGuidExpression, guid);

                    // GetClerks returns a fully built List, so the FirstOrDefault and Count calls
                    // below work on memory and do not send the request again.
                    // CancellationToken.None means this single lookup cannot be cut short.
                    IEnumerable<IClerk> enumClerk = GetClerks(filter, formatTypeResponsibleEmployeeOrPartner, CancellationToken.None);

                    IClerk foundClerk = enumClerk.FirstOrDefault();

                    DmsRecorder.RecordInformation(Reasons.Log, OpCodes.LawyerDataProviderModule.GetClerkByGuid, Namespace.TraceCategory,
                                 @"Found Clerk: {0}", foundClerk);

                    // Several matches only produce a warning; the first clerk parsed is still the
                    // result.
                    int count = enumClerk.Count();
                    if (count > 1)
                    {
                        DmsRecorder.RecordWarning(Reasons.Log, OpCodes.LawyerDataProviderModule.GetClerkByGuid, Namespace.TraceCategory,
                                     @"1 Clerk expected: Count Found: {0}", count);
                    }

                    return foundClerk;
                }
                catch (DmsDataProviderException)
                {
                    // Exceptions this provider has already wrapped pass through unchanged, so a
                    // DmsDataProviderException is never nested inside another.
                    throw;
                }
                catch (Exception e)
                {
                    // Any other failure is logged as MediumCritical, for example a request error
                    // or a SachbearbNr that ReadElementContentAsInt cannot convert. Exceptions
                    // that DmsExceptionHelper classifies as system exceptions are rethrown as they
                    // are; all others are wrapped with the original kept as the inner exception.
                    DmsRecorder.RecordError(
                        Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetClerkByGuid, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while reading all clerks", e);
                }
            }
        }

        /// <summary>
        ///   Returns all clerks.
        /// </summary>
        /// <param name = "formatTypeResponsibleEmployeeOrPartner">Format type, determines if the names need to be ordered or only appended. </param>
        /// <param name = "cancellationToken">Can be used to cancel the retrieving of all clerks. For example due to release memory or exit process or framework.</param>
        /// <returns>All clerks</returns>
        public IEnumerable<IClerk> GetAllClerks(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner,
                                                CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetAllClerks, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The list from GetClerks is returned as is; if the token is cancelled while
                    // parsing, the caller gets an empty list, not a partial one and not an
                    // exception.
                    return GetClerks(FilterAllClerkExpression, formatTypeResponsibleEmployeeOrPartner, cancellationToken);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetAllClerks, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while reading all clerks", e);
                }
            }
        }

        /// <summary>
        ///   Get the clerks
        /// </summary>
        /// <param name = "formatTypeResponsibleEmployeeOrPartner">Format type, determines if the names need to be ordered or only appended. </param>
        /// <param name = "filterExpression">string filter exception</param>
        /// <param name = "cancellationToken">cancellation token, it can cancel the reading of Clerks.</param>
        /// <returns>List of ICLerk</returns>
        private IList<IClerk> GetClerks(string filterExpression, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetClerks, null, Namespace.TraceCategory, this))
            {
                // Starts empty, so a response without data or without any Benutzer element gives
                // an empty list, never null.
                IList<IClerk> clerks = new List<IClerk>();

                // Collection read for the Benutzer element of the master-data contract in this
                // provider's data environment, using the filter XML the caller passed.
                var request = RequestHelper.CreateDataObjectCollectionAccessReadRequest(ElementNameClerk, ContractIdentifierMasterDataName, this.DataEnvironmentIdentifier, filterExpression);

                // The response is disposed when parsing ends, including when a parse exception
                // leaves this method for the public caller's catch blocks.
                using (var response = RequestHandler.Execute(request))
                {
                    if (response.HasData)
                    {
                        using (XmlReader reader = response.CreateReader())
                        {
                            // Moves to the first Benutzer start tag anywhere in the response; if
                            // there is none, the do-while body never runs and the list stays
                            // empty.
                            if (reader.ReadToFollowing(ElementNameClerk))
                            {
                                // One pass per Benutzer element. Cancellation is checked only in
                                // the loop condition, after a clerk has been added, so once a
                                // Benutzer exists at least one record is parsed.
                                do // next ElementName (first Loop now)
                                {
                                    IClerk clerk = new Clerk();

                                    // addresses are build special (see below format name)
                                    string vorname = string.Empty;
                                    string nachname = string.Empty;

                                    // Walks the children of the current Benutzer, starting on its
                                    // start tag and ending on its closing tag or at end of input.
                                    // Every branch below moves the reader forward, which is what
                                    // lets this loop end.
                                    while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                                    {
                                        //Collect all Elements
                                        if (reader.NodeType == XmlNodeType.Element)
                                        {
                                            // ReadElementContentAsInt and ReadElementString
                                            // consume the whole child element, end tag included,
                                            // so the reader lands on the node that follows.
                                            switch (reader.LocalName)
                                            {
                                                case @"SachbearbNr":
                                                    // Throws if the text is not an integer, including an
                                                    // empty element; the exception leaves the parse and
                                                    // the public caller wraps it.
                                                    clerk.Number = reader.ReadElementContentAsInt();
                                                    break;
                                                // Stored here, but overwritten after the loop by the
                                                // name DmsDataFormater builds from the first and
                                                // last name.
                                                case @"Name":
                                                    clerk.Name = reader.ReadElementString();
                                                    break;
                                                // First and last name are kept in locals because
                                                // they are combined only after all children are
                                                // read, whatever order they arrive in.
                                                case @"Nachname":
                                                    nachname = reader.ReadElementString();
                                                    break;
                                                case @"Vorname":
                                                    vorname = reader.ReadElementString();
                                                    break;
                                                // The ID text is stored as read and is not parsed as
                                                // a Guid.
                                                case @"ID":
                                                    clerk.Guid = reader.ReadElementString();
                                                    break;
                                                // On the Benutzer start tag itself, Read steps into
                                                // its first child rather than skipping the whole
                                                // record.
                                                case ElementNameClerk:
                                                    reader.Read();
                                                    break;
                                                default:
                                                    {
                                                        // Unexpected children are logged at Low and skipped
                                                        // whole with Skip, so extra columns in a response do
                                                        // not stop the parse.
                                                        DmsRecorder.RecordWarning(Reasons.Low, OpCodes.LawyerDataProviderModule.GetClerks, Namespace.TraceCategory,
                                                                     @"ElementName not read: {0}", reader.LocalName);
                                                        reader.Skip();
                                                        break;
                                                    }
                                            }
                                        }
                                        // Skips whitespace and comments between children, so the
                                        // loop test next sees either an element or the closing
                                        // Benutzer tag.
                                        reader.MoveToContent();
                                    }

                                    // Format-Helper will check if the name is in the style: "Müller,Alfons" and will change it in the preferred format.
                                    clerk.Name = DmsDataFormater.FormatName(formatTypeResponsibleEmployeeOrPartner, vorname, nachname);

                                    // Added only after the closing tag; ReadToNextSibling then
                                    // moves to the next Benutzer on the same level and returns
                                    // false at the parent's end.
                                    clerks.Add(clerk);
                                } while (reader.ReadToNextSibling(ElementNameClerk) && !cancellationToken.IsCancellationRequested);
                            }
                        }
                    }
                }

                // Cancellation throws away everything parsed so far, so the count logged on this
                // path is always 0.
                if (cancellationToken.IsCancellationRequested)
                {
                    clerks = new List<IClerk>();
                    DmsRecorder.RecordInformation(Reasons.Low, OpCodes.LawyerDataProviderModule.GetClerks, Namespace.TraceCategory,
                                 @"GetClerks canceled. Clerks Count: {0}",
                                 clerks.Count);
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Low, OpCodes.LawyerDataProviderModule.GetClerks, Namespace.TraceCategory,
                                 @"Clerks Count: {0}",
                                 clerks.Count);
                }

                return clerks;
            }
        }

        /// <summary>
        ///   Returns the Unit with the specified guid. Null if guid does not exist.
        /// </summary>
        /// <param name = "guid">Guid of unit.</param>
        /// <returns>IUnit found. Null if guid does not exist</returns>
        public IUnit GetUnitByGuid(Guid guid)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetUnitByGuid, null, Namespace.TraceCategory, this))
            {
                try
                {
                    if (guid == Guid.Empty)
                    {
                        return null;
                    }

                    string filter =
                        string.Format(CultureInfo.InvariantCulture, FilterForUnitByGuidExpression, guid);

                    // As for clerks, GetUnits returns a materialised list, so FirstOrDefault and
                    // Count below send no second request.
                    IEnumerable<IUnit> enumUnit = GetUnits(filter, CancellationToken.None);

                    IUnit foundUnit = enumUnit.FirstOrDefault();

                    DmsRecorder.RecordInformation(Reasons.Log, OpCodes.LawyerDataProviderModule.GetUnitByGuid, Namespace.TraceCategory,
                                 @"Found Unit: {0}", foundUnit);

                    int count = enumUnit.Count();
                    // Duplicate matches are only logged; the first unit parsed is returned.
                    if (count > 1)
                    {
                        DmsRecorder.RecordWarning(Reasons.Log, OpCodes.LawyerDataProviderModule.GetUnitByGuid, Namespace.TraceCategory,
                                     @"1 Unit expected: Count Found: {0}", count);
                    }

                    return foundUnit;
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(
                        Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetUnitByGuid, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    // The guid is added to the message so a failed lookup can be traced back to
                    // its key.
                    throw new DmsDataProviderException("Error while reading unit by guid: " + guid, e);
                }
            }
        }

        /// <summary>
        ///   Returns the Unit with the specified number. Null if number does not exist.
        /// </summary>
        /// <param name = "number">number of unit.</param>
        /// <returns>IUnit found. Null if number does not exist</returns>
        public IUnit GetUnitByNumber(int number)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetUnitByNumber, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // There is no empty-value shortcut here: any int, including 0 or a negative
                    // one, is sent as a query. A unit found with Nr 0 has its name cleared by
                    // PrepareUnitForDms.
                    string filter =
                        string.Format(CultureInfo.InvariantCulture, FilterForUnitByNumberExpression, number);

                    IEnumerable<IUnit> enumUnit = GetUnits(filter, CancellationToken.None);

                    IUnit foundUnit = enumUnit.FirstOrDefault();

                    DmsRecorder.RecordInformation(Reasons.Log, OpCodes.LawyerDataProviderModule.GetUnitByNumber, Namespace.TraceCategory,
                                 @"Found Unit: {0}", foundUnit);

                    int count = enumUnit.Count();
                    if (count > 1)
                    {
                        DmsRecorder.RecordWarning(Reasons.Log, OpCodes.LawyerDataProviderModule.GetUnitByNumber, Namespace.TraceCategory,
                                     @"1 Unit expected: Count Found: {0}", count);
                    }

                    return foundUnit;
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(
                        Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetUnitByNumber, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while reading unit by number: " + number, e);
                }
            }
        }

        /// <summary>
        ///   Returns all Units.
        /// </summary>
        /// <param name = "cancellationToken">Can be used to cancel the retrieving of all Units. For example due to release memory or exit process or framework.</param>
        /// <returns>All Units</returns>
        public IEnumerable<IUnit> GetAllUnits(CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetAllUnits, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Same cancellation rule as GetAllClerks: a cancelled read returns an empty
                    // list.
                    return GetUnits(FilterAllUnitExpression, cancellationToken);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(
                        Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetAllUnits, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while reading all units", e);
                }
            }
        }

        /// <summary>
        ///   Get the Units
        /// </summary>
        /// <param name = "filterExpression">string filter exception</param>
        /// <param name = "cancellationToken">cancellation token, it can cancel the reading of Units.</param>
        /// <returns>List of IUnit</returns>
        private IList<IUnit> GetUnits(string filterExpression, CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetUnits, null, Namespace.TraceCategory, this))
            {
                // Starts empty, so a response without Referat elements gives an empty list, not
                // null.
                IList<IUnit> units = new List<IUnit>();

                // Same request shape as GetClerks, but for the Referat element of the master-data
                // contract.
                var request = RequestHelper.CreateDataObjectCollectionAccessReadRequest(ElementNameUnit, ContractIdentifierMasterDataName, this.DataEnvironmentIdentifier, filterExpression);

                using (var response = RequestHandler.Execute(request))
                {
                    if (response.HasData)
                    {
                        using (XmlReader reader = response.CreateReader())
                        {
                            // Positions on the first Referat start tag; without one, nothing is
                            // parsed.
                            if (reader.ReadToFollowing(ElementNameUnit))
                            {
                                do // next ElementName (first Loop now)
                                {
                                    // A fresh unit instance comes from DmsServiceProvider for each
                                    // Referat element, so no values carry over between records.
                                    IUnit unit = DmsServiceProvider.GetDto<IUnit>();

                                    // Same child walk as in GetClerks: it starts on the Referat
                                    // start tag, stops at its closing tag or end of input, and
                                    // every branch advances the reader.
                                    while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                                    {
                                        //Collect all Elements
                                        if (reader.NodeType == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName)
                                            {
                                                case @"Nr":
                                                    // Throws for a Nr that is not an integer, including
                                                    // an empty one; the public caller logs and wraps it.
                                                    unit.Number = reader.ReadElementContentAsInt();
                                                    break;
                                                case @"Bezeichnung":
                                                    unit.Name = reader.ReadElementString();
                                                    break;
                                                case @"Referat_GUID":
                                                    // Referat_GUID is kept as the raw string from the
                                                    // response.
                                                    unit.Guid = reader.ReadElementString();
                                                    break;
                                                // Steps from the Referat start tag into its first
                                                // child.
                                                case ElementNameUnit:
                                                    reader.Read();
                                                    break;
                                                default:
                                                    {
                                                        DmsRecorder.RecordWarning(Reasons.Low, OpCodes.LawyerDataProviderModule.GetUnits, Namespace.TraceCategory,
                                                                     @"ElementName not read: {0}", reader.LocalName);
                                                        // Unknown children are logged and skipped whole, so
                                                        // the walk continues with the next sibling.
                                                        reader.Skip();
                                                        break;
                                                    }
                                            }
                                        }
                                        // Skips insignificant nodes so the loop test sees the next
                                        // element or the closing Referat tag.
                                        reader.MoveToContent();
                                    }

                                    // Applied to every unit before it is added: a unit whose
                                    // Number is 0 leaves with an empty Name.
                                    PrepareUnitForDms(unit);
                                    
                                    units.Add(unit);
                                } while (reader.ReadToNextSibling(ElementNameUnit) && !cancellationToken.IsCancellationRequested);
                            }
                        }
                    }
                }

                // A cancelled read discards every unit parsed so far and logs a count of 0.
                if (cancellationToken.IsCancellationRequested)
                {
                    units = new List<IUnit>();
                    DmsRecorder.RecordInformation(Reasons.Low, OpCodes.LawyerDataProviderModule.GetUnits, Namespace.TraceCategory,
                                 @"GetUnits canceled. Units Count: {0}",
                                 units.Count);
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Low, OpCodes.LawyerDataProviderModule.GetUnits, Namespace.TraceCategory,
                                 @"Units Count: {0}",
                                 units.Count); ;
                }

                return units;
            }
        }

        /// <summary>
        /// Looks up one case file by AkteID. The guid arrives as a string and is not parsed, so
        /// whatever text passes the guard and encoding is placed into the Guid literal.
        /// </summary>
        public ICaseFile GetCaseFileFilterSpecificCaseFileByGuid(string guid)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetCaseFileFilterSpecificCaseFileByGuid, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Null or empty input makes Guard throw before any request; that exception
                    // reaches the general catch below.
                    Guard.ArgumentNotNullOrEmptyString(guid, "guid");
                    // HtmlEncode turns &, <, > and double quotes into entities, so the value
                    // cannot close the value attribute or start new elements in the filter; for
                    // example a"b becomes a&quot;b.
                    guid = HttpUtility.HtmlEncode(guid);

                    string filterCaseFile = string.Format(CultureInfo.InvariantCulture, FilterForCaseFileGuid, guid);

                    // GetCaseFile returns the first match or null, and logs a warning when more
                    // than one matches.
                    return GetCaseFile(filterCaseFile);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetCaseFileFilterSpecificCaseFileByGuid, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while reading a casefile with guid: " + guid, e);
                }
            }
        }

        /// <summary>
        /// Same flow as the guid lookup, but it matches RegisterNr as a String literal.
        /// </summary>
        public ICaseFile GetCaseFileFilterSpecificCaseFileByRegisterNr(string registerNr)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetCaseFileFilterSpecificCaseFileByRegisterNr, null, Namespace.TraceCategory, this))
            {
                try
                {
                    Guard.ArgumentNotNullOrEmptyString(registerNr, "registerNumber");
                    // Encoded for the same reason as the guid, so quotes or angle brackets in a
                    // register number stay inside the literal.
                    registerNr = HttpUtility.HtmlEncode(registerNr);

                    string filterCaseFile = string.Format(CultureInfo.InvariantCulture, FilterForCaseFileRegisterNr, registerNr);

                    return GetCaseFile(filterCaseFile);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetCaseFileFilterSpecificCaseFileByRegisterNr, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    // The message uses the encoded register number, because the variable was
                    // overwritten above.
                    throw new DmsDataProviderException("Error while reading a casefile with registerNr: " + registerNr, e);
                }
            }
        }

        /// <summary>
        /// An empty filter puts no restriction on the case files. The reader is returned undisposed
        /// and the caller owns its disposal; this try only covers building the reader, so errors
        /// during later package reads do not pass through these catch blocks.
        /// </summary>
        public ICaseFilePackageReader GetCaseFilesAllAsPackages(int averagePackageSize, CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetAllCaseFiles, null, Namespace.TraceCategory, this))
            {
                try
                {
                    return new CaseFilePackageReader(this.WorkItem, string.Empty, true, cancellationToken, averagePackageSize);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetAllCaseFiles, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while getting caseFiles as Packages.", e);
                }
            }
        }

        public ICaseFilePackageReader GetCaseFilesFilterChangedCaseFilesAsPackages(DateTime lastSyncDateTime, int averagePackageSize, CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetCaseFilesFilterChangedCaseFiles, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Seconds precision with a literal T and no time zone; fractional seconds are
                    // dropped and the Kind of the DateTime is not converted.
                    var lastSyncTime = lastSyncDateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                    // The timestamp goes into the DateTime literal of the Greater comparison, so
                    // only rows whose LastUpdate is strictly later than it are selected.
                    var filter = string.Format(CultureInfo.InvariantCulture, CaseFileFilterLastUpdate, lastSyncTime);
                    return new CaseFilePackageReader(this.WorkItem, filter, true, cancellationToken, averagePackageSize);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetCaseFilesFilterChangedCaseFiles, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while getting caseFiles as Packages. SynDateTime: " + lastSyncDateTime, e);
                }
            }
        }

        public ICaseFilePackageReader GetCaseFilesFilterActiveCaseFilesAsPackages(int averagePackageSize, CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetCaseFilesFilterActiveCaseFiles, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Selects rows whose AblageNr is null or an empty string, or whose Reaktiviert
                    // equals "1"; the template has no placeholder and is used unchanged.
                    var filter = LawyerDataProvider.FilterCaseFileActiveOrReaktiviert;
                    return new CaseFilePackageReader(this.WorkItem, filter, true, cancellationToken, averagePackageSize);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetCaseFilesFilterActiveCaseFiles, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while getting caseFiles as Packages.", e);
                }
            }
        }

        /// <summary>
        /// Fetches the case files for many guids in batches of at most MaxCaseFileGuidCount
        /// non-empty guids. Each batch is one InExpression request whose first package is copied
        /// into the result list.
        /// </summary>
        public IEnumerable<ICaseFile> GetCaseFilesHavingGuids(IEnumerable<Guid> caseFileGuidList, CancellationToken cancellationToken)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetCaseFilesHavingGuids, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // A null list gives an empty result and is not treated as an error.
                    if (caseFileGuidList == null)
                    {
                        return new List<ICaseFile>(0);
                    }

                    // The input is materialised once, reusing an array if one was passed, so a
                    // lazy sequence is not enumerated again on each batch.
                    IList<Guid> list = caseFileGuidList as Guid[] ?? caseFileGuidList.ToArray();

                    if (list.Count == 0)
                    {
                        return new List<ICaseFile>(0);
                    }

                    // Pre-sized to the guid count; the final count is whatever the requests
                    // return.
                    IList<ICaseFile> caseFiles = new List<ICaseFile>(list.Count);

                    // Shared cursor that GetInGuidPackageFilter advances through ref; each batch
                    // starts where the previous one stopped.
                    int i = 0;

                    DmsRecorder.RecordInformation(Reasons.Log, OpCodes.LawyerDataProviderModule.GetCaseFilesHavingGuids, Namespace.TraceCategory,
                                 @"Tototal guids to filter: {0}",
                                 list.Count);
                    // Every call to GetInGuidPackageFilter moves i forward by at least one, so
                    // this loop always ends.
                    while (i < list.Count)
                    {
                        StringBuilder filterInGuids;
                        GetInGuidPackageFilter(list, ref i, out filterInGuids);


                        DmsRecorder.RecordInformation(Reasons.Log, OpCodes.LawyerDataProviderModule.GetCaseFilesHavingGuids, Namespace.TraceCategory,
                                     @"GuidFilter generated till {0}. guid.",
                                     i);


                        // A batch made only of Guid.Empty entries yields an empty builder, and no
                        // request is sent for it.
                        if (filterInGuids.Length != 0)
                        {
                            // The builder's text, a run of Guid literal elements, fills the In
                            // element of the template.
                            string filterCaseFile = string.Format(FilterInCaseFileDms, filterInGuids);

                            // Each batch gets its own reader, created with the same flag and
                            // package size as the single lookups in GetCaseFile, and disposed
                            // before the next batch starts.
                            using (ICaseFilePackageReader reader = new CaseFilePackageReader(this.WorkItem, filterCaseFile, false, cancellationToken, 0))
                            {
                                // Only the first package of each reader is read, and its items are
                                // copied into the combined list.
                                foreach (ICaseFile caseFile in reader.GetFirstPackage())
                                {
                                    caseFiles.Add(caseFile);
                                }
                            }
                        }
                    }

                    return caseFiles;
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.MediumCritical, OpCodes.LawyerDataProviderModule.GetCaseFilesHavingGuids, Namespace.TraceCategory, e);
                    if (DmsExceptionHelper.IsSystemException(e))
                    {
                        throw;
                    }

                    throw new DmsDataProviderException("Error while getting caseFiles having guids.", e);
                }
            }
        }

        /// <summary>
        /// Appends Guid literals to a new builder, starting at i, and skips Guid.Empty entries
        /// without counting them. It stops after the MaxCaseFileGuidCount-th non-empty guid, with i
        /// pointing past it, or at the end of the list. Example: 4500 non-empty guids give three
        /// calls, stopping at i = 2000, 4000 and 4500. Empty guids make a batch cover more than
        /// 2000 indices.
        /// </summary>
        private void GetInGuidPackageFilter(IList<Guid> guidList, ref int i, out StringBuilder filterInGuids)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetInGuidPackageFilter, null, Namespace.TraceCategory, this))
            {
                filterInGuids = new StringBuilder();
                int caseFileCount = 0;
                while (i < guidList.Count)
                {
                    // ElementAt on an IList uses its indexer, so each step is a direct lookup
                    // rather than a scan.
                    Guid caseFileGuid = guidList.ElementAt(i);

                    if (caseFileGuid != Guid.Empty)
                    {
                        // Each guid is written in "D" format into its own Literal element, one
                        // after another with no separator.
                        string guid = string.Format(FilterInGuid, caseFileGuid);
                        filterInGuids.Append(guid);
                        caseFileCount++;
                    }

                    // The limit is checked after the append, so a batch holds exactly
                    // MaxCaseFileGuidCount guids before it returns; i is advanced first so the
                    // next call does not repeat this guid.
                    if (caseFileCount == MaxCaseFileGuidCount)
                    {
                        i++;
                        return;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Runs one filtered case-file read and returns the first case file or null, logging a
        /// warning when the filter matched more than one.
        /// </summary>
        private ICaseFile GetCaseFile(string filterCaseFile)
        {
            using (DmsRecorder.RecordScope(
                Reasons.Low, OpCodes.LawyerDataProviderModule.GetCaseFile, null, Namespace.TraceCategory, this))
            {
                IEnumerable<ICaseFile> caseFileList;
                // The reader is used for just one package and disposed before the method returns.
                using (ICaseFilePackageReader reader = new CaseFilePackageReader(this.WorkItem, filterCaseFile, false, CancellationToken.None, 0))
                {
                    IEnumerable<ICaseFile> caseFiles = reader.GetFirstPackage();
                    // Copied into an array inside the using block, so all enumeration ends before
                    // the reader is disposed.
                    caseFileList = caseFiles as ICaseFile[] ?? caseFiles.ToArray();
                }

                ICaseFile foundCaseFile = caseFileList.FirstOrDefault();

                DmsRecorder.RecordInformation(Reasons.Log, OpCodes.LawyerDataProviderModule.GetCaseFile, Namespace.TraceCategory,
                             @"Found CaseFile: {0}", foundCaseFile);

                // Counted on the in-memory array, so there is no second request.
                int count = caseFileList.Count();
                if (count > 1)
                {
                    DmsRecorder.RecordWarning(Reasons.Log, OpCodes.LawyerDataProviderModule.GetCaseFile, Namespace.TraceCategory,
                                 @"1 CaseFile expected: Count Found: {0}", count);
                }

                return foundCaseFile;
            }
        }

        /// <summary>
        /// Runs on every unit GetUnits parses. A unit whose Number is 0 gets an empty Name,
        /// whatever the Bezeichnung was.
        /// </summary>
        private void PrepareUnitForDms(IUnit unit)
        {
            // A null unit is ignored.
            if (unit == null)
            {
                return;
            }

            if (unit.Number == 0)
            {
                unit.Name = string.Empty;
            }
        }

        #endregion
    }
}
