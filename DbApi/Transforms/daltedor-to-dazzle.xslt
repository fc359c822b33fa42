<?xml version="1.0" encoding="utf-8"?>
<!--
  The program's print results (a Print document whose Items carry the printed shipment: OrderID,
  TrackingNumber, PostageCost/Total, PrintDateTime, PrintResult, Recipient/AddressFields) to a DAZzle
  output file, one Package per item, as XmlProvider writes it back for a DAZzle order file.
  Elements are matched by local name, so a Print with or without its namespace reads the same.
  XmlProvider adds the XML declaration itself.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" omit-xml-declaration="yes"/>

  <xsl:template match="/*[local-name() = 'Print']">
    <DAZzle>
      <xsl:for-each select="*[local-name() = 'Item']">
        <xsl:variable name="result" select="string(*[local-name() = 'PrintResult'])"/>
        <xsl:variable name="address" select="*[local-name() = 'Recipient']/*[local-name() = 'AddressFields']"/>
        <Package ID="{position()}">
          <Status>
            <xsl:choose>
              <xsl:when test="$result = '' or $result = 'printed' or $result = 'reprinted' or $result = 'printed sample'">Success</xsl:when>
              <xsl:otherwise><xsl:value-of select="$result"/></xsl:otherwise>
            </xsl:choose>
          </Status>
          <ReferenceID><xsl:value-of select="*[local-name() = 'OrderID']"/></ReferenceID>
          <PIC><xsl:value-of select="*[local-name() = 'TrackingNumber']"/></PIC>
          <FinalPostage><xsl:value-of select="*[local-name() = 'PostageCost']/*[local-name() = 'Total']"/></FinalPostage>
          <TransactionID><xsl:value-of select="*[local-name() = 'PrintID']"/></TransactionID>
          <TransactionDateTime><xsl:value-of select="*[local-name() = 'PrintDateTime']"/></TransactionDateTime>
          <PostmarkDate><xsl:value-of select="*[local-name() = 'ActualMailingDate']"/></PostmarkDate>
          <WeightOz><xsl:value-of select="*[local-name() = 'WeightOz']"/></WeightOz>
          <ToName><xsl:value-of select="$address/*[local-name() = 'FullName']"/></ToName>
          <ToCompany><xsl:value-of select="$address/*[local-name() = 'Company']"/></ToCompany>
          <ToAddress1><xsl:value-of select="$address/*[local-name() = 'Address1']"/></ToAddress1>
          <ToAddress2><xsl:value-of select="$address/*[local-name() = 'Address2']"/></ToAddress2>
          <ToCity><xsl:value-of select="$address/*[local-name() = 'City']"/></ToCity>
          <ToState><xsl:value-of select="$address/*[local-name() = 'State' or local-name() = 'Province']"/></ToState>
          <ToPostalCode><xsl:value-of select="$address/*[local-name() = 'ZIP' or local-name() = 'PostalCode']"/></ToPostalCode>
          <ToCountry><xsl:value-of select="$address/*[local-name() = 'Country']"/></ToCountry>
        </Package>
      </xsl:for-each>
    </DAZzle>
  </xsl:template>
</xsl:stylesheet>
