<?xml version="1.0" encoding="UTF-8"?>
<!-- CII invoice (EN 16931 / XRechnung CII syntax) to the flat xr invoice that dcii-v0.03.xsl reads. -->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:rsm="urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100"
    xmlns:ram="urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100"
    xmlns:udt="urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100"
    xmlns:xr="urn:ce.eu:en16931:2017:xoev-de:kosit:standard:xrechnung-1"
    exclude-result-prefixes="rsm ram udt">
  <xsl:output method="xml" indent="yes" encoding="UTF-8"/>

  <xsl:template name="date">
    <xsl:param name="d"/>
    <xsl:if test="string-length($d) = 8">
      <xsl:value-of select="concat(substring($d, 1, 4), '-', substring($d, 5, 2), '-', substring($d, 7, 2))"/>
    </xsl:if>
  </xsl:template>

  <xsl:template name="party">
    <xsl:param name="party"/>
    <xsl:param name="role"/>
    <xr:Name><xsl:value-of select="$party/ram:Name"/></xr:Name>
    <xsl:for-each select="$party/ram:SpecifiedTaxRegistration/ram:ID">
      <xr:Tax_registration scheme="{@schemeID}"><xsl:value-of select="."/></xr:Tax_registration>
    </xsl:for-each>
    <xr:Address_line_1><xsl:value-of select="$party/ram:PostalTradeAddress/ram:LineOne"/></xr:Address_line_1>
    <xr:City><xsl:value-of select="$party/ram:PostalTradeAddress/ram:CityName"/></xr:City>
    <xr:Post_code><xsl:value-of select="$party/ram:PostalTradeAddress/ram:PostcodeCode"/></xr:Post_code>
    <xr:Country_code><xsl:value-of select="$party/ram:PostalTradeAddress/ram:CountryID"/></xr:Country_code>
  </xsl:template>

  <xsl:template match="/rsm:CrossIndustryInvoice">
    <xsl:variable name="doc" select="rsm:ExchangedDocument"/>
    <xsl:variable name="tx" select="rsm:SupplyChainTradeTransaction"/>
    <xsl:variable name="set" select="$tx/ram:ApplicableHeaderTradeSettlement"/>
    <xsl:variable name="sum" select="$set/ram:SpecifiedTradeSettlementHeaderMonetarySummation"/>
    <xr:invoice>
      <xr:Invoice_number><xsl:value-of select="$doc/ram:ID"/></xr:Invoice_number>
      <xr:Invoice_issue_date>
        <xsl:call-template name="date"><xsl:with-param name="d" select="$doc/ram:IssueDateTime/udt:DateTimeString"/></xsl:call-template>
      </xr:Invoice_issue_date>
      <xr:Invoice_type_code><xsl:value-of select="$doc/ram:TypeCode"/></xr:Invoice_type_code>
      <xr:Invoice_currency_code><xsl:value-of select="$set/ram:InvoiceCurrencyCode"/></xr:Invoice_currency_code>
      <xr:Specification_identifier><xsl:value-of select="rsm:ExchangedDocumentContext/ram:GuidelineSpecifiedDocumentContextParameter/ram:ID"/></xr:Specification_identifier>
      <xr:Test_indicator><xsl:value-of select="rsm:ExchangedDocumentContext/ram:TestIndicator/udt:Indicator"/></xr:Test_indicator>
      <xr:Payment_terms><xsl:value-of select="$set/ram:SpecifiedTradePaymentTerms/ram:Description"/></xr:Payment_terms>
      <xr:Payment_due_date>
        <xsl:call-template name="date"><xsl:with-param name="d" select="$set/ram:SpecifiedTradePaymentTerms/ram:DueDateDateTime/udt:DateTimeString"/></xsl:call-template>
      </xr:Payment_due_date>
      <xr:SELLER>
        <xsl:call-template name="party"><xsl:with-param name="party" select="$tx/ram:ApplicableHeaderTradeAgreement/ram:SellerTradeParty"/></xsl:call-template>
      </xr:SELLER>
      <xr:BUYER>
        <xsl:call-template name="party"><xsl:with-param name="party" select="$tx/ram:ApplicableHeaderTradeAgreement/ram:BuyerTradeParty"/></xsl:call-template>
      </xr:BUYER>
      <xr:Actual_delivery_date>
        <xsl:call-template name="date"><xsl:with-param name="d" select="$tx/ram:ApplicableHeaderTradeDelivery/ram:ActualDeliverySupplyChainEvent/ram:OccurrenceDateTime/udt:DateTimeString"/></xsl:call-template>
      </xr:Actual_delivery_date>
      <xr:Payment_account_identifier><xsl:value-of select="$set/ram:SpecifiedTradeSettlementPaymentMeans/ram:PayeePartyCreditorFinancialAccount/ram:IBANID"/></xr:Payment_account_identifier>
      <xr:Debited_account_identifier><xsl:value-of select="$set/ram:SpecifiedTradeSettlementPaymentMeans/ram:PayerPartyDebtorFinancialAccount/ram:IBANID"/></xr:Debited_account_identifier>
      <xr:Sum_of_Invoice_line_net_amount><xsl:value-of select="$sum/ram:LineTotalAmount"/></xr:Sum_of_Invoice_line_net_amount>
      <xr:Sum_of_allowances_on_document_level><xsl:value-of select="$sum/ram:AllowanceTotalAmount"/></xr:Sum_of_allowances_on_document_level>
      <xr:Sum_of_charges_on_document_level><xsl:value-of select="$sum/ram:ChargeTotalAmount"/></xr:Sum_of_charges_on_document_level>
      <xr:Invoice_total_amount_without_VAT><xsl:value-of select="$sum/ram:TaxBasisTotalAmount"/></xr:Invoice_total_amount_without_VAT>
      <xr:Invoice_total_VAT_amount><xsl:value-of select="$sum/ram:TaxTotalAmount"/></xr:Invoice_total_VAT_amount>
      <xr:Invoice_total_amount_with_VAT><xsl:value-of select="$sum/ram:GrandTotalAmount"/></xr:Invoice_total_amount_with_VAT>
      <xr:Paid_amount><xsl:value-of select="$sum/ram:TotalPrepaidAmount"/></xr:Paid_amount>
      <xr:Amount_due_for_payment><xsl:value-of select="$sum/ram:DuePayableAmount"/></xr:Amount_due_for_payment>
      <xsl:for-each select="$set/ram:ApplicableTradeTax">
        <xr:VAT_BREAKDOWN>
          <xr:VAT_category_taxable_amount><xsl:value-of select="ram:BasisAmount"/></xr:VAT_category_taxable_amount>
          <xr:VAT_category_tax_amount><xsl:value-of select="ram:CalculatedAmount"/></xr:VAT_category_tax_amount>
          <xr:VAT_category_code><xsl:value-of select="ram:CategoryCode"/></xr:VAT_category_code>
          <xr:VAT_category_rate><xsl:value-of select="ram:RateApplicablePercent"/></xr:VAT_category_rate>
          <xr:VAT_exemption_reason_text><xsl:value-of select="ram:ExemptionReason"/></xr:VAT_exemption_reason_text>
        </xr:VAT_BREAKDOWN>
      </xsl:for-each>
      <xsl:for-each select="$tx/ram:IncludedSupplyChainTradeLineItem">
        <xr:INVOICE_LINE>
          <xr:Invoice_line_identifier><xsl:value-of select="ram:AssociatedDocumentLineDocument/ram:LineID"/></xr:Invoice_line_identifier>
          <xr:Invoice_line_note><xsl:value-of select="ram:AssociatedDocumentLineDocument/ram:IncludedNote/ram:Content"/></xr:Invoice_line_note>
          <xr:Invoiced_quantity unit="{ram:SpecifiedLineTradeDelivery/ram:BilledQuantity/@unitCode}"><xsl:value-of select="ram:SpecifiedLineTradeDelivery/ram:BilledQuantity"/></xr:Invoiced_quantity>
          <xr:Invoice_line_net_amount><xsl:value-of select="ram:SpecifiedLineTradeSettlement/ram:SpecifiedTradeSettlementLineMonetarySummation/ram:LineTotalAmount"/></xr:Invoice_line_net_amount>
          <xr:Item_net_price><xsl:value-of select="ram:SpecifiedLineTradeAgreement/ram:NetPriceProductTradePrice/ram:ChargeAmount"/></xr:Item_net_price>
          <xr:Item_gross_price><xsl:value-of select="ram:SpecifiedLineTradeAgreement/ram:GrossPriceProductTradePrice/ram:ChargeAmount"/></xr:Item_gross_price>
          <xr:Invoiced_item_VAT_category_code><xsl:value-of select="ram:SpecifiedLineTradeSettlement/ram:ApplicableTradeTax/ram:CategoryCode"/></xr:Invoiced_item_VAT_category_code>
          <xr:Invoiced_item_VAT_rate><xsl:value-of select="ram:SpecifiedLineTradeSettlement/ram:ApplicableTradeTax/ram:RateApplicablePercent"/></xr:Invoiced_item_VAT_rate>
          <xr:Item_name><xsl:value-of select="ram:SpecifiedTradeProduct/ram:Name"/></xr:Item_name>
          <xr:Item_description><xsl:value-of select="ram:SpecifiedTradeProduct/ram:Description"/></xr:Item_description>
          <xr:Item_Sellers_identifier><xsl:value-of select="ram:SpecifiedTradeProduct/ram:SellerAssignedID"/></xr:Item_Sellers_identifier>
          <xr:Item_Buyers_identifier><xsl:value-of select="ram:SpecifiedTradeProduct/ram:BuyerAssignedID"/></xr:Item_Buyers_identifier>
          <xr:Item_standard_identifier scheme="{ram:SpecifiedTradeProduct/ram:GlobalID/@schemeID}"><xsl:value-of select="ram:SpecifiedTradeProduct/ram:GlobalID"/></xr:Item_standard_identifier>
          <xr:Item_country_of_origin><xsl:value-of select="ram:SpecifiedTradeProduct/ram:OriginTradeCountry/ram:ID"/></xr:Item_country_of_origin>
        </xr:INVOICE_LINE>
      </xsl:for-each>
    </xr:invoice>
  </xsl:template>
</xsl:stylesheet>
