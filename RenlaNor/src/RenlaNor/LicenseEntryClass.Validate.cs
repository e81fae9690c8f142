using System;
using System.Collections;
using COMSupport;
using DRARINIX.EnSuiteUIUtility;

namespace RenlaNor
{
    public partial class LicenseEntryClass
    {
        /// <summary>
        /// Takes the licence environment: product name, version, build number, hex code, install
        /// path, product code and window title at 0 to 6, the install directions at 12, the proxy
        /// block at 13 to 19 (flag, server, port, user, password, domain, "1" for Windows
        /// authentication) and plugin entries from 20 on.
        /// </summary>
        public virtual void Initialize2(string[] pSA, TabChangeEventHandler fpCallback)
        {
            ProductInfo prdtInfo = new ProductInfo();
            prdtInfo.m_strProductName = pSA[0];
            prdtInfo.m_strPrdtVersion = pSA[1];
            prdtInfo.m_lBuildNumber = (uint)Convert.ToUInt64(pSA[2]);
            prdtInfo.m_lPVcode = (uint)Convert.ToInt32(pSA[3], 16);
            prdtInfo.m_strInstallPath = pSA[4];
            prdtInfo.m_strPrdtCode = pSA[5];
            m_psPrimaryPrdtInfo = prdtInfo;
            m_psActivePrdtInfo = prdtInfo;
            m_bstrProductName = pSA[0];
            m_bstrWindowTitle = pSA[6];
            m_bstrInstallDirections = pSA[12];

            ProxySettings proxySet = new ProxySettings();
            proxySet.m_strFlag = pSA[13];
            proxySet.m_strProxyServer = pSA[14];
            proxySet.m_strProxyPort = pSA[15];
            proxySet.m_strProxyUser = pSA[16];
            proxySet.m_strProxyPassword = pSA[17];
            proxySet.m_strProxyDomain = pSA[18];
            proxySet.m_UseWindowsAuthentication = (pSA[19] == "1");
            m_psProxySettings = proxySet;

            m_PluginInfo = new ArrayList();
            for (int i = 20; i < pSA.Length; i++)
                m_PluginInfo.Add(pSA[i]);
            m_fpCallback = fpCallback;
        }

        /// <summary>
        /// Checks the local licence, then the subscription on the licence server, and shows the
        /// page the result leads to. regStatus gets the local result (0 is a valid local licence);
        /// the page chosen is returned. A server refusal shows its message on the error page.
        /// </summary>
        public virtual unsafe int DRARINIXValidateSubscriptionLicense(int iMode, ref int regStatus)
        {
            int KeyValue = -1;
            ePAGENAME pgNum = ePAGENAME.ePAGE_UTSP_CONTACT_ACTIVATION;

            if (InitComponent(&KeyValue) != 0)
            {
                regStatus = KeyValue;
                return (int)ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE;
            }
            regStatus = KeyValue;
            if (KeyValue == -4)
            {
                TamperedKeys();
                return (int)ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE;
            }
            CheckSubscriptionStatus(KeyValue, &pgNum);
            if (pgNum == ePAGENAME.ePAGE_UTSP_CONTACT_ACTIVATION)
            {
                m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg = m_ptrSLIMSClient.GetLastErrorMessage();
                pgNum = ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE;
            }
            FlowRoute(pgNum);
            if (m_ptrCCCEpageMgr.m_bIsSubscriptionActive)
            {
                DisplayLicenseNotification();
            }
            return (int)pgNum;
        }
    }
}
