<?xml version="1.0" encoding="utf-8"?>
<!--
  Converts one exported document (Document_<UNIQUE_DOK_ID>.xml: /document with its revisions, the newest first) into the
  package list's form (/XmlDokumentliste/XmlDocument), whose XmlStrukturElement and XmlRevision nodes 068 copies into the
  package list entry: the newest revision's files become the entry's structure elements, each older revision one
  XmlRevision with its own XmlDocument. Dateipfad is the file's place below the import folder as StructureReader writes
  it (MediaData\<Server-ID>\<Medium-ID>\<Objekt-ID>\<filename>); 068 puts the package number in front.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:template match="/document">
    <XmlDokumentliste>
      <XmlDocument>
        <xsl:apply-templates select="revisions/revision[1]/document/subdocuments/document[filename]"/>
        <xsl:apply-templates select="revisions/revision[position() &gt; 1]"/>
      </XmlDocument>
    </XmlDokumentliste>
  </xsl:template>

  <xsl:template match="revision">
    <XmlRevision>
      <Version><xsl:value-of select="@SvRevVersion"/></Version>
      <Kommentar><xsl:value-of select="@SvRevComment"/></Kommentar>
      <Grund><xsl:value-of select="@SvRevReason"/></Grund>
      <Benutzer><xsl:value-of select="@SvRevUser"/></Benutzer>
      <XmlDocument>
        <Uniquedokid><xsl:value-of select="document/properties/UNIQUE_DOK_ID"/></Uniquedokid>
        <Externedokid><xsl:value-of select="normalize-space(document/properties/DOKU_NR)"/></Externedokid>
        <XhDoc><xsl:value-of select="normalize-space(document/properties/XHDOC)"/></XhDoc>
        <Beschreibung><xsl:value-of select="normalize-space(document/properties/BETREFF)"/></Beschreibung>
        <XmlBereich>
          <Bezeichnung><xsl:value-of select="normalize-space(document/properties/ARP_BEREICH_BEZ)"/></Bezeichnung>
        </XmlBereich>
        <xsl:apply-templates select="document/subdocuments/document[filename]"/>
      </XmlDocument>
    </XmlRevision>
  </xsl:template>

  <xsl:template match="subdocuments/document">
    <XmlStrukturElement>
      <Bezeichnung><xsl:value-of select="name"/></Bezeichnung>
      <Dateiname><xsl:value-of select="filename"/></Dateiname>
      <Dateipfad><xsl:value-of select="concat('MediaData\', sum(@Server-ID), '\', sum(@Medium-ID), '\', sum(@Objekt-ID), '\', filename)"/></Dateipfad>
      <Format><xsl:value-of select="formatname"/></Format>
      <Dateidatum><xsl:value-of select="filedate"/></Dateidatum>
      <Dateigroesse><xsl:value-of select="fileSize"/></Dateigroesse>
    </XmlStrukturElement>
  </xsl:template>
</xsl:stylesheet>
