/*
 * Reads case file records from a remote data service, one Guid range ("package") at a time. When
 * packaging is allowed, construction counts the records and splits the Guid space into
 * PackageDefinition ranges. Callers then call GetFirstPackage once and GetNextPackage until it
 * returns null. Each package read builds an XML filter from the caller's filter plus that
 * package's AkteID range, sends a read request, and parses every returned Akte element into an
 * ICaseFile, using CaseFileFormater for the reference fields. State shared across calls is the
 * package list, the current package index and the cached counts.
 */
using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// One instance holds a single cursor over its packages: GetNextPackage advances CurrentPackage
    /// and GetFirstPackage rewinds it to 0, so one pass over the data is one sequence of those
    /// calls.
    /// </summary>
    public sealed class CaseFilePackageReader
        : SddDataProviderBase, ICaseFilePackageReader, IDisposable
    {
        /// <summary>
        /// Checked only while GetCaseFiles parses records; the count request made during
        /// construction does not look at it.
        /// </summary>
        CancellationToken cancellationToken;

        /// <summary>
        /// An averagePackageSize of 0 or less (the default) yields a single package even when
        /// allowPackaging is true. With allowPackaging, construction already sends a count request,
        /// so service or parse errors from that request surface from the constructor.
        /// </summary>
        public CaseFilePackageReader(WorkItem workItem, string specificFilter, bool allowPackaging, CancellationToken cancellationToken, int averagePackageSize = 0)
          : base(workItem)
        {
            Init(specificFilter, allowPackaging, averagePackageSize);
            // Assigned after Init. This order does no harm because Init's count request never
            // reads the token.
            this.cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Returned by the ContractIdentifier override and passed with every read request this
        /// class builds.
        /// </summary>
        const string ContractIdentifierName = "Torderel.Phantasy.Contract.Extern.1.0";
        protected override string ContractIdentifier => ContractIdentifierName;

        string SpecificFilter { get; set; }
        bool EnablePackages { get; set; }
        /// <summary>
        /// After construction this always holds at least one range, because CreateGuidPackages
        /// never returns an empty list.
        /// </summary>
        IList<PackageDefinition> PackageDefinitions { get; set; }
        /// <summary>
        /// Index into PackageDefinitions of the package read last. It starts at 0, GetFirstPackage
        /// resets it, and only GetNextPackage advances it.
        /// </summary>
        int CurrentPackage { get; set; }

        /// <summary>
        /// Collection names passed to the read request: two count collections, one each for
        /// GetTotalCaseFileCountNo and GetTotalCaseFileCount, and the case file list read by
        /// GetCaseFiles.
        /// </summary>
        const string ElementNameAktenlisteDmsAnzahlNoNuko = "AktenlisteDMSAnzahlNoNuko";
        const string ElementNameAktenlisteDmsAnzahl = "AktenlisteDMSAnzahl";
        const string ElementNameCaseFile = "AktenlisteDMS";

        void Init(string specificFilter, bool allowPackaging, int averagePackageSize)
        {
            using(DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.Init, null, Namespace.TraceCategory, this))
            {
            // Set before counting because GetTotalCaseFileCount builds its request from
            // SpecificFilter. A null filter becomes empty, and an empty filter sends no filter
            // expression at all.
            this.SpecificFilter = specificFilter ?? string.Empty;

            if(allowPackaging)
            {
                // This call also fills the totalCaseFileCount cache, so later public calls to
                // GetTotalCaseFileCount make no request.
                int totalCaseFileCount = GetTotalCaseFileCount();

                // Example: 2500 records with size 1000 gives 3 packages, which CreateGuidPackages
                // rounds up to 4 Guid ranges. A size of 0 gives one range covering every Guid.
                PackageDefinitions = PackageDefinition.CreateGuidPackages(totalCaseFileCount, averagePackageSize);
                // Packaging is switched on only when there is more than one range. With a single
                // range, GetFilterExpression adds no AkteID bounds and GetNextPackage returns null
                // at once.
                EnablePackages = PackageDefinitions.Count > 1;

                    DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.Init, Namespace.TraceCategory,
                        "SpecificFilter: {0}, AllowPackaging: {1}, GetTotalCaseFileCount: {2}, AveragePackageSize: {3} EnablePackages: {4}",
                        SpecificFilter, allowPackaging, totalCaseFileCount, averagePackageSize, EnablePackages);
                }
            else
            {
                // No count request is made on this path, so totalCaseFileCount stays uncached
                // until GetTotalCaseFileCount is called.
                PackageDefinitions = PackageDefinition.CreateGuidPackages(1);
                EnablePackages = false;

                    DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.Init, Namespace.TraceCategory,
                        "SpecificFilter: {0}, AllowPackaging: {1}, EnablePackages: {2}",
                        SpecificFilter, allowPackaging, EnablePackages);
            }
            }
        }

        /// <summary>
        /// {0} receives the output of GetFilterExpression; when that is empty, the expression
        /// carries only the column list. Each name in ShowColumns has a matching case in
        /// GetCaseFiles' parser.
        /// </summary>
        const string BaseFilterExpressionCaseFile =
            @"
            <FilterExpression>  
              {0}
              <ShowColumns list=""KISAuftragNr,KISAuftragJahr,BWMandantID,RegisterNr,Aktenzeichen,ReferatNr,KurzRubrum,PartnerID,ProjektNr,Registernummer,BenutzerGuid,AkteID,AktNrLfd,AktNrJahr,AktenStandort,AktenUStandort,AblageNr,Reaktiviert,NiederlassungID,UnternehmenID"" /> 
            </FilterExpression>";

        /// <summary>
        /// Used by GetFilterExpression to AND the caller's filter with the package range.
        /// </summary>
        const string BooleanExpressionAnd = "<BooleanExpression operator=\"AND\">{0}</BooleanExpression>";

        /// <summary>
        /// {0} and {1} are the package's start and end Guid. Both comparisons include their bound,
        /// so PackageDefinition ends every range except the last one digit below the next range's
        /// start, which keeps adjacent packages from overlapping.
        /// </summary>
        const string FilterForCaseFilePackagGuids =
        @"<BooleanExpression operator=""AND"">                                                 
              <ComparisonExpression operator=""Greater Than Or Equal To"">
                <LeftOperand>
                    <Field name=""AkteID""/>
                </LeftOperand>
                <RightOperand>
                    <Literal type=""Guid"" value=""{0}""/>
                </RightOperand>
              </ComparisonExpression>
              <ComparisonExpression operator=""Less Than Or Equal To"">
                <LeftOperand>
                    <Field name=""AkteID""/>
                </LeftOperand>
                <RightOperand>
                    <Literal type=""Guid"" value=""{1}""/>
                </RightOperand>
              </ComparisonExpression>
            </BooleanExpression>";

        /// <summary>
        /// Lazily cached counts: null means not yet requested. Once set, a value is never refreshed
        /// for this instance.
        /// </summary>
        int? totalCaseFileCountNo;
        int? totalCaseFileCount;
        bool disposed;

        /// <summary>
        /// Uses the same caching pattern as GetTotalCaseFileCount but reads the other count
        /// collection; the two caches are independent.
        /// </summary>
        public int GetTotalCaseFileCountNo()
        {
            if(totalCaseFileCountNo != null)
            {
                return totalCaseFileCountNo.Value;
            }

            totalCaseFileCountNo = GetTotalCaseFileCount(ElementNameAktenlisteDmsAnzahlNoNuko, SpecificFilter);

            return totalCaseFileCountNo.Value;
        }

        public int GetTotalCaseFileCount()
        {
            if(totalCaseFileCount != null)
            {
                return totalCaseFileCount.Value;
            }

            totalCaseFileCount = GetTotalCaseFileCount(ElementNameAktenlisteDmsAnzahl, SpecificFilter);

            return totalCaseFileCount.Value;
        }

        /// <summary>
        /// Returns 0 when the response has no data or contains no Anzahl element. When several
        /// Anzahl elements are read, the last one wins.
        /// </summary>
        int GetTotalCaseFileCount(string elementName, string filterExpression)
        {
            using(var scope = DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetTotalCaseFileCount, null, Namespace.TraceCategory, this))
            {
                // A blank filter is sent as an empty string rather than as an empty
                // FilterExpression element.
                string formattedFilterExpression = string.IsNullOrWhiteSpace(filterExpression)
                                                             ? string.Empty
                                                             : string.Format("<FilterExpression>{0}</FilterExpression>",
                                                                             filterExpression);

                var request = RequestHelper.CreateDataObjectCollectionAccessReadRequest(elementName, ContractIdentifier, DataEnvironmentIdentifier, formattedFilterExpression);

                int totalCaseFileCount = 0;

                using(var response = RequestHandler.Execute(request))
                {
                    if(response.HasData)
                    {
                        using(var xmlReader = response.CreateReader())
                        {
                            // Positions the reader on the first Anzahl start tag anywhere in the
                            // response.
                            if(xmlReader.ReadToFollowing("Anzahl"))
                            {
                                do
                                {
                                    // Consumes elements until the enclosing end tag or the end of
                                    // input. ReadElementContentAsInt and Skip both leave the
                                    // reader past the current element, so every pass moves
                                    // forward.
                                    while(!(xmlReader.NodeType == XmlNodeType.EndElement ||
                                            xmlReader.NodeType == XmlNodeType.None))
                                    {
                                        if(xmlReader.NodeType == XmlNodeType.Element)
                                        {
                                            switch(xmlReader.LocalName)
                                            {
                                                case "Anzahl":
                                                    {
                                                        // Throws when the content is not a valid integer.
                                                        // When this runs from Init, the failure escapes the
                                                        // constructor.
                                                        totalCaseFileCount = xmlReader.ReadElementContentAsInt();
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        DmsRecorder.RecordWarning(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetCaseFiles, Namespace.TraceCategory, "ElementName not read: {0}",
                                                            xmlReader.LocalName);
                                                        // Skip consumes the whole unknown element, children
                                                        // included, so parsing resumes at its next sibling.
                                                        xmlReader.Skip();
                                                        break;
                                                    }
                                            }
                                        }

                                        // Moves over whitespace and comments so the loop condition
                                        // sees the next element or end tag.
                                        xmlReader.MoveToContent();
                                    }
                                } while(xmlReader.ReadToNextSibling("Anzahl"));
                            }
                        }
                    }
                }

                DmsRecorder.RecordInformation(Reasons.Information, OpCodes.CaseFilePackageReaderModule.GetTotalCaseFileCount, Namespace.TraceCategory,
                    "{0} TotalCaseFileCount: {1}",
                    elementName, totalCaseFileCount);

                scope.SetScopeReturnValue(totalCaseFileCount);

                return totalCaseFileCount;
            }
        }

        /// <summary>
        /// Always at least 1.
        /// </summary>
        public int PackageCount()
        {
            return PackageDefinitions.Count;
        }

        /// <summary>
        /// Rewinds to package 0, so calling it again restarts the pass. It returns an empty list
        /// when the read is cancelled. A DmsDataProviderException passes through unchanged; any
        /// other exception is logged, then rethrown as is when IsSystemException reports true, and
        /// otherwise wrapped in a DmsDataProviderException.
        /// </summary>
        public IEnumerable<ICaseFile> GetFirstPackage()
        {
            using(DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetFirstPackage, null, Namespace.TraceCategory, this))
            {
                try
                {
                    CurrentPackage = 0;

                    // Without packaging this is just SpecificFilter, so this first package holds
                    // every matching case file.
                    string filterForPackage = GetFilterExpression(CurrentPackage);

                    IEnumerable<ICaseFile> caseFileForDms = GetCaseFiles(filterForPackage);

                    if(caseFileForDms == null)
                    {
                        DmsRecorder.RecordInformation(Reasons.Information, OpCodes.CaseFilePackageReaderModule.GetFirstPackage, Namespace.TraceCategory,
                            "caseFileForDms == null");
                        return new List<ICaseFile>();
                    }

                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.CaseFilePackageReaderModule.GetFirstPackage, Namespace.TraceCategory,
                        "CaseFiles: Count: {0}", caseFileForDms.Count());

                    return caseFileForDms;
                }
                catch(DmsDataProviderException)
                {
                    throw;
                }
#pragma warning disable CA1031
                catch(Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.CaseFilePackageReaderModule.GetFirstPackage, Namespace.TraceCategory, ex);

                    if(ex.IsSystemException())
                    {
                        throw;
                    }
                    throw new DmsDataProviderException("Error while reading first package", ex);
                }
#pragma warning restore
            }

        }

        /// <summary>
        /// Returns null, not an empty list, when nothing is left to read: either packaging is off
        /// or the last range has already been read. An empty list instead means a range was read
        /// but yielded nothing or was cancelled. Call GetFirstPackage first: CurrentPackage starts
        /// at 0, so a GetNextPackage call without it reads package 1 and skips package 0.
        /// </summary>
        public IEnumerable<ICaseFile> GetNextPackage()
        {
            using(DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetNextPackage, null, Namespace.TraceCategory, this))
            {
                try
                {
                    if(!EnablePackages)
                    {
                        DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetNextPackage, Namespace.TraceCategory,
                            "GetNextPackage - EnablePackages is not TRUE!");
                        return null;
                    }

                    // Example with 4 packages: after GetFirstPackage reads package 0, three calls
                    // read packages 1, 2 and 3. The fourth call sees 3 + 1 >= 4 and returns null
                    // without moving the index, so every further call also returns null.
                    if(CurrentPackage + 1 >= PackageCount())
                    {
                        DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetNextPackage, Namespace.TraceCategory,
                            "GetNextPackage - End of Packages - CurrentPackage: " + (CurrentPackage + 1) + " PackageCount: " + PackageCount());
                        return null;
                    }

                    // The index advances before the read, so a read that throws still counts as
                    // consumed and the next call moves on to the following range.
                    CurrentPackage++;

                    string filterForPackage = GetFilterExpression(CurrentPackage);

                    IEnumerable<ICaseFile> caseFileForDms = GetCaseFiles(filterForPackage);

                    if(caseFileForDms == null)
                    {
                        DmsRecorder.RecordInformation(Reasons.Information, OpCodes.CaseFilePackageReaderModule.GetNextPackage, Namespace.TraceCategory,
                            "caseFileForDms == null");
                        return new List<ICaseFile>();
                    }

                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.CaseFilePackageReaderModule.GetNextPackage, Namespace.TraceCategory,
                        "CaseFiles: Count: {0}", caseFileForDms.Count());

                    return caseFileForDms;
                }
                catch(DmsDataProviderException)
                {
                    throw;
                }
#pragma warning disable CA1031
                catch(Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, OpCodes.CaseFilePackageReaderModule.GetNextPackage, Namespace.TraceCategory, ex);

                    if(ex.IsSystemException())
                    {
                        throw;
                    }
                    throw new DmsDataProviderException("Error while reading next package", ex);
                }
#pragma warning restore
            }
        }

        string GetFilterExpression(int actPackage)
        {
            using(DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetFilterExpression, null, Namespace.TraceCategory, this))
            {
                string filterForPackage = SpecificFilter;

                // Without packaging, the caller's filter is returned unchanged, with no AkteID
                // bounds.
                if(!EnablePackages == true)
                {
                    return filterForPackage;
                }

                // In normal use GetNextPackage's own bound check keeps the index in range; this
                // guard covers any other caller.
                if(actPackage >= PackageDefinitions.Count)
                {
                    DmsRecorder.RecordError(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetFilterExpression, Namespace.TraceCategory,
                        "GetFilterExpression: actPackkage>=PackageDefinitions.Count. invalid actPackage: " + actPackage);
                    throw new DmsDataProviderException("GetFilterExpression: actPackkage>=PackageDefinitions.Count. invalid actPackage: " + actPackage);
                }

                var packageDefinition = PackageDefinitions[actPackage];

                // Guid.ToString() gives the hyphenated lowercase form, and ToUpper converts it to
                // uppercase before it is inserted into the range expression.
                string packageFilter = string.Format(FilterForCaseFilePackagGuids, packageDefinition.Start.ToString().ToUpper(), packageDefinition.End.ToString().ToUpper());

                // The caller's filter and the range become siblings inside one AND. For example, a
                // SpecificFilter of <X/> produces <BooleanExpression
                // operator="AND"><X/><BooleanExpression ...range...></BooleanExpression>. With an
                // empty SpecificFilter, the AND holds only the range.
                filterForPackage = filterForPackage + packageFilter;
                filterForPackage = string.Format(BooleanExpressionAnd, filterForPackage);

                return filterForPackage;
            }
        }

        /// <summary>
        /// Holt die aktuellen KIS-Akten; Format: XML
        /// </summary>
        IList<ICaseFile> GetCaseFiles(string filterExpression)
        {
            // Always returns a list, never null. If cancellation is seen at the end, everything
            // parsed is discarded and an empty list is returned, so a package is delivered whole
            // or not at all.
            using(DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetCaseFiles, null, Namespace.TraceCategory, this))
            {
                IList<ICaseFile> caseFiles = new List<ICaseFile>();

                var formattedFilterExpression = string.Format(BaseFilterExpressionCaseFile, filterExpression);

                var request = RequestHelper.CreateDataObjectCollectionAccessReadRequest(ElementNameCaseFile, ContractIdentifier, DataEnvironmentIdentifier, formattedFilterExpression);

                using(var response = RequestHandler.Execute(request))
                {
                    if(response.HasData)
                    {
                        using(var xmlReader = response.CreateReader())
                        {
                            // Each Akte element becomes one ICaseFile. A response without data or
                            // without Akte elements yields an empty list.
                            if(xmlReader.ReadToFollowing("Akte"))
                            {
                                do
                                {
                                    // A fresh DTO is taken for each Akte, so no field carries over
                                    // from the previous record.
                                    ICaseFile caseFile = DmsServiceProvider.GetDto<ICaseFile>();

                                    // These values only take effect in combination once the
                                    // element has been read. They reset for each Akte, and a
                                    // missing child element leaves them empty.
                                    string orderNumber = string.Empty;
                                    string orderYear = string.Empty;
                                    string caseFileStorageUnit = string.Empty;
                                    string caseFileDeleted = string.Empty;

                                    // Ends at the Akte end tag. ReadElementString,
                                    // ReadElementContentAsInt and Skip each move past the element
                                    // they handle, so every pass advances.
                                    while(!(xmlReader.NodeType == XmlNodeType.EndElement ||
                                            xmlReader.NodeType == XmlNodeType.None))
                                    {
                                        if(xmlReader.NodeType == XmlNodeType.Element)
                                        {
                                            switch(xmlReader.LocalName)
                                            {
                                                case "KISAuftragNr":
                                                    {
                                                        orderNumber = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "KISAuftragJahr":
                                                    {
                                                        orderYear = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "BWMandantID":
                                                    {
                                                        caseFile.Client.Guid = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "RegisterNr":
                                                    {
                                                        caseFile.CaseFileReference.Number = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "Aktenzeichen":
                                                    {
                                                        caseFile.CaseFileReference.Reference = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "ReferatNr":
                                                    {
                                                        caseFile.UnitNumber = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "KurzRubrum":
                                                    {
                                                        caseFile.CaseFileReference.Rubrum = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "PartnerID":
                                                    {
                                                        caseFile.PartnerGuid = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "ProjektNr":
                                                    {
                                                        caseFile.ProjectNumber = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "Registernummer":
                                                    {
                                                        string registerNumber = xmlReader.ReadElementString();
                                                        // Keeps only the part before the first '/'; for
                                                        // example, '123/24' becomes '123'.
                                                        caseFile.CaseFileReference.RegisterNumber = CaseFileFormater.FormatCaseFileRegisterNumber(registerNumber);
                                                        break;
                                                    }
                                                case "BenutzerGuid":
                                                    {
                                                        caseFile.AccountingClerkGuid = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "AkteID":
                                                    {
                                                        caseFile.Guid = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "AktNrLfd":
                                                    {
                                                        // ReadElementContentAsInt throws on empty or
                                                        // non-numeric content. That aborts the whole
                                                        // package, and GetFirstPackage or GetNextPackage
                                                        // then logs and rethrows or wraps the error.
                                                        caseFile.CaseFileReference.CurrentNumber = xmlReader.ReadElementContentAsInt();
                                                        break;
                                                    }
                                                case "AktNrJahr":
                                                    {
                                                        caseFile.CaseFileReference.Year = xmlReader.ReadElementContentAsInt();
                                                        break;
                                                    }
                                                case "AktenStandort":
                                                    {
                                                        caseFile.CaseFileReference.Location = xmlReader.ReadElementContentAsInt();
                                                        break;
                                                    }
                                                case "AktenUStandort":
                                                    {
                                                        caseFile.CaseFileReference.CompanyLocation = xmlReader.ReadElementContentAsInt();
                                                        break;
                                                    }
                                                case "AblageNr":
                                                    {
                                                        caseFileStorageUnit = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "Reaktiviert":
                                                    {
                                                        caseFileDeleted = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "NiederlassungID":
                                                    {
                                                        caseFile.Branch.Guid = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "UnternehmenID":
                                                    {
                                                        caseFile.Company.Guid = xmlReader.ReadElementString();
                                                        break;
                                                    }
                                                case "Akte":
                                                    {
                                                        // The loop begins with the reader on the Akte start
                                                        // tag itself; Read steps into its children instead
                                                        // of reading Akte as a value.
                                                        xmlReader.Read();
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        DmsRecorder.RecordWarning(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetCaseFiles, Namespace.TraceCategory, "ElementName not read: {0}",
                                                            xmlReader.LocalName);
                                                        // Unknown children are logged and skipped whole, so
                                                        // parsing continues with the next sibling.
                                                        xmlReader.Skip();
                                                        break;
                                                    }
                                            }
                                        }

                                        xmlReader.MoveToContent();
                                    }

                                    // Order.YearNumber is set only when both KISAuftragJahr and
                                    // KISAuftragNr are non-blank; otherwise it keeps the DTO's own
                                    // value.
                                    if(!string.IsNullOrWhiteSpace(orderYear) &&
                                        !string.IsNullOrWhiteSpace(orderNumber))
                                    {
                                        string orderYearAndNumber = DmsDataFormater.FormatOrderYearAndNumber(orderYear, orderNumber);
                                        caseFile.Order.YearNumber = orderYearAndNumber;
                                    }

                                    // NumberReference joins RegisterNr and Aktenzeichen as
                                    // 'Number+Reference'. It is left unset when Aktenzeichen is
                                    // blank.
                                    if(!string.IsNullOrWhiteSpace(caseFile.CaseFileReference.Reference))
                                    {
                                        caseFile.CaseFileReference.NumberReference = CaseFileFormater.FormatGerAktenzeichen(caseFile.CaseFileReference.Number, caseFile.CaseFileReference.Reference);
                                    }

                                    // CastOff is 'J' only when AblageNr is non-blank and
                                    // Reaktiviert, trimmed, equals '0'. For example, AblageNr '12'
                                    // with Reaktiviert ' 0 ' gives 'J'. Reaktiviert '1', or a
                                    // missing Reaktiviert element (which leaves the value empty),
                                    // gives 'N'.
                                    if(!string.IsNullOrWhiteSpace(caseFileStorageUnit) &&
                                        string.Compare(caseFileDeleted.Trim(), "0", StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        caseFile.CastOff = "J";
                                    }
                                    else
                                    {
                                        caseFile.CastOff = "N";
                                    }

                                    // The next Akte sibling is read only while no cancellation is
                                    // requested, so a cancellation stops parsing after the current
                                    // record.
                                    caseFiles.Add(caseFile);

                                } while(xmlReader.ReadToNextSibling("Akte") && !cancellationToken.IsCancellationRequested);
                            }
                        }
                    }
                }
                // Checked after the response is disposed, so even a cancellation requested after
                // the last record has been parsed discards the whole list.
                if(cancellationToken.IsCancellationRequested)
                {
                    caseFiles = new List<ICaseFile>();
                    DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetCaseFiles,  Namespace.TraceCategory,
                        "GetCaseFiles canceled. CaseFiles Count: {0}", caseFiles.Count);
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.GetCaseFiles, Namespace.TraceCategory,
                        "CaseFiles Count: {0}", caseFiles.Count);
                }
                return caseFiles;
            }
        }

        /// <summary>
        /// Only sets the disposed flag. The first call with disposing set to true records a scope;
        /// every later call does nothing.
        /// </summary>
        void Dispose(bool disposing)
        {
            if(!disposed)
            {
                using(DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFilePackageReaderModule.Dispose, null, Namespace.TraceCategory, this))
                {
                    if(disposing)
                    {
                        disposed = true;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
