<?xml version="1.0" encoding="UTF-8"?>
<!-- ZUGFeRD 2.x CII (EN 16931 CII syntax) to the internal CII (DCII), which keeps the CII syntax: a copy of the
     invoice without comments and processing instructions. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="UTF-8"/>

  <xsl:template match="@* | * | text()">
    <xsl:copy>
      <xsl:apply-templates select="@* | node()"/>
    </xsl:copy>
  </xsl:template>

  <xsl:template match="comment() | processing-instruction()"/>
</xsl:stylesheet>
