<?xml version="1.0" encoding="UTF-8"?>
<!-- The flat xr invoice (from cii-xr.xsl, ubl-invoice-xr.xsl or ubl-creditnote-xr.xsl) to the internal CII (DCII):
     the EN 16931 CII syntax, holding the elements the invoice mapping reads. Empty values are left out. -->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:xr="urn:ce.eu:en16931:2017:xoev-de:kosit:standard:xrechnung-1"
    xmlns:rsm="urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100"
    xmlns:ram="urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100"
    xmlns:udt="urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100"
    exclude-result-prefixes="xr">
  <xsl:output method="xml" indent="yes" encoding="UTF-8"/>

  <!-- An element named $name holding $value, left out when the value is empty. -->
  <xsl:template name="element">
    <xsl:param name="name"/>
    <xsl:param name="value"/>
    <xsl:if test="normalize-space($value) != ''">
      <xsl:element name="{$name}" namespace="urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100">
        <xsl:value-of select="normalize-space($value)"/>
      </xsl:element>
    </xsl:if>
  </xsl:template>

  <xsl:template name="date">
    <xsl:param name="name"/>
    <xsl:param name="value"/>
    <xsl:if test="normalize-space($value) != ''">
      <xsl:element name="{$name}" namespace="urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100">
        <udt:DateTimeString format="102"><xsl:value-of select="translate(normalize-space($value), '-', '')"/></udt:DateTimeString>
      </xsl:element>
    </xsl:if>
  </xsl:template>

  <xsl:template name="party">
    <xsl:param name="party"/>
    <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:Name'"/><xsl:with-param name="value" select="$party/xr:Name"/></xsl:call-template>
    <ram:PostalTradeAddress>
      <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:PostcodeCode'"/><xsl:with-param name="value" select="$party/xr:Post_code"/></xsl:call-template>
      <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:LineOne'"/><xsl:with-param name="value" select="$party/xr:Address_line_1"/></xsl:call-template>
      <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:CityName'"/><xsl:with-param name="value" select="$party/xr:City"/></xsl:call-template>
      <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:CountryID'"/><xsl:with-param name="value" select="$party/xr:Country_code"/></xsl:call-template>
    </ram:PostalTradeAddress>
    <xsl:for-each select="$party/xr:Tax_registration[normalize-space(.) != '']">
      <ram:SpecifiedTaxRegistration>
        <ram:ID schemeID="{@scheme}"><xsl:value-of select="normalize-space(.)"/></ram:ID>
      </ram:SpecifiedTaxRegistration>
    </xsl:for-each>
  </xsl:template>

  <xsl:template match="/xr:invoice">
    <rsm:CrossIndustryInvoice>
      <rsm:ExchangedDocumentContext>
        <xsl:if test="normalize-space(xr:Test_indicator) != ''">
          <ram:TestIndicator><udt:Indicator><xsl:value-of select="normalize-space(xr:Test_indicator)"/></udt:Indicator></ram:TestIndicator>
        </xsl:if>
        <ram:GuidelineSpecifiedDocumentContextParameter>
          <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:ID'"/><xsl:with-param name="value" select="xr:Specification_identifier"/></xsl:call-template>
        </ram:GuidelineSpecifiedDocumentContextParameter>
      </rsm:ExchangedDocumentContext>
      <rsm:ExchangedDocument>
        <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:ID'"/><xsl:with-param name="value" select="xr:Invoice_number"/></xsl:call-template>
        <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:TypeCode'"/><xsl:with-param name="value" select="xr:Invoice_type_code"/></xsl:call-template>
        <xsl:call-template name="date"><xsl:with-param name="name" select="'ram:IssueDateTime'"/><xsl:with-param name="value" select="xr:Invoice_issue_date"/></xsl:call-template>
      </rsm:ExchangedDocument>
      <rsm:SupplyChainTradeTransaction>
        <xsl:for-each select="xr:INVOICE_LINE">
          <ram:IncludedSupplyChainTradeLineItem>
            <ram:AssociatedDocumentLineDocument>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:LineID'"/><xsl:with-param name="value" select="xr:Invoice_line_identifier"/></xsl:call-template>
              <xsl:if test="normalize-space(xr:Invoice_line_note) != ''">
                <ram:IncludedNote><ram:Content><xsl:value-of select="normalize-space(xr:Invoice_line_note)"/></ram:Content></ram:IncludedNote>
              </xsl:if>
            </ram:AssociatedDocumentLineDocument>
            <ram:SpecifiedTradeProduct>
              <xsl:if test="normalize-space(xr:Item_standard_identifier) != ''">
                <ram:GlobalID schemeID="{xr:Item_standard_identifier/@scheme}"><xsl:value-of select="normalize-space(xr:Item_standard_identifier)"/></ram:GlobalID>
              </xsl:if>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:SellerAssignedID'"/><xsl:with-param name="value" select="xr:Item_Sellers_identifier"/></xsl:call-template>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:BuyerAssignedID'"/><xsl:with-param name="value" select="xr:Item_Buyers_identifier"/></xsl:call-template>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:Name'"/><xsl:with-param name="value" select="xr:Item_name"/></xsl:call-template>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:Description'"/><xsl:with-param name="value" select="xr:Item_description"/></xsl:call-template>
              <xsl:if test="normalize-space(xr:Item_country_of_origin) != ''">
                <ram:OriginTradeCountry><ram:ID><xsl:value-of select="normalize-space(xr:Item_country_of_origin)"/></ram:ID></ram:OriginTradeCountry>
              </xsl:if>
            </ram:SpecifiedTradeProduct>
            <ram:SpecifiedLineTradeAgreement>
              <xsl:if test="normalize-space(xr:Item_gross_price) != ''">
                <ram:GrossPriceProductTradePrice><ram:ChargeAmount><xsl:value-of select="normalize-space(xr:Item_gross_price)"/></ram:ChargeAmount></ram:GrossPriceProductTradePrice>
              </xsl:if>
              <xsl:if test="normalize-space(xr:Item_net_price) != ''">
                <ram:NetPriceProductTradePrice><ram:ChargeAmount><xsl:value-of select="normalize-space(xr:Item_net_price)"/></ram:ChargeAmount></ram:NetPriceProductTradePrice>
              </xsl:if>
            </ram:SpecifiedLineTradeAgreement>
            <ram:SpecifiedLineTradeDelivery>
              <xsl:if test="normalize-space(xr:Invoiced_quantity) != ''">
                <ram:BilledQuantity unitCode="{xr:Invoiced_quantity/@unit}"><xsl:value-of select="normalize-space(xr:Invoiced_quantity)"/></ram:BilledQuantity>
              </xsl:if>
            </ram:SpecifiedLineTradeDelivery>
            <ram:SpecifiedLineTradeSettlement>
              <ram:ApplicableTradeTax>
                <ram:TypeCode>VAT</ram:TypeCode>
                <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:CategoryCode'"/><xsl:with-param name="value" select="xr:Invoiced_item_VAT_category_code"/></xsl:call-template>
                <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:RateApplicablePercent'"/><xsl:with-param name="value" select="xr:Invoiced_item_VAT_rate"/></xsl:call-template>
              </ram:ApplicableTradeTax>
              <ram:SpecifiedTradeSettlementLineMonetarySummation>
                <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:LineTotalAmount'"/><xsl:with-param name="value" select="xr:Invoice_line_net_amount"/></xsl:call-template>
              </ram:SpecifiedTradeSettlementLineMonetarySummation>
            </ram:SpecifiedLineTradeSettlement>
          </ram:IncludedSupplyChainTradeLineItem>
        </xsl:for-each>
        <ram:ApplicableHeaderTradeAgreement>
          <ram:SellerTradeParty>
            <xsl:call-template name="party"><xsl:with-param name="party" select="xr:SELLER"/></xsl:call-template>
          </ram:SellerTradeParty>
          <ram:BuyerTradeParty>
            <xsl:call-template name="party"><xsl:with-param name="party" select="xr:BUYER"/></xsl:call-template>
          </ram:BuyerTradeParty>
        </ram:ApplicableHeaderTradeAgreement>
        <ram:ApplicableHeaderTradeDelivery>
          <xsl:if test="normalize-space(xr:Actual_delivery_date) != ''">
            <ram:ActualDeliverySupplyChainEvent>
              <xsl:call-template name="date"><xsl:with-param name="name" select="'ram:OccurrenceDateTime'"/><xsl:with-param name="value" select="xr:Actual_delivery_date"/></xsl:call-template>
            </ram:ActualDeliverySupplyChainEvent>
          </xsl:if>
        </ram:ApplicableHeaderTradeDelivery>
        <ram:ApplicableHeaderTradeSettlement>
          <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:InvoiceCurrencyCode'"/><xsl:with-param name="value" select="xr:Invoice_currency_code"/></xsl:call-template>
          <xsl:if test="normalize-space(xr:Payment_account_identifier) != '' or normalize-space(xr:Debited_account_identifier) != ''">
            <ram:SpecifiedTradeSettlementPaymentMeans>
              <xsl:if test="normalize-space(xr:Debited_account_identifier) != ''">
                <ram:PayerPartyDebtorFinancialAccount><ram:IBANID><xsl:value-of select="normalize-space(xr:Debited_account_identifier)"/></ram:IBANID></ram:PayerPartyDebtorFinancialAccount>
              </xsl:if>
              <xsl:if test="normalize-space(xr:Payment_account_identifier) != ''">
                <ram:PayeePartyCreditorFinancialAccount><ram:IBANID><xsl:value-of select="normalize-space(xr:Payment_account_identifier)"/></ram:IBANID></ram:PayeePartyCreditorFinancialAccount>
              </xsl:if>
            </ram:SpecifiedTradeSettlementPaymentMeans>
          </xsl:if>
          <xsl:for-each select="xr:VAT_BREAKDOWN">
            <ram:ApplicableTradeTax>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:CalculatedAmount'"/><xsl:with-param name="value" select="xr:VAT_category_tax_amount"/></xsl:call-template>
              <ram:TypeCode>VAT</ram:TypeCode>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:ExemptionReason'"/><xsl:with-param name="value" select="xr:VAT_exemption_reason_text"/></xsl:call-template>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:BasisAmount'"/><xsl:with-param name="value" select="xr:VAT_category_taxable_amount"/></xsl:call-template>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:CategoryCode'"/><xsl:with-param name="value" select="xr:VAT_category_code"/></xsl:call-template>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:RateApplicablePercent'"/><xsl:with-param name="value" select="xr:VAT_category_rate"/></xsl:call-template>
            </ram:ApplicableTradeTax>
          </xsl:for-each>
          <xsl:if test="normalize-space(xr:Payment_terms) != '' or normalize-space(xr:Payment_due_date) != ''">
            <ram:SpecifiedTradePaymentTerms>
              <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:Description'"/><xsl:with-param name="value" select="xr:Payment_terms"/></xsl:call-template>
              <xsl:call-template name="date"><xsl:with-param name="name" select="'ram:DueDateDateTime'"/><xsl:with-param name="value" select="xr:Payment_due_date"/></xsl:call-template>
            </ram:SpecifiedTradePaymentTerms>
          </xsl:if>
          <ram:SpecifiedTradeSettlementHeaderMonetarySummation>
            <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:LineTotalAmount'"/><xsl:with-param name="value" select="xr:Sum_of_Invoice_line_net_amount"/></xsl:call-template>
            <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:ChargeTotalAmount'"/><xsl:with-param name="value" select="xr:Sum_of_charges_on_document_level"/></xsl:call-template>
            <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:AllowanceTotalAmount'"/><xsl:with-param name="value" select="xr:Sum_of_allowances_on_document_level"/></xsl:call-template>
            <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:TaxBasisTotalAmount'"/><xsl:with-param name="value" select="xr:Invoice_total_amount_without_VAT"/></xsl:call-template>
            <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:TaxTotalAmount'"/><xsl:with-param name="value" select="xr:Invoice_total_VAT_amount"/></xsl:call-template>
            <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:GrandTotalAmount'"/><xsl:with-param name="value" select="xr:Invoice_total_amount_with_VAT"/></xsl:call-template>
            <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:TotalPrepaidAmount'"/><xsl:with-param name="value" select="xr:Paid_amount"/></xsl:call-template>
            <xsl:call-template name="element"><xsl:with-param name="name" select="'ram:DuePayableAmount'"/><xsl:with-param name="value" select="xr:Amount_due_for_payment"/></xsl:call-template>
          </ram:SpecifiedTradeSettlementHeaderMonetarySummation>
        </ram:ApplicableHeaderTradeSettlement>
      </rsm:SupplyChainTradeTransaction>
    </rsm:CrossIndustryInvoice>
  </xsl:template>
</xsl:stylesheet>
