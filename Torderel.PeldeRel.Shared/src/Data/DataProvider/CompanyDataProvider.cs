/*
 * Turns a company query into a filter-expression XML string, sends it as one collection read
 * request and builds company objects from the streamed XML reply. The three public methods differ
 * only in the filter they build: no condition with every column, or an equality test on the ID or
 * the number with a column list chosen by GetColumnsForTransfer. ReadCompanies does the request
 * and parsing for all three and returns a fully built list, so any parsing error surfaces inside
 * the caller's try block. Each public method passes DmsDataProviderException through unchanged,
 * rethrows exceptions the helper classes as system exceptions, and wraps everything else. The
 * class holds no state of its own beyond its constants and what the base class supplies.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security;
    using System.Text;
    using System.Xml;

    using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Sdd.Data.ClientInterfaces;
    using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

    /// <summary>
    /// CompanyDataProvider for all company data objects
    /// </summary>
    [Service(typeof(ICompanyDataProvider))]
    public sealed class CompanyDataProvider : SddDataProviderBase, ICompanyDataProvider
    {
        /// <summary>
        /// Contract identifier name.
        /// </summary>
        private const string ContractIdentifierName = "Torderel.Sdd.Contract.Browse.8.0";

        /// <summary>
        /// Element name of the requested data object collection
        /// </summary>
        private const string ElementName = "Kanzleistruktur";

        /// <summary>
        /// Filter criteria XML
        /// </summary>
        private const string FilterAll = @"<FilterExpression>
            <ShowColumns list=""@ID,Nummer,Bezeichnung,Niederlassung/@ID,Niederlassung/Nummer,Niederlassung/Bezeichnung,Sachgebiet/@ID,Sachgebiet/Bezeichnung,Sachgebiet/Kurzbezeichnung,Kostenstelle/@ID,Kostenstelle/Bezeichnung,Kostenstelle/Kurzbezeichnung"" />
            </FilterExpression>";

        /// <summary>
        /// By number filter criteria XML
        /// </summary>
        private const string FilterByNummerColumns = @"<FilterExpression>
            <BooleanExpression operator=""AND""> 
            <ComparisonExpression operator=""Equals""> 
              <LeftOperand>
                <Field name=""Nummer""/>
              </LeftOperand>
              <RightOperand>
                <Literal type=""String"" value=""{0}""/>
              </RightOperand>
            </ComparisonExpression>
            </BooleanExpression>
           <ShowColumns list=""@ID,Nummer,Bezeichnung{1}"" />
        </FilterExpression>";

        /// <summary>
        /// By guid filter criteria XML
        /// </summary>
        private const string FilterByGuidColumns = @"<FilterExpression>
            <BooleanExpression operator=""AND""> 
            <ComparisonExpression operator=""Equals""> 
              <LeftOperand>
                <Field name=""@ID""/>
              </LeftOperand>
              <RightOperand>
                <Literal type=""Guid"" value=""{0}""/>
              </RightOperand>
            </ComparisonExpression>
            </BooleanExpression>
            <ShowColumns list=""@ID,Nummer,Bezeichnung{1}"" />
        </FilterExpression>";

        /// <summary>
        /// Columns for branch
        /// </summary>
        private const string ColumnsBranch = @"Niederlassung/@ID,Niederlassung/Nummer,Niederlassung/Bezeichnung";

        /// <summary>
        /// Columns for subject group
        /// </summary>
        private const string ColumnsSubjectGroup = @"Sachgebiet/@ID,Sachgebiet/Bezeichnung,Sachgebiet/Kurzbezeichnung";

        /// <summary>
        /// Columns for cost centre
        /// </summary>
        private const string ColumnsCostCentre = @"Kostenstelle/@ID,Kostenstelle/Bezeichnung,Kostenstelle/Kurzbezeichnung";

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDataProvider"/> class
        /// </summary>
        /// <param name="workItem">The WorkItem instance.</param>
        public CompanyDataProvider([ServiceDependency] WorkItem workItem)
            : base(workItem)
        {
        }

        /// <summary>
        /// Gets the contract identifier.
        /// </summary>
        protected override string ContractIdentifier
        {
            get
            {
                // ReadCompanies passes this property, not the constant directly, when it builds
                // the request, so every read in this class runs under the same browse contract.
                return ContractIdentifierName;
            }
        }

        /// <summary>
        /// Get all companies
        /// </summary>
        /// <returns>
        /// a list of items with the environment specific types
        /// </returns>
         public IEnumerable<ICompany> GetAllCompaniesAndStructures()
        {
            // The recording scope encloses the try block, so the trace also covers the failure
            // paths below.
            using (DmsRecorder.RecordScope(Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.GetAllCompaniesAndStructures, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // FilterAll has no comparison, so every company comes back with the columns of
                    // all three substructures.
                    return ReadCompanies(FilterAll);
                }
                catch (DmsDataProviderException)
                {
                    // Exceptions already of the provider's own type pass through unchanged, so
                    // they are neither recorded a second time nor wrapped twice.
                    throw;
                }
                catch (Exception ex)
                {
                    // Every other failure is recorded as fatal before the code decides whether to
                    // wrap it.
                    DmsRecorder.RecordError(Reasons.Fatal | Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.GetAllCompaniesAndStructures, Namespace.TraceCategory, ex);
                    // Which exception types count as system exceptions is decided by the helper;
                    // those are rethrown with their original stack instead of being wrapped.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // The original exception becomes the inner exception, so callers need to catch
                    // only this one type but keep the cause.
                    throw new DmsDataProviderException("Error while reading all companies and structures.", ex);
                }
            }
        }

        /// <summary>
        /// Get the companies and structures by guid
        /// </summary>
        /// <param name="guid">the guid of the company</param>
        /// <param name="columnsFilter">columns that should be transfered</param>
        /// <returns>the first matching company or null</returns>
        public ICompany GetCompanyAndStructuresByGuid(Guid guid, TransferCompanyStructureColumns columnsFilter)
        {
            using (DmsRecorder.RecordScope(Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.GetCompanyAndStructuresByGuid, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The result is either empty or starts with a comma, because it is spliced in
                    // directly after "Bezeichnung" at placeholder {1} of the template.
                    string columns = this.GetColumnsForTransfer(columnsFilter);
                    // The Guid is written in its default hyphenated form, which holds only hex
                    // digits and hyphens, so, unlike the number path, it needs no escaping to stay
                    // valid inside the value attribute.
                    string filter = string.Format(FilterByGuidColumns, guid, columns);
                    // An empty reply gives an empty list and therefore null here; if more than one
                    // company came back, all but the first would be dropped.
                    return this.ReadCompanies(filter).FirstOrDefault();
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Fatal | Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.GetCompanyAndStructuresByGuid, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // The Guid is appended to the message so the failing lookup can be identified
                    // from the log or the exception alone.
                    throw new DmsDataProviderException("Error while reading a companies and structures by guid: " + guid, ex);
                }
            }
        }

        /// <summary>
        /// Get the companies and structures by number
        /// </summary>
        /// <param name="number">the number of the company</param>
        /// <param name="columnsFilter">columns that should be transfered</param>
        /// <returns>the first matching company or null</returns>
        public ICompany GetCompanyAndStructuresByNumber(string number, TransferCompanyStructureColumns columnsFilter)
        {
            // Unlike the other scopes, this one is also passed the requested column flags.
            using (DmsRecorder.RecordScope(Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.GetCompanyAndStructuresByNumber, null, Namespace.TraceCategory, this, columnsFilter))
            {
                try
                {
                    // Same column string as in the Guid lookup: empty, or a comma-led list for
                    // placeholder {1}.
                    string columns = this.GetColumnsForTransfer(columnsFilter);
                    // SecurityElement.Escape replaces <, >, &, " and ' with entities, so a number
                    // such as "A&B" is sent as "A&amp;B" and cannot break the attribute or the
                    // filter's XML structure; a null number gives null from Escape, which
                    // string.Format writes as an empty value.
                    string filter = string.Format(FilterByNummerColumns, SecurityElement.Escape(number), columns);
                    // The comparison is on the number as a string literal; no match yields null
                    // through FirstOrDefault.
                    return this.ReadCompanies(filter).FirstOrDefault();
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Fatal | Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.GetCompanyAndStructuresByNumber, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // The raw, unescaped number is used in the message.
                    throw new DmsDataProviderException("Error while reading a companies and structures by number: " + number, ex);
                }
            }
        }

        /// <summary>
        /// Add the additional column to the selection
        /// </summary>
        /// <param name="filterFields">filter information of fields to transfer</param>
        /// <returns>the additional columns as needed string</returns>
        private string GetColumnsForTransfer(TransferCompanyStructureColumns filterFields)
        {
            // The flags are written into the scope text, so the trace shows which substructures
            // were asked for.
            using (DmsRecorder.RecordScope(Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.GetColumnsForTransfer, $"TransferCompanyStructureColumns: {filterFields}", Namespace.TraceCategory, this))
            {
                var columns = new StringBuilder();
                // Columns are added only when the flags ANDed with None give zero; otherwise the
                // result stays empty and only the company's own columns are requested.
                if ((filterFields & TransferCompanyStructureColumns.None) == 0)
                {
                    // Each selected flag adds a comma and its column list, always in the order
                    // branch, subject group, cost centre; for example Branch|CostCentre yields
                    // ",Niederlassung/@ID,Niederlassung/Nummer,Niederlassung/Bezeichnung,Kostenstelle/@ID,Kostenstelle/Bezeichnung,Kostenstelle/Kurzbezeichnung".
                    if (filterFields.HasFlag(TransferCompanyStructureColumns.Branch))
                    {
                        columns.Append(",");
                        columns.Append(ColumnsBranch);
                    }

                    // The subject group columns have no Nummer field; their short name is what
                    // ReadCompanies later stores as the number.
                    if (filterFields.HasFlag(TransferCompanyStructureColumns.SubjectGroup))
                    {
                        columns.Append(",");
                        columns.Append(ColumnsSubjectGroup);
                    }

                    // Cost centres likewise send their short name rather than a number.
                    if (filterFields.HasFlag(TransferCompanyStructureColumns.CostCentre))
                    {
                        columns.Append(",");
                        columns.Append(ColumnsCostCentre);
                    }
                }

                // With no flag set this is the empty string, and the ShowColumns list in the
                // filter becomes just "@ID,Nummer,Bezeichnung".
                string result = columns.ToString();
                // The exact column string is logged at diagnostics level so the filter actually
                // sent can be checked.
                DmsRecorder.RecordInformation(Reasons.Diagnostics, OpCodes.CompanyDataProviderModule.GetColumnsForTransfer, Namespace.TraceCategory, "ColumnsForTransfer: {0}", result);
                return result;
            }
        }

        /// <summary>
        /// This method reads the companies from the transfered XML
        /// </summary>
        /// <param name="filter">the filter</param>
        /// <returns>a list of items with the environment specific types</returns>
        private IEnumerable<ICompany> ReadCompanies(string filter)
        {
            using (DmsRecorder.RecordScope(Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.ReadCompanies, null, Namespace.TraceCategory, this))
            {
                // The list is created up front and returned even when the reply has no data, so
                // callers receive an empty list, never null.
                IList<ICompany> companies = new List<ICompany>();
                // The request names the collection element Kanzleistruktur, the contract from
                // ContractIdentifier, the data environment supplied by the base class and the
                // filter text built by the caller.
                Request request = RequestHelper.CreateDataObjectCollectionAccessReadRequest(ElementName, ContractIdentifier, DataEnvironmentIdentifier, filter);
                // The response is disposed as soon as parsing ends; everything the caller needs
                // has been copied into the DTOs by then, because the reader is created from this
                // response.
                using (Response response = RequestHandler.Execute(request, true))
                {
                    // Without data nothing is parsed and the empty list is returned.
                    if (response.HasData)
                    {
                        using (XmlReader reader = response.CreateReader())
                        {
                            // ReadToFollowing skips any wrapper elements and stops at the first
                            // company; if there is none, no company is added.
                            if (reader.ReadToFollowing("Kanzleiunternehmen"))
                            {
                                // Each pass parses one company element; at its end the reader sits
                                // on that company's end tag, which lets ReadToNextSibling find the
                                // next one.
                                do
                                {
                                    // Attribute - Guid
                                    ICompany company = DmsServiceProvider.GetDto<ICompany>(null);
                                    // The three lists are attached before parsing, so every
                                    // company carries non-null, possibly empty, collections even
                                    // when substructure columns were not requested; the local
                                    // variables are filled later by the child cases.
                                    IList<IBranch> branchList = new List<IBranch>();
                                    company.Branches = branchList;

                                    IList<ISubjectGroup> subjectGroupList = new List<ISubjectGroup>();
                                    company.SubjectGroups = subjectGroupList;

                                    IList<ICostCentre> costCentreList = new List<ICostCentre>();
                                    company.CostCentres = costCentreList;

                                    // The ID attribute is read as a string; without it the Guid
                                    // keeps the DTO's default value.
                                    if (reader.MoveToAttribute("ID"))
                                    {
                                        company.Guid = reader.ReadContentAsString();
                                    }

                                    // ReadStartElement moves from the ID attribute back to its
                                    // element and past the start tag; MoveToContent then skips
                                    // whitespace to the first child.
                                    reader.ReadStartElement();
                                    reader.MoveToContent();
                                    // The loop ends at the company's end tag, or at the end of the
                                    // stream if the XML stops early. Every case must leave the
                                    // reader just after the element it handled, so only
                                    // MoveToContent is needed at the bottom.
                                    while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
                                    {
                                        if (reader.NodeType == XmlNodeType.Element)
                                        {
                                            // Elements are matched by local name only, so a
                                            // namespace prefix on them does not matter.
                                            switch (reader.LocalName)
                                            {
                                                case "Nummer":
                                                    // ReadElementContentAsString consumes the whole
                                                    // element including its end tag, leaving the reader
                                                    // on the following node.
                                                    company.Number = reader.ReadElementContentAsString();
                                                    break;
                                                case "Bezeichnung":
                                                    company.Name = reader.ReadElementContentAsString();
                                                    break;

                                                // Child: Niederlassungen.Niederlassung
                                                case "Niederlassungen":
                                                    // The reader is on the container's start tag;
                                                    // ReadToDescendant enters it and stops at the first
                                                    // branch element.
                                                    reader.MoveToContent();
                                                    if (reader.ReadToDescendant("Niederlassung"))
                                                    {
                                                        // Each branch is parsed like a company: ID
                                                        // attribute, then child elements until its end tag,
                                                        // then the next sibling.
                                                        do
                                                        {
                                                            // Attribute - Guid
                                                            IBranch branch = DmsServiceProvider.GetDto<IBranch>(null);
                                                            if (reader.MoveToAttribute("ID"))
                                                            {
                                                                branch.Guid = reader.ReadContentAsString();
                                                            }

                                                            reader.ReadStartElement();
                                                            reader.MoveToContent();
                                                            // This loop ends on the branch's own end tag, which
                                                            // ReadToNextSibling below needs as its starting
                                                            // point.
                                                            while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
                                                            {
                                                                if (reader.NodeType == XmlNodeType.Element)
                                                                {
                                                                    switch (reader.LocalName)
                                                                    {
                                                                        case "Nummer":
                                                                            branch.Number = reader.ReadElementContentAsString();
                                                                            break;
                                                                        case "Bezeichnung":
                                                                            branch.Name = reader.ReadElementContentAsString();
                                                                            break;
                                                                        default:
                                                                            // Unknown child elements are logged as warnings and
                                                                            // skipped whole, so extra columns in the reply do
                                                                            // not stop parsing.
                                                                            DmsRecorder.RecordWarning(Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.ReadCompanies, Namespace.TraceCategory, "ElementName not read: {0}", reader.LocalName);
                                                                            reader.Skip();
                                                                            break;
                                                                    }
                                                                }

                                                                reader.MoveToContent();
                                                            }

                                                            // When no further branch follows, ReadToNextSibling
                                                            // leaves the reader at the container's end, and the
                                                            // Skip below then steps past the container so the
                                                            // company loop resumes with its next child.
                                                            branchList.Add(branch);
                                                        }
                                                        while (reader.ReadToNextSibling("Niederlassung"));
                                                    }

                                                    // continue with the next one
                                                    reader.Skip();
                                                    break;

                                                // Child: Sachgebiete.Sachgebiet
                                                case "Sachgebiete":
                                                    reader.MoveToContent();
                                                    // Subject groups are read with the same pattern as
                                                    // branches, inside the Sachgebiete container.
                                                    if (reader.ReadToDescendant("Sachgebiet"))
                                                    {
                                                        do
                                                        {
                                                            // Attribute - Guid
                                                            ISubjectGroup subjectGroup = DmsServiceProvider.GetDto<ISubjectGroup>(null);
                                                            if (reader.MoveToAttribute("ID"))
                                                            {
                                                                subjectGroup.Guid = reader.ReadContentAsString();
                                                            }

                                                            reader.ReadStartElement();
                                                            reader.MoveToContent();
                                                            while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
                                                            {
                                                                if (reader.NodeType == XmlNodeType.Element)
                                                                {
                                                                    switch (reader.LocalName)
                                                                    {
                                                                        // The short name is stored as the subject group's
                                                                        // Number; a Nummer element here would fall to the
                                                                        // default case and be skipped.
                                                                        case "Kurzbezeichnung":
                                                                            subjectGroup.Number = reader.ReadElementContentAsString();
                                                                            break;
                                                                        case "Bezeichnung":
                                                                            subjectGroup.Name = reader.ReadElementContentAsString();
                                                                            break;
                                                                        default:
                                                                            DmsRecorder.RecordWarning(Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.ReadCompanies, Namespace.TraceCategory, "ElementName not read: {0}", reader.LocalName);
                                                                            reader.Skip();
                                                                            break;
                                                                    }
                                                                }

                                                                reader.MoveToContent();
                                                            }

                                                            // The subject group is added after all its children
                                                            // have been read, even if some of them were missing.
                                                            subjectGroupList.Add(subjectGroup);
                                                        }
                                                        while (reader.ReadToNextSibling("Sachgebiet"));
                                                    }

                                                    // continue with the next one
                                                    reader.Skip();
                                                    break;

                                                // Child: Kostenstellen.Kostenstelle
                                                case "Kostenstellen":
                                                    reader.MoveToContent();
                                                    // Cost centres follow the same pattern inside the
                                                    // Kostenstellen container.
                                                    if (reader.ReadToDescendant("Kostenstelle"))
                                                    {
                                                        do
                                                        {
                                                            // Attribute - Guid
                                                            ICostCentre costCentre = DmsServiceProvider.GetDto<ICostCentre>(null);
                                                            if (reader.MoveToAttribute("ID"))
                                                            {
                                                                costCentre.Guid = reader.ReadContentAsString();
                                                            }

                                                            reader.ReadStartElement();
                                                            reader.MoveToContent();
                                                            while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
                                                            {
                                                                if (reader.NodeType == XmlNodeType.Element)
                                                                {
                                                                    switch (reader.LocalName)
                                                                    {
                                                                        case "Kurzbezeichnung":
                                                                            // As with subject groups, the short name is stored
                                                                            // as the cost centre's Number.
                                                                            costCentre.Number = reader.ReadElementContentAsString();
                                                                            break;
                                                                        case "Bezeichnung":
                                                                            costCentre.Name = reader.ReadElementContentAsString();
                                                                            break;
                                                                        default:
                                                                            DmsRecorder.RecordWarning(Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.ReadCompanies, Namespace.TraceCategory, "ElementName not read: {0}", reader.LocalName);
                                                                            reader.Skip();
                                                                            break;
                                                                    }
                                                                }

                                                                reader.MoveToContent();
                                                            }

                                                            // Added once its end tag is reached; the Skip below
                                                            // leaves the container.
                                                            costCentreList.Add(costCentre);
                                                        }
                                                        while (reader.ReadToNextSibling("Kostenstelle"));
                                                    }

                                                    // continue with the next one
                                                    reader.Skip();
                                                    break;
                                                default:
                                                    // Unknown company-level elements are logged and
                                                    // skipped whole, so the company's remaining children
                                                    // are still read.
                                                    DmsRecorder.RecordWarning(Reasons.PlugInDetails, OpCodes.CompanyDataProviderModule.ReadCompanies, Namespace.TraceCategory, "ElementName not read: {0}", reader.LocalName);
                                                    reader.Skip();
                                                    break;
                                            }
                                        }

                                        // Skips whitespace between children so the loop condition
                                        // always tests a real node.
                                        reader.MoveToContent();
                                    }

                                    // The company is added even when its ID, number or name is
                                    // missing; those properties then keep the DTO's defaults.
                                    companies.Add(company);
                                }
                                while (reader.ReadToNextSibling("Kanzleiunternehmen"));
                            }
                        }
                    }
                }

                // The count is logged for every call, including zero when nothing matched or the
                // reply had no data.
                DmsRecorder.RecordInformation(Reasons.Diagnostics, OpCodes.CompanyDataProviderModule.ReadCompanies, Namespace.TraceCategory, "Companys Count: {0}", companies.Count);
                // The result is a fully built list, not a lazy sequence, so no reading happens
                // after this method returns.
                return companies;
            }
        }
    }
}
