<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/TranslationSummary">
    <html>
      <head><title>Translation Summary</title></head>
      <body>
        <h2>Translation Summary</h2>
        <table border="1" cellpadding="3">
          <tr><td>Application</td><td><xsl:value-of select="ApplicationName" /> (<xsl:value-of select="BuildDate" />)</td></tr>
          <tr><td>Processed</td><td><xsl:value-of select="ProcessedTime" /></td></tr>
          <tr><td>Input file</td><td><xsl:value-of select="InputFile" /></td></tr>
          <tr><td>Output file</td><td><xsl:value-of select="OutputFile" /></td></tr>
        </table>
        <h3>Translation options</h3>
        <table border="1" cellpadding="3">
          <xsl:for-each select="TranslationOption/*">
            <tr><td><xsl:value-of select="name()" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
        <xsl:for-each select="ComponentInfo">
          <h3>Component: <xsl:value-of select="ComponentName" /></h3>
          <p><xsl:value-of select="InformationMessage" /></p>
          <p>Import time: <xsl:value-of select="Time/Import" />, export time: <xsl:value-of select="Time/Export" /></p>
          <table border="1" cellpadding="3">
            <tr><th>Entity</th><th>Available</th><th>Successful</th></tr>
            <xsl:for-each select="EntityTable//*[Available]">
              <tr><td><xsl:value-of select="name()" /></td><td><xsl:value-of select="Available" /></td><td><xsl:value-of select="Successful" /></td></tr>
            </xsl:for-each>
          </table>
          <xsl:if test="ErrorMessagesTable/ErrorInfo">
            <table border="1" cellpadding="3">
              <tr><th>Entity</th><th>Error</th></tr>
              <xsl:for-each select="ErrorMessagesTable/ErrorInfo">
                <tr><td><xsl:value-of select="EntId" /></td><td><xsl:value-of select="Error" /></td></tr>
              </xsl:for-each>
            </table>
          </xsl:if>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
