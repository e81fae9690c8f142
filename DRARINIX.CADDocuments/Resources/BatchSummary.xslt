<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/BatchTranslationSummary">
    <html>
      <head><title>Batch Translation Summary</title></head>
      <body>
        <h2>Batch Translation Summary</h2>
        <p>Completed: <xsl:value-of select="Time" /> (parallel processes: <xsl:value-of select="NoOfParallelProcess" />)</p>
        <table border="1" cellpadding="3">
          <tr><th>No.</th><th>Input file</th><th>Output file</th><th>Status</th><th>Log</th></tr>
          <xsl:for-each select="TranslationItems/ItemInfo">
            <tr>
              <td><xsl:value-of select="position()" /></td>
              <td><xsl:value-of select="InputFile" /></td>
              <td><xsl:value-of select="OutputFile" /></td>
              <td><xsl:value-of select="TranslationStatus" /></td>
              <td><a href="{OutputLogFile}"><xsl:value-of select="OutputLogFile" /></a></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
