<?xml version="1.0" encoding="UTF-8"?>
<!-- UBL 2.1 invoice (EN 16931 / XRechnung UBL syntax) to the flat xr invoice that dcii-v0.03.xsl reads. -->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:ubl="urn:oasis:names:specification:ubl:schema:xsd:Invoice-2"
    xmlns:cac="urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"
    xmlns:cbc="urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"
    xmlns:xr="urn:ce.eu:en16931:2017:xoev-de:kosit:standard:xrechnung-1"
    exclude-result-prefixes="ubl cac cbc">
  <xsl:output method="xml" indent="yes" encoding="UTF-8"/>

  <xsl:template name="party">
    <xsl:param name="party"/>
    <xr:Name>
      <xsl:choose>
        <xsl:when test="$party/cac:PartyLegalEntity/cbc:RegistrationName"><xsl:value-of select="$party/cac:PartyLegalEntity/cbc:RegistrationName"/></xsl:when>
        <xsl:otherwise><xsl:value-of select="$party/cac:PartyName/cbc:Name"/></xsl:otherwise>
      </xsl:choose>
    </xr:Name>
    <xsl:for-each select="$party/cac:PartyTaxScheme[cbc:CompanyID]">
      <xr:Tax_registration>
        <xsl:attribute name="scheme">
          <xsl:choose>
            <xsl:when test="cac:TaxScheme/cbc:ID = 'VAT'">VA</xsl:when>
            <xsl:otherwise>FC</xsl:otherwise>
          </xsl:choose>
        </xsl:attribute>
        <xsl:value-of select="cbc:CompanyID"/>
      </xr:Tax_registration>
    </xsl:for-each>
    <xr:Address_line_1><xsl:value-of select="$party/cac:PostalAddress/cbc:StreetName"/></xr:Address_line_1>
    <xr:City><xsl:value-of select="$party/cac:PostalAddress/cbc:CityName"/></xr:City>
    <xr:Post_code><xsl:value-of select="$party/cac:PostalAddress/cbc:PostalZone"/></xr:Post_code>
    <xr:Country_code><xsl:value-of select="$party/cac:PostalAddress/cac:Country/cbc:IdentificationCode"/></xr:Country_code>
  </xsl:template>

  <xsl:template match="/ubl:Invoice">
    <xsl:variable name="sum" select="cac:LegalMonetaryTotal"/>
    <xr:invoice>
      <xr:Invoice_number><xsl:value-of select="cbc:ID"/></xr:Invoice_number>
      <xr:Invoice_issue_date><xsl:value-of select="cbc:IssueDate"/></xr:Invoice_issue_date>
      <xr:Invoice_type_code><xsl:value-of select="cbc:InvoiceTypeCode | cbc:CreditNoteTypeCode"/></xr:Invoice_type_code>
      <xr:Invoice_currency_code><xsl:value-of select="cbc:DocumentCurrencyCode"/></xr:Invoice_currency_code>
      <xr:Specification_identifier><xsl:value-of select="cbc:CustomizationID"/></xr:Specification_identifier>
      <xr:Test_indicator/>
      <xr:Payment_terms><xsl:value-of select="cac:PaymentTerms/cbc:Note"/></xr:Payment_terms>
      <xr:Payment_due_date><xsl:value-of select="cbc:DueDate | cac:PaymentMeans/cbc:PaymentDueDate"/></xr:Payment_due_date>
      <xr:SELLER>
        <xsl:call-template name="party"><xsl:with-param name="party" select="cac:AccountingSupplierParty/cac:Party"/></xsl:call-template>
      </xr:SELLER>
      <xr:BUYER>
        <xsl:call-template name="party"><xsl:with-param name="party" select="cac:AccountingCustomerParty/cac:Party"/></xsl:call-template>
      </xr:BUYER>
      <xr:Actual_delivery_date><xsl:value-of select="cac:Delivery/cbc:ActualDeliveryDate"/></xr:Actual_delivery_date>
      <xr:Payment_account_identifier><xsl:value-of select="cac:PaymentMeans/cac:PayeeFinancialAccount/cbc:ID"/></xr:Payment_account_identifier>
      <xr:Debited_account_identifier><xsl:value-of select="cac:PaymentMeans/cac:PaymentMandate/cac:PayerFinancialAccount/cbc:ID"/></xr:Debited_account_identifier>
      <xr:Sum_of_Invoice_line_net_amount><xsl:value-of select="$sum/cbc:LineExtensionAmount"/></xr:Sum_of_Invoice_line_net_amount>
      <xr:Sum_of_allowances_on_document_level><xsl:value-of select="$sum/cbc:AllowanceTotalAmount"/></xr:Sum_of_allowances_on_document_level>
      <xr:Sum_of_charges_on_document_level><xsl:value-of select="$sum/cbc:ChargeTotalAmount"/></xr:Sum_of_charges_on_document_level>
      <xr:Invoice_total_amount_without_VAT><xsl:value-of select="$sum/cbc:TaxExclusiveAmount"/></xr:Invoice_total_amount_without_VAT>
      <xr:Invoice_total_VAT_amount><xsl:value-of select="cac:TaxTotal/cbc:TaxAmount"/></xr:Invoice_total_VAT_amount>
      <xr:Invoice_total_amount_with_VAT><xsl:value-of select="$sum/cbc:TaxInclusiveAmount"/></xr:Invoice_total_amount_with_VAT>
      <xr:Paid_amount><xsl:value-of select="$sum/cbc:PrepaidAmount"/></xr:Paid_amount>
      <xr:Amount_due_for_payment><xsl:value-of select="$sum/cbc:PayableAmount"/></xr:Amount_due_for_payment>
      <xsl:for-each select="cac:TaxTotal/cac:TaxSubtotal">
        <xr:VAT_BREAKDOWN>
          <xr:VAT_category_taxable_amount><xsl:value-of select="cbc:TaxableAmount"/></xr:VAT_category_taxable_amount>
          <xr:VAT_category_tax_amount><xsl:value-of select="cbc:TaxAmount"/></xr:VAT_category_tax_amount>
          <xr:VAT_category_code><xsl:value-of select="cac:TaxCategory/cbc:ID"/></xr:VAT_category_code>
          <xr:VAT_category_rate><xsl:value-of select="cac:TaxCategory/cbc:Percent"/></xr:VAT_category_rate>
          <xr:VAT_exemption_reason_text><xsl:value-of select="cac:TaxCategory/cbc:TaxExemptionReason"/></xr:VAT_exemption_reason_text>
        </xr:VAT_BREAKDOWN>
      </xsl:for-each>
      <xsl:for-each select="cac:InvoiceLine | cac:CreditNoteLine">
        <xsl:variable name="quantity" select="cbc:InvoicedQuantity | cbc:CreditedQuantity"/>
        <xr:INVOICE_LINE>
          <xr:Invoice_line_identifier><xsl:value-of select="cbc:ID"/></xr:Invoice_line_identifier>
          <xr:Invoice_line_note><xsl:value-of select="cbc:Note"/></xr:Invoice_line_note>
          <xr:Invoiced_quantity unit="{$quantity/@unitCode}"><xsl:value-of select="$quantity"/></xr:Invoiced_quantity>
          <xr:Invoice_line_net_amount><xsl:value-of select="cbc:LineExtensionAmount"/></xr:Invoice_line_net_amount>
          <xr:Item_net_price><xsl:value-of select="cac:Price/cbc:PriceAmount"/></xr:Item_net_price>
          <xr:Item_gross_price/>
          <xr:Invoiced_item_VAT_category_code><xsl:value-of select="cac:Item/cac:ClassifiedTaxCategory/cbc:ID"/></xr:Invoiced_item_VAT_category_code>
          <xr:Invoiced_item_VAT_rate><xsl:value-of select="cac:Item/cac:ClassifiedTaxCategory/cbc:Percent"/></xr:Invoiced_item_VAT_rate>
          <xr:Item_name><xsl:value-of select="cac:Item/cbc:Name"/></xr:Item_name>
          <xr:Item_description><xsl:value-of select="cac:Item/cbc:Description"/></xr:Item_description>
          <xr:Item_Sellers_identifier><xsl:value-of select="cac:Item/cac:SellersItemIdentification/cbc:ID"/></xr:Item_Sellers_identifier>
          <xr:Item_Buyers_identifier><xsl:value-of select="cac:Item/cac:BuyersItemIdentification/cbc:ID"/></xr:Item_Buyers_identifier>
          <xr:Item_standard_identifier scheme="{cac:Item/cac:StandardItemIdentification/cbc:ID/@schemeID}"><xsl:value-of select="cac:Item/cac:StandardItemIdentification/cbc:ID"/></xr:Item_standard_identifier>
          <xr:Item_country_of_origin><xsl:value-of select="cac:Item/cac:OriginCountry/cbc:IdentificationCode"/></xr:Item_country_of_origin>
        </xr:INVOICE_LINE>
      </xsl:for-each>
    </xr:invoice>
  </xsl:template>
</xsl:stylesheet>
