<?xml version="1.0" encoding="utf-8"?>
<!--
  DAZzle order file (DAZzle Start="PRINTING", one Package per shipment) to the program's Print document,
  as LordezoDocument reads it: Configuration/ResultFile is where the postback goes (DAZzle's OutputFile),
  each Package becomes an Item with the elements Order.AddToLordezo writes. LordezoDocument adds the
  XML declaration itself.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1">
  <xsl:output method="xml" indent="yes" omit-xml-declaration="yes"/>

  <xsl:template match="/DAZzle">
    <Print>
      <Configuration>
        <xsl:if test="string(@OutputFile) != ''">
          <ResultFile><xsl:value-of select="@OutputFile"/></ResultFile>
        </xsl:if>
      </Configuration>
      <Layout/>
      <xsl:apply-templates select="Package"/>
    </Print>
  </xsl:template>

  <xsl:template match="Package">
    <xsl:variable name="country" select="normalize-space(ToCountry)"/>
    <xsl:variable name="international"
                  select="$country != '' and $country != 'US' and $country != 'USA' and $country != 'United States'"/>
    <Item>
      <OrderID>
        <xsl:choose>
          <xsl:when test="normalize-space(ReferenceID) != ''"><xsl:value-of select="normalize-space(ReferenceID)"/></xsl:when>
          <xsl:otherwise><xsl:value-of select="@ID"/></xsl:otherwise>
        </xsl:choose>
      </OrderID>
      <!-- DAZzle has no order date: the order is dated the day it is read -->
      <OrderDate>today</OrderDate>
      <xsl:if test="normalize-space(WeightOz) != ''">
        <WeightOz><xsl:value-of select="normalize-space(WeightOz)"/></WeightOz>
      </xsl:if>
      <Recipient>
        <AddressFields>
          <xsl:call-template name="field"><xsl:with-param name="name" select="'FullName'"/><xsl:with-param name="value" select="ToName"/></xsl:call-template>
          <xsl:call-template name="field"><xsl:with-param name="name" select="'Company'"/><xsl:with-param name="value" select="ToCompany"/></xsl:call-template>
          <xsl:call-template name="field"><xsl:with-param name="name" select="'Address1'"/><xsl:with-param name="value" select="ToAddress1"/></xsl:call-template>
          <xsl:call-template name="field"><xsl:with-param name="name" select="'Address2'"/><xsl:with-param name="value" select="ToAddress2"/></xsl:call-template>
          <xsl:call-template name="field"><xsl:with-param name="name" select="'Address3'"/><xsl:with-param name="value" select="ToAddress3"/></xsl:call-template>
          <xsl:call-template name="field"><xsl:with-param name="name" select="'City'"/><xsl:with-param name="value" select="ToCity"/></xsl:call-template>
          <xsl:choose>
            <xsl:when test="$international">
              <xsl:call-template name="field"><xsl:with-param name="name" select="'Province'"/><xsl:with-param name="value" select="ToState"/></xsl:call-template>
              <xsl:call-template name="field"><xsl:with-param name="name" select="'PostalCode'"/><xsl:with-param name="value" select="ToPostalCode"/></xsl:call-template>
            </xsl:when>
            <xsl:otherwise>
              <xsl:call-template name="field"><xsl:with-param name="name" select="'State'"/><xsl:with-param name="value" select="ToState"/></xsl:call-template>
              <xsl:call-template name="field"><xsl:with-param name="name" select="'ZIP'"/><xsl:with-param name="value" select="ToPostalCode"/></xsl:call-template>
            </xsl:otherwise>
          </xsl:choose>
          <xsl:call-template name="field"><xsl:with-param name="name" select="'Country'"/><xsl:with-param name="value" select="ToCountry"/></xsl:call-template>
          <xsl:if test="normalize-space(ToPhone) != ''">
            <OrderedPhoneNumbers><Number><xsl:value-of select="normalize-space(ToPhone)"/></Number></OrderedPhoneNumbers>
          </xsl:if>
          <xsl:if test="normalize-space(ToEMail) != ''">
            <OrderedEmailAddresses><Address><xsl:value-of select="normalize-space(ToEMail)"/></Address></OrderedEmailAddresses>
          </xsl:if>
        </AddressFields>
      </Recipient>
      <!-- DAZzle's return address lines, if any, are the sender -->
      <xsl:if test="ReturnAddress1[normalize-space() != ''] or ReturnAddress2[normalize-space() != '']">
        <Sender>
          <MultilineAddress>
            <xsl:for-each select="ReturnAddress1|ReturnAddress2|ReturnAddress3|ReturnAddress4|ReturnAddress5|ReturnAddress6">
              <xsl:if test="normalize-space() != ''"><Line><xsl:value-of select="normalize-space()"/></Line></xsl:if>
            </xsl:for-each>
          </MultilineAddress>
        </Sender>
      </xsl:if>
    </Item>
  </xsl:template>

  <!-- an element with the trimmed value, left out when the value is empty -->
  <xsl:template name="field">
    <xsl:param name="name"/>
    <xsl:param name="value"/>
    <xsl:if test="normalize-space($value) != ''">
      <xsl:element name="{$name}" namespace="http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1">
        <xsl:value-of select="normalize-space($value)"/>
      </xsl:element>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
