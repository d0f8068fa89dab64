<?xml version="1.0" encoding="UTF-8"?>
<!-- The flat xr invoice (from cii-xr.xsl, ubl-invoice-xr.xsl or ubl-creditnote-xr.xsl) as an HTML page: head data,
     seller and buyer, VAT breakdown, totals and lines. -->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:xr="urn:ce.eu:en16931:2017:xoev-de:kosit:standard:xrechnung-1"
    exclude-result-prefixes="xr">
  <xsl:output method="html" indent="yes" encoding="UTF-8"/>

  <xsl:template name="party">
    <xsl:param name="title"/>
    <xsl:param name="party"/>
    <h2><xsl:value-of select="$title"/></h2>
    <p>
      <xsl:value-of select="$party/xr:Name"/><br/>
      <xsl:value-of select="$party/xr:Address_line_1"/><br/>
      <xsl:value-of select="concat($party/xr:Country_code, ' ', $party/xr:Post_code, ' ', $party/xr:City)"/>
      <xsl:for-each select="$party/xr:Tax_registration">
        <br/><xsl:value-of select="concat(@scheme, ': ', .)"/>
      </xsl:for-each>
    </p>
  </xsl:template>

  <xsl:template match="/xr:invoice">
    <html>
      <head>
        <meta charset="UTF-8"/>
        <title>Rechnung <xsl:value-of select="xr:Invoice_number"/></title>
      </head>
      <body>
        <h1>Rechnung <xsl:value-of select="xr:Invoice_number"/></h1>
        <table>
          <tr><td>Rechnungsdatum</td><td><xsl:value-of select="xr:Invoice_issue_date"/></td></tr>
          <tr><td>Rechnungsart</td><td><xsl:value-of select="xr:Invoice_type_code"/></td></tr>
          <tr><td>Währung</td><td><xsl:value-of select="xr:Invoice_currency_code"/></td></tr>
          <tr><td>Leistungsdatum</td><td><xsl:value-of select="xr:Actual_delivery_date"/></td></tr>
          <tr><td>Fälligkeit</td><td><xsl:value-of select="xr:Payment_due_date"/></td></tr>
          <tr><td>Zahlungsbedingungen</td><td><xsl:value-of select="xr:Payment_terms"/></td></tr>
          <tr><td>IBAN</td><td><xsl:value-of select="xr:Payment_account_identifier"/></td></tr>
        </table>
        <xsl:call-template name="party"><xsl:with-param name="title" select="'Verkäufer'"/><xsl:with-param name="party" select="xr:SELLER"/></xsl:call-template>
        <xsl:call-template name="party"><xsl:with-param name="title" select="'Käufer'"/><xsl:with-param name="party" select="xr:BUYER"/></xsl:call-template>
        <h2>Positionen</h2>
        <table border="1">
          <tr><th>Pos.</th><th>Artikel</th><th>Menge</th><th>Einheit</th><th>Preis</th><th>USt %</th><th>Netto</th></tr>
          <xsl:for-each select="xr:INVOICE_LINE">
            <tr>
              <td><xsl:value-of select="xr:Invoice_line_identifier"/></td>
              <td><xsl:value-of select="xr:Item_name"/></td>
              <td><xsl:value-of select="xr:Invoiced_quantity"/></td>
              <td><xsl:value-of select="xr:Invoiced_quantity/@unit"/></td>
              <td><xsl:value-of select="xr:Item_net_price"/></td>
              <td><xsl:value-of select="xr:Invoiced_item_VAT_rate"/></td>
              <td><xsl:value-of select="xr:Invoice_line_net_amount"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <h2>Umsatzsteuer</h2>
        <table border="1">
          <tr><th>Kategorie</th><th>Satz %</th><th>Basis</th><th>Steuer</th></tr>
          <xsl:for-each select="xr:VAT_BREAKDOWN">
            <tr>
              <td><xsl:value-of select="xr:VAT_category_code"/></td>
              <td><xsl:value-of select="xr:VAT_category_rate"/></td>
              <td><xsl:value-of select="xr:VAT_category_taxable_amount"/></td>
              <td><xsl:value-of select="xr:VAT_category_tax_amount"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <h2>Summen</h2>
        <table>
          <tr><td>Summe Positionen netto</td><td><xsl:value-of select="xr:Sum_of_Invoice_line_net_amount"/></td></tr>
          <tr><td>Gesamt netto</td><td><xsl:value-of select="xr:Invoice_total_amount_without_VAT"/></td></tr>
          <tr><td>Umsatzsteuer</td><td><xsl:value-of select="xr:Invoice_total_VAT_amount"/></td></tr>
          <tr><td>Gesamt brutto</td><td><xsl:value-of select="xr:Invoice_total_amount_with_VAT"/></td></tr>
          <tr><td>Zahlbetrag</td><td><xsl:value-of select="xr:Amount_due_for_payment"/></td></tr>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
