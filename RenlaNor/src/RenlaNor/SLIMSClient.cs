using System;
using System.Collections;
using System.Data;
using System.Net;
using DRARINIX.LorlaLio.WKG_DBAccess;

namespace RenlaNor
{
    /// <summary>
    /// The licensing client: asks the licence server, through LorlaLio's WKG_DBAccess SOAP client
    /// (whose URL setting names the server), about this computer's licence for a product.
    /// </summary>
    public class SLIMSClient
    {
        public ArrayList m_productDetails = new ArrayList();
        internal WKG_DBAccess m_pWebService = null;

        public SLIMSClient(string strFlag, string strProxyServer, string strProxyPort, string strProxyUser, string strProxyPassword, string strProxyDomain, bool bUseWindowsAuthentication)
        {
            try
            {
                m_pWebService = new WKG_DBAccess();
                // "0" means the connection goes through the proxy; an empty port means 80.
                if (strFlag == "0")
                {
                    WebProxy proxy = new WebProxy(strProxyServer, String.IsNullOrEmpty(strProxyPort) ? 80 : Convert.ToInt32(strProxyPort));
                    if (bUseWindowsAuthentication)
                        proxy.UseDefaultCredentials = true;
                    else if (!String.IsNullOrEmpty(strProxyUser))
                        proxy.Credentials = new NetworkCredential(strProxyUser, strProxyPassword, strProxyDomain);
                    m_pWebService.Proxy = proxy;
                }
            }
            catch (Exception)
            {
                m_pWebService = null;
            }
        }

        /// <summary>The server's status code for the product on this computer; a failed call is a connection failure.</summary>
        public int GetLicenseStatus(string strCPUID, string strPrdtCode)
        {
            try
            {
                return Convert.ToInt32(m_pWebService.SLIMS_GetLicenseStatus(strCPUID, strPrdtCode));
            }
            catch (Exception)
            {
                return (int)slims_error_def.SLIMS_ERROR_CONNECTION_FAILURE;
            }
        }

        /// <summary>Fills m_productDetails with the server's licence records; 1 is failure, 0 success.</summary>
        public int GetLicenseDetails(string strPrdtCode, string strCPUID)
        {
            m_productDetails.Clear();
            try
            {
                DataSet ds = m_pWebService.SLIMS_LicenseDetailsForProd(strPrdtCode, strCPUID);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    ProductDetails details = new ProductDetails();
                    details.strDemoLic = row["DemoLic"].ToString();
                    details.strPaymentFlag = row["PaymentFlag"].ToString();
                    details.strmaintdate = row["MaintDate"].ToString();
                    m_productDetails.Add(details);
                }
            }
            catch (Exception)
            {
            }
            return (m_productDetails.Count > 0) ? 0 : 1;
        }

        /// <summary>The server's current date and time (the start of a span of iHours); 1 is failure, 0 success.</summary>
        public int GetCurrentDateTime(ref string strDateTime, int iHours)
        {
            try
            {
                DataSet ds = m_pWebService.SLIMS_GetStartEndDateTime(iHours.ToString());
                strDateTime = ds.Tables[0].Rows[0][0].ToString();
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>The server's message for its last refusal or error.</summary>
        public string GetLastErrorMessage()
        {
            try
            {
                return m_pWebService.SLIMS_GetLastErrorMessage();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
