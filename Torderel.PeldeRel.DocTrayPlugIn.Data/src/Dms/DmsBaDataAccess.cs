/*
 * Looks up accounting and business-partner data through a generic request pipeline: each public
 * method builds an XML filter expression from string templates, has requestHelper wrap it in a
 * collection read request for one element type, runs it through requestHandler, and reads the
 * first matching element from the XML response. Input values are XML-escaped before they are
 * inserted into the templates. All three methods trace their work the same way. On failure they
 * rethrow system exceptions and otherwise log the error and return whatever result was held at
 * that point. GetValidVatId normalises VAT IDs for the two business-partner lookups.
 */
using System;
using System.Security;
using Torderel.PeldeRel.DocTrayPlugIn.Interface;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Sdd.Data.ClientInterfaces;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Diagnostics;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;
using Torderel.Framework.ServiceModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    /// <summary>
    /// Datenbank-Zugriff auf das Dms System
    /// </summary>
    public class DmsBaDataAccess : IDmsBaDataAccess
    {
        #region private Member

        // Template Link tbd_tbF149
        // create filter expression
        private const string FILTER_TAXREGISTRATION_CLIENT =
           @"
            <FilterExpression>
              <BooleanExpression operator=""AND"" >
                  <BooleanExpression operator=""OR"" >
                     {0}
                     {1}
                  </BooleanExpression>
                  <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""DMS_MANDANT_NR""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{2}""/>
                    </RightOperand>
                 </ComparisonExpression>
              </BooleanExpression>
             <Top count=""1"" />
             <Order>
    	        <OrderField name=""Buchungsdatum"" direction=""DESC""/>
             </Order>
            </FilterExpression>";

        /// <summary>
        /// Fills slot {0} of FILTER_TAXREGISTRATION_CLIENT, so the tax number is one branch of the
        /// OR that is then ANDed with the DMS_MANDANT_NR client match.
        /// </summary>
        private const string EXPRESSION_STRNR =
            @"
            <ComparisonExpression operator=""Equals"">
                <LeftOperand>
                    <Field name=""StNr""/>
                </LeftOperand>
                <RightOperand>
                    <Literal type=""String"" value=""{0}""/>
                </RightOperand>
            </ComparisonExpression>
        ";

        /// <summary>
        /// Fills slot {1} of FILTER_TAXREGISTRATION_CLIENT, as the second OR branch beside the StNr
        /// comparison.
        /// </summary>
        private const string EXPRESSION_USTID =
            @"
            <ComparisonExpression operator=""Equals"">
                <LeftOperand>
                    <Field name=""UstId""/>
                </LeftOperand>
                <RightOperand>
                    <Literal type=""String"" value=""{0}""/>
                </RightOperand>
            </ComparisonExpression>
        ";

        // tbd_tbF160
        private const string EXPRESSION_VATID =
           @"
          <FilterExpression>           
            <BooleanExpression operator=""AND"" > 
                <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""DEBKRED_EGUSTID""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
                </ComparisonExpression>
                <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""DEBKRED_MANDANTNR""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{1}""/>
                    </RightOperand>
                </ComparisonExpression>
                <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""DEBKRED_SATZART""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""K""/>
                    </RightOperand>
                </ComparisonExpression>
                <ComparisonExpression operator=""Less"">
                    <LeftOperand>
                        <Field name=""SYSINDEXSTATE""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""Int32"" value=""65001""/>
                    </RightOperand>
                </ComparisonExpression>
            </BooleanExpression>
          </FilterExpression>
        ";

        // tbd_tbF153
        private const string EXPRESSION_VATID_OR_TAXID =
            @"
              <FilterExpression>
                 <BooleanExpression operator=""AND"" >
                    <ComparisonExpression operator=""Like"">
                        <LeftOperand>
                            <Field name=""DEBKRED_ID""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""String"" value=""{0}K%""/>
                        </RightOperand>
                    </ComparisonExpression>   
                    <ComparisonExpression operator=""Less"">
                        <LeftOperand>
                            <Field name=""SYSINDEXSTATE""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""Int32"" value=""65001""/>
                        </RightOperand>
                    </ComparisonExpression>                   
                    <BooleanExpression operator=""{1}"" >                                       
                       {2}
                       {3}
                    </BooleanExpression>
                 </BooleanExpression>
             </FilterExpression>
        ";

        // tbd_tbF151
        private const string COMPARE_EXPRESSION_TAXNR =
            @"
            <ComparisonExpression operator=""Equals"">
                    <LeftOperand>
                        <Field name=""TAX_NR""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
                 </ComparisonExpression>                 
        ";

        // tbd_tbF150
        private const string COMPARE_EXPRESSION_VATID =
            @"
            <ComparisonExpression operator=""Equals"">
                    <LeftOperand>   
                        <Field name=""TAX_ID""/>
                    </LeftOperand>
                    <RightOperand>
                        <Literal type=""String"" value=""{0}""/>
                    </RightOperand>
            </ComparisonExpression>     
        ";

        //*************************************************
        // Datenstemplate
        //*************************************************

        // data contract and data type of steuerzukonto table
        private const string DATA_CONTRACT_DMS = "PeldeRel.Contract.1.0";

        // element name of steuerzukonto table
        private const string DMS_STEUERZUKONTO_ELEMENT = "SteuerZuKonto";

        // element name of ustidzugp table
        private const string DMS_USTIDZUGP = "UStIdzuGP";

        // element name of steuerinfoszugp table
        private const string DMS_STEUERINFOSZUGP = "SteuerInfoszuGP";

        /// <summary>
        /// Passed with DATA_CONTRACT_DMS to every read request, so all three lookups use the same
        /// contract and data environment.
        /// </summary>
        private const string DATA_ENVIRONMENT_DEFAULT = "Torderel.DataEnvironment.Default";

        /// <summary>
        /// Executes the requests that requestHelper builds; each response is disposed right after
        /// its first match is read.
        /// </summary>
        private readonly IRequestHandler requestHandler;
        private readonly IRequestHelper requestHelper;

        #endregion

        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="requestHandler">Stellt die Schnittstelle für die Verarbeitung von Datenoperationen bereit</param>
        /// <param name="requestHelper">for easy generation and initializing a Requests for IRequestHanlder</param>
        public DmsBaDataAccess([ServiceDependency] IRequestHandler requestHandler, [ServiceDependency] IRequestHelper requestHelper)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                this.requestHelper = requestHelper;
                this.requestHandler = requestHandler;
            }
        }

        /// <summary>
        /// Ermittelt die Kontierungsdaten zu Steuernummer.
        /// </summary>
        /// <param name="taxNumber">Steuernummer.</param>
        /// <param name="taxId">Umsatzsteuernummer.</param>
        /// <param name="clientNr">Mandantennummer.</param>
        /// <returns></returns>
        public IOcrAccountingInfo ReadAccountForTaxInformation(string taxNumber, string taxId, string clientNr)
        {
            using (var trace = Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                using (var scope = new TraceScope(Interface.CommonComponent.DataModule.ReadDms, "ReadAccountForTaxInformation"))
                {
                    // Stays null when no row matches, so callers get null both for "not found" and
                    // for a non-system failure before any row was read.
                    IOcrAccountingInfo ocrAccountingInfo = null;

                    try
                    {
                        // Steuernummer und UstId sind leer.
                        if (string.IsNullOrWhiteSpace(clientNr) || string.IsNullOrWhiteSpace(taxNumber) && string.IsNullOrWhiteSpace(taxId))
                        {
                            // Because && binds tighter than ||, the method returns null when the
                            // client number is blank, or when both tax values are blank; one of
                            // taxNumber or taxId is enough to query.
                            return null;
                        }

                        if (!string.IsNullOrWhiteSpace(taxNumber))
                        {
                            // Separators are dropped so that, for example, "123/456/78901" becomes
                            // "12345678901" before it is compared with StNr.
                            taxNumber = taxNumber.Replace("/", "").Trim();
                        }

                        // A blank input yields an empty fragment, so the OR in the filter then
                        // holds only the other comparison. SecurityElement.Escape keeps quotes,
                        // ampersands and angle brackets from breaking the value attribute.
                        var expressionStrNr = !string.IsNullOrWhiteSpace(taxNumber) ? string.Format(EXPRESSION_STRNR, SecurityElement.Escape(taxNumber)) : string.Empty;
                        var expressionUstId = !string.IsNullOrWhiteSpace(taxId) ? string.Format(EXPRESSION_USTID, SecurityElement.Escape(taxId)) : string.Empty;

                        // Slot {2} is the client number. The template adds Top count 1 and orders
                        // by Buchungsdatum descending, so the server returns at most the most
                        // recent booking for the client and tax data.
                        var filterExpression = string.Format(FILTER_TAXREGISTRATION_CLIENT, expressionStrNr, expressionUstId, SecurityElement.Escape(clientNr));

                        // get data object collection access request
                        var request = requestHelper.CreateDataObjectCollectionAccessReadRequest(
                            DMS_STEUERZUKONTO_ELEMENT,
                            DATA_CONTRACT_DMS,
                            DATA_ENVIRONMENT_DEFAULT,
                            filterExpression);

                        using (var response = requestHandler.Execute(request))
                        {
                            var reader = response.CreateReader();
                            // Only the first SteuerZuKonto element is used; the break leaves the
                            // loop after one record.
                            while (reader.ReadToFollowing(DMS_STEUERZUKONTO_ELEMENT))
                            {
                                ocrAccountingInfo = new OcrAccountingInfo();
                                // ReadElementString reads the elements in a fixed sequence, so the
                                // response must list Konto, Name, Buchungsdatum, Sachkonto, KOST1
                                // and KOST2 in exactly this order. A different name throws an
                                // XmlException, which the catch below handles.
                                reader.ReadToFollowing("Konto");
                                ocrAccountingInfo.Account = reader.ReadElementString("Konto");
                                ocrAccountingInfo.Name = reader.ReadElementString("Name");
                                // Buchungsdatum is only needed for ordering on the server, but it
                                // must still be read so the reader moves on to Sachkonto.
                                reader.ReadElementString("Buchungsdatum"); // skip
                                ocrAccountingInfo.ImpersonalAccount = reader.ReadElementString("Sachkonto");
                                ocrAccountingInfo.CostCenter = reader.ReadElementString("KOST1");
                                ocrAccountingInfo.CostUnit = reader.ReadElementString("KOST2");
                                break;
                            }
                        }

                        scope.Done();
                        trace.SetMethodReturnValue(ocrAccountingInfo);
                        return ocrAccountingInfo;
                    }
                    catch (Exception ex)
                    {
                        scope.Error(ex);
                        Tracer.Error(Namespace.TraceCategory, ex);
                        // Exceptions that DocTrayExceptionHelper.IsSystemException classifies as
                        // system exceptions propagate. All others have already been logged and are
                        // turned into the return value below.
                        if (DocTrayExceptionHelper.IsSystemException(ex))
                        {
                            throw;
                        }

                        // If the failure came after the object was created, the fields read up to
                        // that point are returned.
                        trace.SetMethodReturnValue(ocrAccountingInfo);
                        return ocrAccountingInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Business partner aus Stammdaten (Mandanten DB) lesen
        /// </summary>
        ///  <param name="companyNumber">Mandantennummer.</param>
        /// <param name="vatId">Umsatzsteuernummer.</param>
        /// <returns></returns>
        public string ReadBusinessPartnerFromDmsMasterData(string companyNumber, string vatId)
        {
            using (var trace = Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                using (var scope = new TraceScope(Interface.CommonComponent.DataModule.ReadDms, "ReadBusinessPartnerFromDmsMasterData"))
                {
                    string businessPartnerId = null;

                    try
                    {
                        // A DE prefix is removed before the lookup, so "DE123456789" is searched
                        // as "123456789".
                        vatId = GetValidVatId(vatId);

                        // Only the VAT ID is checked. A blank VAT ID gives null without a query.
                        if (string.IsNullOrWhiteSpace(vatId))
                        {
                            return null;
                        }

                        // The template matches DEBKRED_EGUSTID against the VAT ID and
                        // DEBKRED_MANDANTNR against the company number. It also requires
                        // DEBKRED_SATZART to be "K" and SYSINDEXSTATE to be below 65001. It has no
                        // Top element, so the loop below simply takes the first returned UStIdzuGP
                        // row.
                        var filterExpression = string.Format(EXPRESSION_VATID, SecurityElement.Escape(vatId), SecurityElement.Escape(companyNumber));

                        // get data object collection access request
                        var request = requestHelper.CreateDataObjectCollectionAccessReadRequest(
                            DMS_USTIDZUGP,
                            DATA_CONTRACT_DMS,
                            DATA_ENVIRONMENT_DEFAULT,
                            filterExpression);

                        using (var response = requestHandler.Execute(request))
                        {
                            var reader = response.CreateReader();
                            while (reader.ReadToFollowing(DMS_USTIDZUGP))
                            {
                                // Skips ahead to the partner number inside the current record;
                                // other fields of the record are ignored.
                                reader.ReadToFollowing("Geschaeftspartnernummer");
                                businessPartnerId = reader.ReadElementString("Geschaeftspartnernummer");
                                break;
                            }
                        }
                        scope.Done();

                        trace.SetMethodReturnValue(businessPartnerId);
                        return businessPartnerId;
                    }
                    catch (Exception ex)
                    {
                        scope.Error(ex);
                        Tracer.Error(Namespace.TraceCategory, ex);
                        if (DocTrayExceptionHelper.IsSystemException(ex))
                        {
                            throw;
                        }

                        trace.SetMethodReturnValue(businessPartnerId);
                        return businessPartnerId;
                    }
                }
            }
        }

        /// <summary>
        /// Business partner in Archivdaten für Umsatzsteuer-ID, Steuernr. suchen.
        /// </summary>
        /// <param name="companyNumber">Mandantennummer.</param>
        /// <param name="vatId">Umsatzsteuernummer.</param>
        /// <param name="taxNr">Steuernr</param>
        /// <returns></returns>
        public string ReadBusinessPartnerFromOcrArchiveData(string companyNumber, string vatId, string taxNr)
        {
            using (var trace = Tracer.TraceMethod(Namespace.TraceCategory, this))
            {
                using (var scope = new TraceScope(Interface.CommonComponent.DataModule.ReadDms, "ReadBusinessPartnerFromOcrArchiveData"))
                {
                    string businessPartnerId = null;

                    try
                    {
                        vatId = GetValidVatId(vatId);
                        // Unlike ReadAccountForTaxInformation, the tax number is used as given,
                        // without removing slashes. Each blank value produces an empty fragment
                        // for the inner BooleanExpression.
                        var expressionVatId = !string.IsNullOrWhiteSpace(vatId) ? string.Format(COMPARE_EXPRESSION_VATID, SecurityElement.Escape(vatId)) : string.Empty;
                        var expressionTaxNr = !string.IsNullOrWhiteSpace(taxNr) ? string.Format(COMPARE_EXPRESSION_TAXNR, SecurityElement.Escape(taxNr)) : string.Empty;

                        // DEBKRED_ID is matched by prefix, so the company number is left-padded to
                        // nine digits: "12345" becomes "000012345", and the filter then matches
                        // IDs like "000012345K...". Longer values are used unchanged.
                        if (companyNumber.Length < 9)
                        {
                            companyNumber = companyNumber.PadLeft(9, '0');
                        }

                        // Fills the operator of the inner BooleanExpression, so a row qualifies if
                        // either the TAX_ID or the TAX_NR comparison holds.
                        var compareOperator = "OR";

                        // The outer AND combines the DEBKRED_ID Like pattern (company number plus
                        // "K%"), the SYSINDEXSTATE below 65001 condition and the inner OR of the
                        // VAT and tax-number comparisons.
                        var filterExpression = string.Format(
                            EXPRESSION_VATID_OR_TAXID,
                            SecurityElement.Escape(companyNumber),
                            compareOperator,
                            expressionVatId,
                            expressionTaxNr);

                        // get data object collection access request
                        var request = requestHelper.CreateDataObjectCollectionAccessReadRequest(
                            DMS_STEUERINFOSZUGP,
                            DATA_CONTRACT_DMS,
                            DATA_ENVIRONMENT_DEFAULT,
                            filterExpression);

                        using (var response = requestHandler.Execute(request))
                        {
                            var reader = response.CreateReader();
                            // As in the other lookups, the first SteuerInfoszuGP record wins and
                            // its Geschaeftspartnernummer is the result.
                            while (reader.ReadToFollowing(DMS_STEUERINFOSZUGP))
                            {
                                reader.ReadToFollowing("Geschaeftspartnernummer");
                                businessPartnerId = reader.ReadElementString("Geschaeftspartnernummer");
                                break;
                            }
                        }

                        scope.Done();

                        trace.SetMethodReturnValue(businessPartnerId);
                        return businessPartnerId;
                    }
                    catch (Exception ex)
                    {
                        scope.Error(ex);
                        Tracer.Error(Namespace.TraceCategory, ex);
                        if (DocTrayExceptionHelper.IsSystemException(ex))
                        {
                            throw;
                        }

                        trace.SetMethodReturnValue(businessPartnerId);
                        return businessPartnerId;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by both business-partner lookups so that the VAT ID is normalised the same way
        /// before it reaches either filter.
        /// </summary>
        private string GetValidVatId(string vatId)
        {
            // The check trims and upper-cases first, so " de123456789" counts as DE. The returned
            // value is then upper-cased and trimmed as well, which gives "123456789".
            if (vatId != null && vatId.Trim().ToUpper().StartsWith("DE"))
            {
                return vatId.ToUpper().Trim().Replace("DE", string.Empty);
            }

            // Null, blank and non-DE values come back exactly as passed in, without trimming or
            // case change.
            return vatId;
        }
    }
}
