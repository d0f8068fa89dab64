/*
 * Finds the client company an incoming invoice's buyer belongs to. It runs a chain of read queries
 * against the data store, each built from an XML filter template. Each step narrows the candidates
 * left by the step before: tax registrations, then the IBAN, then street and post code, then an
 * IBAN prefix, then name tokens with the post code. GetCompanyGuids drives the chain and stores
 * one history entry per step that ran in instance state. GetCriteriaHistory reads that state, so
 * it must be called after GetCompanyGuids on the same instance. Every query goes through
 * GetCompaniesByFilter, which turns the response XML into Company objects holding only an ID,
 * number and name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Sdd.Data.ClientInterfaces;
using Torderel.ZUGFeRD.Interface.BusinessObjects;
using Torderel.ZUGFeRD.ServiceBus.Contracts.ErInvoiceSearch;
using Torderel.ZUGFeRD.ServiceBus.Tracing;

namespace Torderel.ZUGFeRD.ServiceBus.Business
{
    /// <summary>
    /// Holds per-call search history in a field, so one instance serves one search at a time, and
    /// the history always describes the latest search.
    /// </summary>
    [Service(typeof(SddDataAccessManager))]
    public class SddDataAccessManager

    {
        private readonly IBenchmarkTraceService benchmarkTraceService;
        private readonly IRequestHandler requestHandler;
        private readonly IRequestHelper requestHelper;

        /// <summary>
        /// Replaced with a new list at the start of every GetCompanyGuids call; stays null until
        /// the first call.
        /// </summary>
        private List<SuccessfulSearchCriteria> criteriaHistory;

        /// <summary>
        /// All three collaborators are supplied through the framework's service dependency
        /// injection, and the class keeps no other state apart from the history.
        /// </summary>
        public SddDataAccessManager([ServiceDependency] IRequestHandler requestHandler, [ServiceDependency] IRequestHelper requestHelper, [ServiceDependency] IBenchmarkTraceService benchmarkTraceService)
        {
            this.requestHandler = requestHandler;
            this.requestHelper = requestHelper;
            this.benchmarkTraceService = benchmarkTraceService;
        }

        /// <summary>
        /// Returns a list with exactly one company when the buyer is identified, and an empty list
        /// otherwise. Each later step passes the current candidates as an ID restriction, but only
        /// when that list is non-empty. An empty result therefore widens the next step to all
        /// companies. For example, if tax numbers give 3 candidates and the IBAN matches none of
        /// them, the address search then runs unrestricted.
        /// </summary>
        public IEnumerable<Company> GetCompanyGuids(Invoice plainInvoice)
        {
            using (this.benchmarkTraceService.TraceScope("GetCompanyGuids"))
            {
                var companies = new List<Company>();
                // Reset before any step runs, so the history never mixes entries from two
                // invoices.
                this.criteriaHistory = new List<SuccessfulSearchCriteria>();
                // Tax registrations are optional; with none present, the chain starts with an
                // empty candidate list and the IBAN step searches all companies.
                if (plainInvoice.Buyer?.TaxRegistrations != null && plainInvoice.Buyer.TaxRegistrations.Count > 0)
                {
                    foreach (var taxRegistration in plainInvoice.Buyer?.TaxRegistrations)
                    {
                        foreach (var newCompany in this.GetCompaniesByTaxRegistration(taxRegistration))
                        {
                            // Several registrations can hit the same company, so results are
                            // merged by Guid to keep each company once.
                            if (companies.All(oldCompany => newCompany.Guid != oldCompany.Guid))
                            {
                                companies.Add(newCompany);
                            }
                        }
                    }

                    // The entry is added even when nothing was found, so the history lists every
                    // step that ran, with its resulting list.
                    this.criteriaHistory.Add(new SuccessfulSearchCriteria { CompaniesFound = companies, CriteriaType = SearchCriteria.TaxRegistration });
                }

                string iban = null;
                // Both zero and several candidates go on to the IBAN step; a single tax match
                // skips everything up to the final checks.
                if (companies.Count != 1)
                {
                    // Kept in the outer variable because the later prefix filter reuses it; it
                    // stays null when the IBAN step was skipped.
                    iban = GetIBAN(plainInvoice);
                    if (!string.IsNullOrWhiteSpace(iban))
                    {
                        // The result replaces the candidates outright, so an IBAN with no match
                        // leaves an empty list for the address step.
                        companies = this.GetCompaniesByFinancialAccount(iban, companies);
                        this.criteriaHistory.Add(new SuccessfulSearchCriteria { CompaniesFound = companies, CriteriaType = SearchCriteria.FinancialAccount });
                    }
                }

                // Read unconditionally because both the address step and the name step use it.
                var postCode = GetPostCode(plainInvoice);
                var adresseeNameSearched = false;
                if (companies == null || companies.Count != 1)
                {
                    var street = GetStreet(plainInvoice);
                
                    // Restricted to the current candidates when there are any; otherwise it
                    // searches all companies with the given post code.
                    companies = this.GetCompaniesByAdress(street, postCode, companies);
                    this.criteriaHistory.Add(new SuccessfulSearchCriteria { CompaniesFound = companies, CriteriaType = SearchCriteria.Adress });
                    // If several companies found for address search filter additionally with Iban
                    // Reason: A company changed its address but backdates the change, so Iban still valid
                    adresseeNameSearched = true;
                }

   

                // Runs only after an address search that still left more than one company, and
                // only if an IBAN value was read earlier.
                if (adresseeNameSearched && iban != null && companies?.Count > 1)
                {
                    companies = this.FilterCompaniesByStartOfIban(iban, companies);
                    this.criteriaHistory.Add(new SuccessfulSearchCriteria { CompaniesFound = companies, CriteriaType = SearchCriteria.FilteredByIban });
                }

                // Name tokens and the post code are the last tie-breaker, applied only to a list
                // that is still ambiguous.
                if (companies?.Count > 1)
                {
                    var adresseeName = GetAdresseeName(plainInvoice);
                    companies = this.GetCompaniesByAdresseeName(adresseeName, postCode, companies);
                    this.criteriaHistory.Add(new SuccessfulSearchCriteria { CompaniesFound = companies, CriteriaType = SearchCriteria.AdresseeName });
                }

                // Can only work to distinguisch companies if they are unique
                if (companies?.Count > 1)
                {
                    // An ambiguous result is reported as no match, so callers see either exactly
                    // one company or none.
                    companies = new List<Company>();
                }

                if (companies != null)
                {
                    Tracer.Information(Namespace.TraceCategory, "Number of total found companies: {0}", companies.Count());
                }

                return companies;
            }
        }

        /// <summary>
        /// Returns the same list object the search filled, not a copy; it is null if no search has
        /// run yet.
        /// </summary>
        public List<SuccessfulSearchCriteria> GetCriteriaHistory()
        {
            return criteriaHistory;
        }



        /// <summary>
        /// Only the types "VA" and "FC" are searched; any other type returns an empty list without
        /// a query.
        /// </summary>
        public List<Company> GetCompaniesByTaxRegistration(TaxRegistration taxRegistration)
        {
            var companies = new List<Company>();
            using (this.benchmarkTraceService.TraceScope("GetCompaniesByTaxRegistration"))
            {

                switch (taxRegistration.Type)
                {
                    case "VA":
                        {
                            // The first two characters are taken as the country code and the
                            // remainder as the number, e.g. "DE123456789" gives "DE" and
                            // "123456789"; both must match for a hit.
                            var countryCode = taxRegistration.Value.Substring(0, 2);
                            var ustid = taxRegistration.Value.Remove(0, 2);
                            var filterExpression = this.GetFilterExpression(FILTER_USTID, null, countryCode, ustid);
                            companies = this.GetCompaniesByFilter(BROWSE_USTID_COMPANY, filterExpression, BROWSE_USTID_COMPANY);
                            break;
                        }

                    case "FC":
                        {
                            // Slashes are removed for the comparison against the normalized field,
                            // e.g. "12/345/67890" becomes "1234567890".
                            var tr = taxRegistration.Value.Replace("/", "");
                            // The first parameter is the registration object itself, so the
                            // template receives whatever its ToString returns. That text is
                            // compared to SteuerNr, while the slash-free value is compared to
                            // SteuerNrNorm, and either equality is enough.
                            var filterExpression = this.GetFilterExpression(FILTER_TAXREGISTRATION, null, taxRegistration, tr);
                            companies = this.GetCompaniesByFilter(BROWSE_TAXREGISTRATION_COMPANY, filterExpression, BROWSE_TAXREGISTRATION_COMPANY);
                            break;
                        }
                }

                Tracer.Information(Namespace.TraceCategory, "Number of companies found by tax registration: {0}", companies.Count);
                return companies;
            }
        }

        /// <summary>
        /// Exact IBAN match, restricted to the given companies when that list is non-empty.
        /// </summary>
        public List<Company> GetCompaniesByFinancialAccount(string iban, List<Company> companies)
        {
            using (this.benchmarkTraceService.TraceScope("GetCompaniesByFinancialAccount"))
            {
                var filterExpression = GetFilterExpression(FILTER_FINANCIAL_ACCOUNT, companies, iban);
                var foundCompanies = this.GetCompaniesByFilter(BROWSE_FINANCIALACCOUNT_COMPANY, filterExpression, BROWSE_FINANCIALACCOUNT_COMPANY);

                Tracer.Information(Namespace.TraceCategory, "Number of companies found by financial account: {0}", foundCompanies.Count);
                return foundCompanies;
            }
        }

        public List<Company> GetCompaniesByAdresseeName(string adresseeName, string postCode, List<Company> companies)
        {
            using (this.benchmarkTraceService.TraceScope("GetCompaniesByAdresseeName"))
            {
                // Splits on comma, space and hyphen and drops empty pieces; e.g. "Muster-Bau GmbH"
                // yields "Muster", "Bau" and "GmbH".
                var split = (adresseeName ?? string.Empty).Split(new[] { ',', ' ', '-' }, StringSplitOptions.RemoveEmptyEntries);

                var adresseeFilterComponents = string.Empty;
                foreach (var adresseeNameFilterParameter in split)
                {
                    // Each token becomes a Like comparison with wildcards on both sides, and all
                    // of them sit under one AND. Every token must therefore occur somewhere in
                    // AdressatNameNeutral. The fragments contain no FilterExpression tag, so
                    // passing the companies here adds nothing.
                    adresseeFilterComponents += this.GetFilterExpression(FILTER_ADRESSEE_NAME_COMPONENT, companies, adresseeNameFilterParameter);
                }

                // The joined fragments are already escaped XML, so this variant inserts them
                // unchanged and escapes only the post code by hand. The ID restriction is added to
                // this outer expression.
                var filterExpression = this.GetFilterExpressionWithoutEscaping(FILTER_ADRESSEE_NAME_OUTER, companies, adresseeFilterComponents, SecurityElement.Escape(postCode));
                var foundCompanies = this.GetCompaniesByFilter(BROWSE_ADRESS_COMPANY, filterExpression, BROWSE_ADRESS_COMPANY);

                Tracer.Information(Namespace.TraceCategory, "Number of companies found by adressee name: {0}", foundCompanies.Count);
                return foundCompanies;
            }
        }

        public List<Company> GetCompaniesByAdress(string street, string postCode, List<Company> companies)
        {
            using (this.benchmarkTraceService.TraceScope("GetCompaniesByAdress"))
            {
                // Reduces the street to its stem, e.g. "Hauptstraße 12" becomes "haupt", so
                // spelling variants of the suffix still match.
                var strasseShort = GetShortStreetName(street, new[] { "straße", "str.", "weg", "platz", "tor", "gasse" });
                strasseShort = "%" + strasseShort + "%";

                // The last space-separated token, e.g. "12"; it is wrapped in wildcards so "12a"
                // in the store also matches.
                var houseNumber = GetHouseNumber(street);
                houseNumber = "%" + houseNumber + "%";
                // The post code must match exactly, and the street must contain both the stem and
                // the house number. Otherwise the Postfach field must be Like the full, unmodified
                // street text, which has no wildcards added.
                var filterExpression = GetFilterExpression(FILTER_ADRESS, companies, postCode, strasseShort, houseNumber, street);

                var foundCompanies = this.GetCompaniesByFilter(BROWSE_ADRESS_COMPANY, filterExpression, BROWSE_ADRESS_COMPANY);
                Tracer.Information(Namespace.TraceCategory, "Number of companies found by adress: {0}", foundCompanies.Count);
                return foundCompanies;
            }
        }

        /// <summary>
        /// Matches IBANs that share all but the last five characters; e.g. a 22-character IBAN
        /// keeps its first 17 characters and gets a trailing wildcard.
        /// </summary>
        public List<Company> FilterCompaniesByStartOfIban(string iban, List<Company> companies)
        {
            using (this.benchmarkTraceService.TraceScope("FilterCompaniesByStartOfIban"))
            {
                if (string.IsNullOrWhiteSpace(iban) || iban.Length < 5)
                {
                    return companies;
                }

                var ibanFilterParameter = iban.Substring(0, iban.Length - 5) + "%";
                var filterExpression = GetFilterExpression(FILTER_FINANCIAL_ACCOUNT_LIKE, companies, ibanFilterParameter);
                var foundCompanies = this.GetCompaniesByFilter(BROWSE_FINANCIALACCOUNT_COMPANY, filterExpression, BROWSE_FINANCIALACCOUNT_COMPANY);

                Tracer.Information(Namespace.TraceCategory, "Number of companies found by start of iban: {0}", foundCompanies.Count);
                //Must return companies if no companies found, otherwise it's not a filter function
                return foundCompanies.Count == 0 ? companies : foundCompanies;
            }
        }

        /// <summary>
        /// The browse name also serves as the element name read from the response, which is why
        /// callers pass the same constant twice.
        /// </summary>
        private List<Company> GetCompaniesByFilter(string browsing, string filterExpression, string element)
        {
            var companies = new List<Company>();
            var request = this.requestHelper.CreateDataObjectCollectionAccessReadRequest(
                browsing,
                "Torderel.Sdd.Contract.Browse.5.0",
                "Torderel.DataEnvironment.Default",
                filterExpression);

            // Disposing the response ends the read, so all companies are collected inside this
            // block.
            using (var response = this.requestHandler.Execute(request))
            {
                var reader = response.CreateReader();
          
                
                // Each matching element is one company row; rows without an ID attribute are
                // skipped.
                while (reader.ReadToFollowing(element))
                {
                    var idValue = reader.GetAttribute("ID");
                    if (!string.IsNullOrWhiteSpace(idValue))
                    {
                        // Guid.Parse throws on an ID that is not a valid Guid, which aborts the
                        // whole search.
                        var company = new Company { Guid = Guid.Parse(idValue) };
                        // Reads forward in document order, so Nummer must come before
                        // AdressatNameNeutral inside each row. The number is read as a signed long
                        // and then cast to ulong.
                        reader.ReadToFollowing("Nummer");
                        company.Number = (ulong)reader.ReadElementContentAsLong();
                        reader.ReadToFollowing("AdressatNameNeutral");
                        company.Name = reader.ReadElementContentAsString();
                        companies.Add(company);
                    }
                }
            }

            return companies;
        }

        /// <summary>
        /// Returns null or whitespace input unchanged; otherwise it returns the lowercased street
        /// without the house number and without the suffix.
        /// </summary>
        private string GetShortStreetName(string street, IEnumerable<string> obsoletePostFixes)
        {
            if (string.IsNullOrWhiteSpace(street))
            {
                return street;
            }

            var splitStreet = street.Split(new[] { ' ' });
            // Finds where the last token starts and cuts it off. A street with no space is a
            // single token at index 0, so it becomes empty and its pattern is just "%%".
            var lastIndexOfHousenumber = street.LastIndexOf(splitStreet[splitStreet.Length - 1], StringComparison.Ordinal);

            street = street.Remove(lastIndexOfHousenumber).Trim().ToLowerInvariant();
            var indexOfPostFixStart = 0;
            // Uses the suffix that starts latest in the street, e.g. "am marktplatz" cuts at
            // "platz" to "am markt".
            foreach (var item in obsoletePostFixes)
            {
                if (!street.Contains(item))
                {
                    continue;
                }

                var currentIndex = street.LastIndexOf(item, StringComparison.Ordinal);
                if (currentIndex > indexOfPostFixStart)
                {
                    indexOfPostFixStart = currentIndex;
                }
            }

            // A suffix at index 0 is left in place, so a street that is only a suffix is not
            // reduced to nothing.
            if (indexOfPostFixStart > 0)
            {
                street = street.Remove(indexOfPostFixStart).Trim();
            }

            return street;
        }

        /// <summary>
        /// Returns null for blank input; the caller wraps that into "%%", which matches any street.
        /// </summary>
        private string GetHouseNumber(string street)
        {
            if (string.IsNullOrWhiteSpace(street))
            {
                return null;
            }

            var splitStreet = street.Split(new[] { ' ' });
            return splitStreet[splitStreet.Length - 1];
        }

        /// <summary>
        /// Every parameter is turned into text and XML-escaped before it is placed in the template,
        /// so quotes or angle brackets in invoice data cannot break the filter XML.
        /// </summary>
        private string GetFilterExpression(string filter, List<Company> companies, params object[] filterParams)
        {
            var escapedParams = new object[filterParams.Length];

            for (var i = 0; i < filterParams.Length; i++)
            {
                escapedParams[i] = SecurityElement.Escape(filterParams[i]?.ToString() ?? string.Empty);
            }

            // Placeholders {0} to {n} in the template take the parameters in the order given.
            var result = string.Format(filter, escapedParams);

            if (companies != null && companies.Count > 0)
            {
                result = this.AddCompanyFilterToExpression(result, companies);
            }

            return result;
        }

        /// <summary>
        /// Only for callers that pass ready-made XML fragments and escape any plain values
        /// themselves.
        /// </summary>
        private string GetFilterExpressionWithoutEscaping(string filter, List<Company> companies, params object[] filterParams)
        {
            var result = string.Format(filter, filterParams);

            if (companies != null && companies.Count > 0)
            {
                result = this.AddCompanyFilterToExpression(result, companies);
            }

            return result;
        }

        private string AddCompanyFilterToExpression(string filter, IEnumerable<Company> companies)
        {
            var newFilter = @"<FilterExpression><InExpression>
                                      <Value>
                                        <Field name=""@ID""/>
                                      </Value>
                                      <In>
                                    ";

            foreach (var company in companies)
            {
                // Adds one Guid literal per candidate, so the IN list grows with the number of
                // candidates.
                newFilter += string.Format("<Literal type=\"Guid\" value=\"{0}\"/>", company.Guid);
            }

            newFilter += @"</In></InExpression>";

            return filter.Replace("<FilterExpression>", newFilter);
        }

        #region Fields

        /// <summary>
        /// The four browse names below are each used both as the request's browse target and as the
        /// row element name in the response.
        /// </summary>
        private const string BROWSE_ADRESS_COMPANY = "AdresseZuMandant";
        private const string BROWSE_TAXREGISTRATION_COMPANY = "SteuerNrZuMandant";
        private const string BROWSE_USTID_COMPANY = "UStIdZuMandant";
        private const string BROWSE_FINANCIALACCOUNT_COMPANY = "BankZuMandant";

        /// <summary>
        /// Either the raw registration text ({0}) or its slash-free form ({1}) has to equal the
        /// stored value.
        /// </summary>
        private const string FILTER_TAXREGISTRATION = @"
            <FilterExpression>
              <BooleanExpression operator=""OR"" >
                 <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""SteuerNr""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
                 </ComparisonExpression>
                 <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""SteuerNrNorm""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{1}""/>
                    </RightOperand>
                 </ComparisonExpression>
              </BooleanExpression>
            </FilterExpression>";

        /// <summary>
        /// Country code ({0}) and number ({1}) must both match.
        /// </summary>
        private const string FILTER_USTID = @"
            <FilterExpression>
              <BooleanExpression operator=""AND"" >
                 <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""UStEGLand""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
                 </ComparisonExpression>
                 <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""UStId""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{1}""/>
                    </RightOperand>
                 </ComparisonExpression>
              </BooleanExpression>
            </FilterExpression>";

        /// <summary>
        /// The single parameter ({0}) is the full IBAN, compared for equality.
        /// </summary>
        private const string FILTER_FINANCIAL_ACCOUNT = @"
            <FilterExpression>
              <BooleanExpression operator=""AND"" >
                 <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""IBAN""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
                 </ComparisonExpression>
              </BooleanExpression>
            </FilterExpression>";

        /// <summary>
        /// The single parameter ({0}) is expected to carry its own trailing % wildcard.
        /// </summary>
        private const string FILTER_FINANCIAL_ACCOUNT_LIKE = @"
            <FilterExpression>
              <BooleanExpression operator=""AND"" >
                 <ComparisonExpression operator=""Like"">
                    <LeftOperand>
                        <Field name=""IBAN""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
                 </ComparisonExpression>
              </BooleanExpression>
            </FilterExpression>";

        /// <summary>
        /// Parameters: {0} is the post code, {1} the street stem pattern, {2} the house number
        /// pattern and {3} the raw street compared with Postfach.
        /// </summary>
        private const string FILTER_ADRESS = @"
            <FilterExpression>
              <BooleanExpression operator=""AND"" >
                 <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""PLZ""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
                 </ComparisonExpression>
                 <BooleanExpression operator=""OR"" >
                    <BooleanExpression operator=""AND"" >
                        <ComparisonExpression operator=""Like"">
                        <LeftOperand>
                            <Field name=""Strasse""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""String"" value=""{1}""/>
                        </RightOperand>
                        </ComparisonExpression>
                        <ComparisonExpression operator=""Like"">
                        <LeftOperand>
                            <Field name=""Strasse""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""String"" value=""{2}""/>
                        </RightOperand>
                        </ComparisonExpression>
                    </BooleanExpression>
                    <ComparisonExpression operator=""Like"">
                    <LeftOperand>
                        <Field name=""Postfach""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{3}""/>
                    </RightOperand>
                    </ComparisonExpression>
                 </BooleanExpression>
              </BooleanExpression>
            </FilterExpression>";

        private const string FILTER_ADRESSEE_NAME = @"
            <FilterExpression>
              <BooleanExpression operator=""AND"" >
                 <ComparisonExpression operator=""Like"">
                    <LeftOperand>
                        <Field name=""AdressatNameNeutral""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
                 </ComparisonExpression>
                 <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""PLZ""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{1}""/>
                    </RightOperand>
                 </ComparisonExpression>
              </BooleanExpression>
            </FilterExpression>";

        /// <summary>
        /// {0} takes the already built Like fragments unescaped and {1} takes the escaped post
        /// code.
        /// </summary>
        private const string FILTER_ADRESSEE_NAME_OUTER = @"
            <FilterExpression>
                <BooleanExpression operator=""AND"" >
                   {0}
                    <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                            <Field name=""PLZ""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""String"" value=""{1}""/>
                        </RightOperand>
                    </ComparisonExpression>
                </BooleanExpression>
            </FilterExpression>";

        /// <summary>
        /// {0} is a single escaped name token; the wildcards are part of the template.
        /// </summary>
        private const string FILTER_ADRESSEE_NAME_COMPONENT = @"
            <ComparisonExpression operator=""Like"">
                <LeftOperand>
                    <Field name=""AdressatNameNeutral""/>
                </LeftOperand>
                <RightOperand>
                    <Literal type=""String"" value=""%{0}%""/>
                </RightOperand>
            </ComparisonExpression>";
        #endregion
        /// <summary>
        /// A missing Buyer surfaces as a NullReferenceException and is turned into a null result.
        /// Only whether an IBAN exists is traced, never its value.
        /// </summary>
        private static string GetIBAN(Invoice plainInvoice)
        {
            try
            {
                var iban = plainInvoice.Buyer.IBAN;
                Tracer.Information(Namespace.TraceCategory, "IBAN found: {0}", iban != null);
                return iban;
            }
            catch (NullReferenceException ex)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for iban", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns null when Buyer or Address is missing; the caller still runs the address search
        /// with that value.
        /// </summary>
        private static string GetStreet(Invoice plainInvoice)
        {
            try
            {
                var street = plainInvoice.Buyer.Address.Street;
                Tracer.Information(Namespace.TraceCategory, "Street found: {0}", street != null);
                return street;
            }
            catch (NullReferenceException ex)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for tax registration", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns null when Buyer or Address is missing; the result is shared by both the address
        /// step and the name step.
        /// </summary>
        private static string GetPostCode(Invoice plainInvoice)
        {
            try
            {
                string postCode = plainInvoice.Buyer.Address.Postcode;
                Tracer.Information(Namespace.TraceCategory, "Post code found: {0}", postCode != null);
                return postCode;
            }
            catch (NullReferenceException ex)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for tax registration", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns null when Buyer is missing; the name step treats that value as an empty name.
        /// </summary>
        private static string GetAdresseeName(Invoice plainInvoice)
        {
            try
            {
                var adresseeName = plainInvoice.Buyer.Name;
                Tracer.Information(Namespace.TraceCategory, "Adressee name found: {0}", adresseeName != null);
                return adresseeName;
            }
            catch (NullReferenceException ex)
            {
                Tracer.Information(Namespace.TraceCategory, "Error while searching for tax registration", ex.Message);
            }

            return null;
        }

    }
}
