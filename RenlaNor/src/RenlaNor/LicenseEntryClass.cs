/*
 * Validates a product's local license and then drives a page-by-page license wizard through a
 * CCCEPageMgr. InitComponent, or InitComponent_MC when the CPU id comes from m_ThirdPartyCpuID,
 * must run first. It creates the native library wrapper, writes the local validation code into
 * KeyValue, builds the SLIMSClient from the proxy settings, and creates the page manager the other
 * methods rely on. CheckSubscriptionStatus turns the server's license status and that code into a
 * page number. FlowRoute builds the first page for a number and loops over Next/Back links,
 * raising the tab-changed callback each step. Each page's string array holds the page number in
 * element 0 and the button pressed in its last element.
 */
using System;
using System.Runtime.InteropServices;
using COMSupport;
using DRARINIX.EnSuiteUIUtility;
using System.Data.OleDb;
using System.Web.Services;
using System.Windows.Forms;
using System.Collections;
using System.Net.NetworkInformation;


namespace RenlaNor
{
    public partial class LicenseEntryClass : ILicenseEntry
    {

        /// <summary>
        /// CPU id sent to the server and to the page manager. InitComponent sets it from the native
        /// library, and InitComponent_MC copies it from m_ThirdPartyCpuID.
        /// </summary>
        public string m_CPUid;

        public string m_bstrProductName;
        public string m_bstrWindowTitle;

        /// <summary>
        /// Must hold a ProxySettings before InitComponent runs, because both init methods cast it
        /// without a check before building the SLIMSClient.
        /// </summary>
        public ValueType m_psProxySettings;



        /// <summary>
        /// Invoked by Fire_OnTabChanged with the current page's string array. While it is null, no
        /// page is shown and Fire_OnTabChanged returns 52 without touching the button state.
        /// </summary>
        public TabChangeEventHandler m_fpCallback;
        /// <summary>
        /// Primary, secondary and active entries are boxed ProductInfo values. The active one
        /// supplies the name, version, build, code and path for every local validation and the
        /// product code for server calls.
        /// </summary>
        public ValueType m_psPrimaryPrdtInfo;
        public ValueType m_psSecondaryPrdtInfo;
        public ValueType m_psActivePrdtInfo;
        public ValueType m_psUserProfile;
        public bool m_bIsFromINI2;
        /// <summary>
        /// When true, FlowRoute raises no callback after building its first page, and its loop sets
        /// "Close" after one step, so the flow ends without user interaction.
        /// </summary>
        public bool m_bIsSilentMode = false;
        public string m_bstrInstallDirections;
        internal string[] m_ptempUserProfile;

        /// <summary>
        /// Created by InitComponent. It holds the shared wizard state: current and first page,
        /// button pressed, close flag and error message. Every routing method dereferences it, so
        /// they all need InitComponent to have run.
        /// </summary>
        private CCCEPageMgr m_ptrCCCEpageMgr = null;
        private SLIMSClient m_ptrSLIMSClient = null;
        private RenlaNorLibImport m_ptrRenlaNorLibImport = null;
        /// <summary>
        /// m_ThirdPartyCpuID is the CPU id InitComponent_MC uses in place of the one read from the
        /// native library.
        /// </summary>
        public bool m_bIsThirdPartyCpuID = false;
        public string m_ThirdPartyCpuID;
        public System.Collections.ArrayList m_PluginInfo = null;



        /// <summary>
        /// Uses a fresh RenlaNorLibImport rather than m_ptrRenlaNorLibImport, so it works before
        /// InitComponent. The string from GetCCECPUID is returned unchanged.
        /// </summary>
        public virtual string DRARINIXGetCPUID()
        {

            RenlaNorLibImport cpuID = new RenlaNorLibImport();

            string sCPUID = "";
            sCPUID = cpuID.GetCCECPUID();




            return sCPUID;

        }

        /// <summary>
        /// pSA must hold at least five entries: product name, version, decimal build number,
        /// hexadecimal verification code and install path. The check uses m_ptrRenlaNorLibImport,
        /// so InitComponent must have created it. retVal gets the raw validation code and
        /// LicenseStatus a readable status. The method returns 1 whenever it completes; a parse
        /// failure throws instead.
        /// </summary>
        public virtual int CheckPluginStatus ( string[] pSA , ref string LicenseStatus, ref int retVal)
        {
            int result = 0;
            string sresult;
            uint  iVcode;
            string sPath;
            int iResult;
            uint iBuildNo;

            string sPrdtName = pSA[0];
            string sVersion = pSA[1];
            // Parsed as a 64-bit value and then cast to uint, which keeps only the low 32 bits in
            // the default unchecked context. For example, "4294967297" becomes 1.
            iBuildNo = (uint)Convert.ToUInt64(pSA[2]);
            // Parsed as base 16, so "1A" gives 26. Convert.ToInt32 with base 16 reads "FFFFFFFF"
            // as -1, which the cast turns into 4294967295.
            iVcode = (uint)Convert.ToInt32(pSA[3],16);
            sPath = pSA[4];

            iResult = m_ptrRenlaNorLibImport.ValidateLocalLicense(sPrdtName, sVersion, iBuildNo, iVcode, sPath);

            retVal = iResult;
          
         // Maps validation codes to status text. The same codes steer page choice in
         // CheckSubscriptionStatus, where -2 and -4 select the subscription-is-active page and -3
         // the valid subscription page.
         switch(iResult)
        { 
         case 0:
         {
                    // On success the status is the verification-code string exactly as passed in
                    // pSA[3], not a message.
                    sresult = pSA[3];
          break;
         }
         case -2:
         case -3:
         {
                    sresult = "No license found";
          break;
         }
         case -4:
         {
                    sresult =  "System time is tampered";
          break;
         }
         case -6:
         {
        
                    sresult =  "Verification failed";
          break;
         }
         // Every other code lands here, including positive values and -1, -5 and below -6.
         default: 
         { 
                    sresult = "Invalid license"; 
          break;
         } 
         
        } // end of switch
         

            result =1;
            LicenseStatus = sresult;
            return result;
        }



        //Private Function:
        internal void MakeSecondaryAsActive()
        {
            // Acts only when an active product is already set. It copies the secondary ProductInfo
            // into the active slot, re-runs local validation for it (the result is not kept), and
            // flags the page manager that secondary info is in use.
            if (m_psActivePrdtInfo != null)
            {
                // The cast requires m_psSecondaryPrdtInfo to hold a ProductInfo.
                ProductInfo psActivePrdt = (ProductInfo)m_psSecondaryPrdtInfo;
                m_psActivePrdtInfo = psActivePrdt;
                m_ptrRenlaNorLibImport.ValidateLocalLicense(psActivePrdt.m_strProductName, psActivePrdt.m_strPrdtVersion, psActivePrdt.m_lBuildNumber, psActivePrdt.m_lPVcode, psActivePrdt.m_strInstallPath);
                if (m_ptrCCCEpageMgr != null)
                {
                    m_ptrCCCEpageMgr.SetSecondaryPrdtInfoInUseFlag(true);
                }
            }
        }

        //Private Function:
        internal void MakePrimaryAsActive()
        {
            // Restores the primary product as active and clears the page manager's
            // secondary-in-use flag. Unlike MakeSecondaryAsActive, it does not validate again.
            if (m_psActivePrdtInfo != null)
            {

                m_psActivePrdtInfo = m_psPrimaryPrdtInfo;
                if (m_ptrCCCEpageMgr != null)
                {
                    m_ptrCCCEpageMgr.SetSecondaryPrdtInfoInUseFlag(false);
                }
            }
        }

        /// <summary>
        /// Performs a single step of FlowRoute's loop for a caller that hands back a page's string
        /// array. It stores the array on the current page, moves on Next or Back, then either
        /// records "Close" or shows the current page through the callback.
        /// </summary>
        public virtual void ResumeFlowRoute( string[] pSA, ref int retVal)
        {
            ePAGENAME     pgName;
            
            // The array replaces the current page's own, so its last element must be the button
            // text, such as "Next", "Back" or "Close", which the next line reads.
            m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA = pSA;
            m_ptrCCCEpageMgr.SetButtonPressed(m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA[m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA.Length - 1]);
            if( m_ptrCCCEpageMgr.GetButtonPressed() == "Next" )
            {
                CCCEParentPage pTemp;
                pTemp = m_ptrCCCEpageMgr.m_pCurrentPage.m_pNext;

                // Next reuses an existing m_pNext page. Only when there is none does the current
                // page build its successor through CreateNextPage, which then becomes current.
                if(pTemp == null)
                {
                    m_ptrCCCEpageMgr.m_pCurrentPage = m_ptrCCCEpageMgr.m_pCurrentPage.CreateNextPage(m_ptrCCCEpageMgr.m_pCurrentPage);                   
                }
                else
                {
                    m_ptrCCCEpageMgr.m_pCurrentPage = pTemp;
                }
            }
         
            // Back moves to m_pPrevious and reads that page's number from m_pSA[0], which must be
            // an integer string. Only the page numbers listed below call DeleteTail on the page
            // reached; other numbers leave its links as they are.
            if( m_ptrCCCEpageMgr.GetButtonPressed() == "Back" )
            {
                    //Before returning back the page, delete the child pages
                    m_ptrCCCEpageMgr.m_pCurrentPage                = m_ptrCCCEpageMgr.m_pCurrentPage.m_pPrevious;
                    pgName = (ePAGENAME) Convert.ToInt32(m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA[0]) ;
                    switch( pgName )
                    { 
                        case ePAGENAME.ePAGE_CCEMANUALPROXYCONFIG:  // manual configuration
                        case ePAGENAME.ePAGE_VALIDLICENSE:  // valid license
                        case ePAGENAME.ePAGE_SLIMS_RE_VALIDATION_ERROR:  // Invalid license


                        case ePAGENAME.ePAGE_USTSP_SUBSCRIPTION_WILL_ACTIVATE:  // Valid new Subscription License
               
                        case ePAGENAME.ePAGE_UTSP_TREIAL_EXPIRED:  //  valid trial
                        case ePAGENAME.ePAGE_UTSP_CONFIRM_RENEW_LICENSE:  // Revalidate License
                        case ePAGENAME.ePAGE_UTSP_RENEW_SUCCESS_LICENSE:  //  License Renewed Successfully

                        case ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE:  // Connection failure with the activation server
        
                        case ePAGENAME.ePAGE_UTSP_LICENSE_EXPIRY_NOTIFICATION:  //  License Expiring Soon
                        case ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE:
                        case ePAGENAME.ePAGE_SLIMS_SUBSCRIPTION_IS_ACTIVE:  // LICENSE IS Valid - SUBSCRIPTION LIC
                                    m_ptrCCCEpageMgr.m_pCurrentPage.DeleteTail();
                                    break;
                    }
            }
            
            // The close flag on the manager, or a missing page together with "Close", ends the
            // step by storing "Close". Any other state passes the current page's array to the
            // callback.
            if( (( m_ptrCCCEpageMgr.m_pCurrentPage == null ) && ( m_ptrCCCEpageMgr.GetButtonPressed() == "Close" )) || (m_ptrCCCEpageMgr.m_bIsClosePressed == true))
            {
                  m_ptrCCCEpageMgr.SetButtonPressed("Close");
            }
            else
            {
                this.Fire_OnTabChanged(m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA);
            }      
        
        }

        //private function
        internal int FlowRoute(ePAGENAME PageNum)
        {   
            // Builds the starting page for PageNum, shows it, then loops until the button becomes
            // "Close" or "PauseFlowRoute". It returns 1 on every path.
            ePAGENAME pgName;
            CCCEParentPage pTemp;
            
            // Copies the window title and product name to the page manager before any page is
            // constructed below.
            m_ptrCCCEpageMgr.m_bstrWindowTitle = this.m_bstrWindowTitle;
            m_ptrCCCEpageMgr.m_bstrPrdName = m_bstrProductName;
            
            // For page numbers with a page class here, a new page with no previous page becomes
            // both current and first page. For the numbers that only break, nothing is built and
            // the current page keeps its earlier value.
            switch(PageNum)
            {
                case ePAGENAME.ePAGE_VALIDLICENSE:
                case ePAGENAME.ePAGE_VALIDLPERIOD:
                case ePAGENAME.ePAGE_VALIDDEMOLICENSE:
                    // One page class serves all three valid-license numbers, since PageNum is
                    // passed into it.
                    CCCEValidLicense pValidLic = new CCCEValidLicense(PageNum ,null, m_ptrCCCEpageMgr);
                    m_ptrCCCEpageMgr.m_pCurrentPage = pValidLic;
                    m_ptrCCCEpageMgr.m_pFirstPage    = pValidLic;
                    break;

                case ePAGENAME.ePAGE_VALIDVALIDATIONLICENSE:
                case ePAGENAME.ePAGE_VALIDSUBSCRIPTIONLICENSE:
                case ePAGENAME.ePAGE_VALIDCUSTOMLICENSE:
                    break;

                case ePAGENAME.ePAGE_CCEMANUALPROXYCONFIG:   //Configure->Settings-->Internet
                    break;
                case ePAGENAME.ePAGE_CUSOMERSUPPORT:
                    break;
                case ePAGENAME.ePAGE_INSTALLATIONGUIDE:
                    break;
                case ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE: // license renewal page


                    CCCEConnectionFailure pConnection = new CCCEConnectionFailure(null, m_ptrCCCEpageMgr);
                    m_ptrCCCEpageMgr.m_pCurrentPage = pConnection;
                    m_ptrCCCEpageMgr.m_pFirstPage    = pConnection;
            
                    break;
                case ePAGENAME.ePAGE_UTSP_DEMO_LICENSE_EXPIRED:
                    CCCEDemoLicenseExpired pDemoLicExp = new CCCEDemoLicenseExpired(null, m_ptrCCCEpageMgr);
                    m_ptrCCCEpageMgr.m_pCurrentPage = pDemoLicExp;
                    m_ptrCCCEpageMgr.m_pFirstPage    = pDemoLicExp;
                
                    break;
                case ePAGENAME.ePAGE_UTSP_REGISTER_PAGE:
                case ePAGENAME.ePAGE_UTSP_ARE_YOU_SURE_CANCEL:
                case ePAGENAME.ePAGE_UTSP_PHONE_SUPPORT:

                    break;
                case ePAGENAME.ePAGE_UTSP_INTERIM_LICENSE_EXPIRED:

                    CCCEInterimLicenseExpired pIntLicExp = new CCCEInterimLicenseExpired(null, m_ptrCCCEpageMgr);
                    m_ptrCCCEpageMgr.m_pCurrentPage = pIntLicExp;
                    m_ptrCCCEpageMgr.m_pFirstPage    = pIntLicExp;
                    
                    break;

                case ePAGENAME.ePAGE_UTSP_REGISTRATION_SUCCESS_MESSAGE1:
                case ePAGENAME.ePAGE_UTSP_REGISTRATION_SUCCESS_MESSAGE2:
                case ePAGENAME.ePAGE_UTSP_ARE_YOU_SURE_CANCEL_REGISTER:
                case ePAGENAME.ePAGE_DRARINIX_MISSING_FILES:
                case ePAGENAME.ePAGE_DRARINIX_CONTACTING_SERVER:
                case ePAGENAME.ePAGE_UTSP_REGISTRATION_ERROR:
                case ePAGENAME.ePAGE_USTSP_CONNECTING_SERVER:
                case ePAGENAME.ePAGE_UTSP_INTERNET_DIALOG:
                case ePAGENAME.ePAGE_UTSP_AUTO_CONFIGURATION:
                case ePAGENAME.ePAGE_UTSP_OFFLINE_ACTIVATION:
                case ePAGENAME.ePAGE_CCEMANUALCONFIG:
                 
                case ePAGENAME.ePAGE_CONNECTTOLICINSTCLAIM:
                 
                case ePAGENAME.ePAGE_UTSP_REGISTER_ERROR:
                 
                case ePAGENAME.ePAGE_CLAIMTHANKU:
                    
                case ePAGENAME.ePAGE_CLAIMTHANKUPROD:
                    break;
                
                case ePAGENAME.ePAGE_UTSP_LICENSE_EXPIRY_NOTIFICATION:
                    CCCELicenseNotification pLicNotification = new CCCELicenseNotification(null, m_ptrCCCEpageMgr);
                    m_ptrCCCEpageMgr.m_pCurrentPage = pLicNotification;
                    m_ptrCCCEpageMgr.m_pFirstPage    = pLicNotification;
                    // This page raises the callback inside the switch, regardless of
                    // m_bIsSilentMode, before the check after the switch runs.
                    this.Fire_OnTabChanged(m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA);
      
                    break;

                case ePAGENAME.ePAGE_UTSP_CONFIRM_RENEW_LICENSE:
                    CCCELicenseRenew pConfirmRenewLicense = new CCCELicenseRenew("Connecting to the Server. This process could take a few minutes. Please wait...", null,"",false, m_ptrCCCEpageMgr,true);
                    m_ptrCCCEpageMgr.m_pCurrentPage = pConfirmRenewLicense;
                    m_ptrCCCEpageMgr.m_pFirstPage    = pConfirmRenewLicense;
                    
                    break;
               
            case ePAGENAME.ePAGE_RE_VALIDATING_LICENSE:
                    break;
                case ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE:
                     // Picks one of three notify-error variants. Tampered keys are checked first
                     // and missing SOAP initialisation second, and only those two get "Next" as
                     // their last arguments. All three show m_bstrNotifyErrorMsg, and
                     // bstrASP_Content stays empty.
                     CCCENotifyError pNotifyError;
                     String bstrASP_Content = "";
                     if (m_ptrCCCEpageMgr.m_bIsTamperedKeys == true)
                     {
                         pNotifyError = new CCCENotifyError(0, m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg, null, "", "Next", m_ptrCCCEpageMgr);
                         m_ptrCCCEpageMgr.m_pCurrentPage = pNotifyError;
                         m_ptrCCCEpageMgr.m_pFirstPage = pNotifyError;
                         
                     }
                     else if(m_ptrCCCEpageMgr.m_bIsSuccessSoapInitialize == false)
                     {
                         pNotifyError = new CCCENotifyError(2, m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg, null, "", "Next", m_ptrCCCEpageMgr);
                         m_ptrCCCEpageMgr.m_pCurrentPage = pNotifyError;
                         m_ptrCCCEpageMgr.m_pFirstPage = pNotifyError;
                     }
                     else
                     {
                         pNotifyError = new CCCENotifyError(0, m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg, null, bstrASP_Content, bstrASP_Content, m_ptrCCCEpageMgr);
                         m_ptrCCCEpageMgr.m_pCurrentPage = pNotifyError;
                         m_ptrCCCEpageMgr.m_pFirstPage = pNotifyError;
                     }
                    
                    break;
               

            case ePAGENAME.ePAGE_UTSP_MIGRATED_PRODUCT_REG:
                CCCEProductRegistration pProductRegistration = new CCCEProductRegistration(null, "", m_ptrCCCEpageMgr);
                m_ptrCCCEpageMgr.m_pCurrentPage = pProductRegistration;
                m_ptrCCCEpageMgr.m_pFirstPage = pProductRegistration;
                break;
            case ePAGENAME.ePAGE_UTSP_CONFIRM_USER_DETAILS:
                break;
            case ePAGENAME.ePAGE_UTSP_UPDATE_LICENSED:
                break;
            case ePAGENAME.ePAGE_UTSP_RELEASE_REQUEST:
                CCCEReleaseRequest pReleaseRequest = new CCCEReleaseRequest(null, m_ptrCCCEpageMgr);
                m_ptrCCCEpageMgr.m_pCurrentPage = pReleaseRequest;
                m_ptrCCCEpageMgr.m_pFirstPage = pReleaseRequest;
                break;

            case ePAGENAME.ePAGE_UTSP_RENEW_SUCCESS_LICENSE:

                break;
            case ePAGENAME.ePAGE_SLIMS_SUBSCRIPTION_IS_ACTIVE:
                CCCESubscriptionActive pSubsActive =new CCCESubscriptionActive(ePAGENAME.ePAGE_SLIMS_SUBSCRIPTION_IS_ACTIVE, null, m_ptrCCCEpageMgr);
                m_ptrCCCEpageMgr.m_pCurrentPage = pSubsActive;
                m_ptrCCCEpageMgr.m_pFirstPage   = pSubsActive;
                break;
            case ePAGENAME.ePAGE_USTSP_SUBSCRIPTION_WILL_ACTIVATE:

                break;
            case ePAGENAME.ePAGE_SLIMS_SUB_LICENSE_EXPIRED:
                CCCESubLicenseExpired pSubLicExpired = new CCCESubLicenseExpired(null, m_ptrCCCEpageMgr);
                m_ptrCCCEpageMgr.m_pCurrentPage = pSubLicExpired;
                m_ptrCCCEpageMgr.m_pFirstPage   = pSubLicExpired;
                break;
            }

            
             // With no page and "Close" pressed, the flow closes. Otherwise the new page is shown
             // unless in silent mode.
             if( ( m_ptrCCCEpageMgr.m_pCurrentPage == null ) && ( m_ptrCCCEpageMgr.GetButtonPressed() == "Close" ))
            {
                  m_ptrCCCEpageMgr.SetButtonPressed("Close");
            }
            else if (!(this.m_bIsSilentMode) )
            {
                this.Fire_OnTabChanged(m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA);
            }
              // Each pass returns 1 if the manager or current page is null, or if the button is
              // "Close" or "PauseFlowRoute". Otherwise it moves by the button and shows the new
              // page. The callback is how a new button arrives, through Fire_OnTabChanged.
              do
                {
                    if(m_ptrCCCEpageMgr != null)
                    {
                        if(m_ptrCCCEpageMgr.m_pCurrentPage != null)
                        {
                            // "PauseFlowRoute" returns with the current page and button left as
                            // they are, unlike "Close", which is also the loop's exit condition.
                            if((m_ptrCCCEpageMgr.GetButtonPressed() != "Close") && (m_ptrCCCEpageMgr.GetButtonPressed() != "PauseFlowRoute" ))
                            {
                                // Example: the button is "Next" on page A, and A has no m_pNext.
                                // CreateNextPage(A) becomes current, the callback shows it, and
                                // Fire_OnTabChanged reads the next button from its array's last
                                // element. If the callback leaves that element as "Next", the loop
                                // advances again.
                                if(m_ptrCCCEpageMgr.GetButtonPressed() == "Next" )
                                {
                                    pTemp = m_ptrCCCEpageMgr.m_pCurrentPage.m_pNext;

                                    if(pTemp == null)
                                    {
                                        m_ptrCCCEpageMgr.m_pCurrentPage = m_ptrCCCEpageMgr.m_pCurrentPage.CreateNextPage(m_ptrCCCEpageMgr.m_pCurrentPage);
                                    }
                                    else
                                    {
                                        m_ptrCCCEpageMgr.m_pCurrentPage = pTemp;
                                    }
                                }
                        
                                if( m_ptrCCCEpageMgr.GetButtonPressed() == "Back" )
                                {
                                //Before returning back the page, delete the child pages
                                        m_ptrCCCEpageMgr.m_pCurrentPage                = m_ptrCCCEpageMgr.m_pCurrentPage.m_pPrevious;
                                        // The page number comes from the previous page's own
                                        // array, and as in ResumeFlowRoute only the listed numbers
                                        // trigger DeleteTail.
                                        pgName = (ePAGENAME) Convert.ToInt32(m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA[0]);
                                    
                                        switch( pgName )
                                        { 
                                            case ePAGENAME.ePAGE_CCEMANUALPROXYCONFIG:  // manual configuration
                                            case ePAGENAME.ePAGE_VALIDLICENSE:  // valid license
                                            case ePAGENAME.ePAGE_SLIMS_RE_VALIDATION_ERROR:  // Invalid license


                                            case ePAGENAME.ePAGE_USTSP_SUBSCRIPTION_WILL_ACTIVATE:  // Valid new Subscription License
               
                                            case ePAGENAME.ePAGE_UTSP_TREIAL_EXPIRED:  //  valid trial
                                            case ePAGENAME.ePAGE_UTSP_CONFIRM_RENEW_LICENSE:  // Revalidate License
                                            case ePAGENAME.ePAGE_UTSP_RENEW_SUCCESS_LICENSE:  //  License Renewed Successfully

                                            case ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE:  // Connection failure with the activation server
        
                                            case ePAGENAME.ePAGE_UTSP_LICENSE_EXPIRY_NOTIFICATION:  //  License Expiring Soon
                                            case ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE:
                                            case ePAGENAME.ePAGE_SLIMS_SUBSCRIPTION_IS_ACTIVE:  // LICENSE IS Valid - SUBSCRIPTION LIC
                                                    m_ptrCCCEpageMgr.m_pCurrentPage.DeleteTail();
                                                    break;
                                        }
                                }
                                if( (( m_ptrCCCEpageMgr.m_pCurrentPage == null )  && (m_ptrCCCEpageMgr.GetButtonPressed() == "Close" )) || (m_ptrCCCEpageMgr.m_bIsClosePressed == true))
                                {
                                    m_ptrCCCEpageMgr.SetButtonPressed("Close");
                                }
                                else
                                {
                                    // In silent mode no page is shown. Setting "Close" makes the
                                    // while condition fail, so at most one Next or Back step
                                    // happens per call.
                                    if(!m_bIsSilentMode)
                                    {
                                       this.Fire_OnTabChanged(m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA);
                                    }
                                    else
                                    {
                                        // in silent mode of operation.
                                        // when revalidation occurs.
                                        m_ptrCCCEpageMgr.SetButtonPressed("Close");
                                    }
                                }
                            }
                            else
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }while(m_ptrCCCEpageMgr.GetButtonPressed() != "Close");
                // Reached only when the loop's condition sees "Close" after a step.
                return 1;
        }

        //private function
        internal unsafe void CheckSubscriptionStatus(int KeyValue, ePAGENAME* pgNum)
        {
            // Asks the SLIMSClient for the license status of m_CPUid and the active product code,
            // then writes a page number through pgNum. For status codes not listed, *pgNum keeps
            // the caller's value. m_bIsSubscriptionActive is cleared first and set only in two
            // branches.
            int iResult;

            string sPaymentFlag;

            iResult = m_ptrSLIMSClient.GetLicenseStatus(m_CPUid ,((ProductInfo)this.m_psActivePrdtInfo).m_strPrdtCode);
            m_ptrCCCEpageMgr.m_bIsSubscriptionActive = false;

            switch(iResult)
            {
                    case (int)slims_error_def.SLIMS_ERROR_CAN_ACTIVATE_VERIFY_NOW : 
                        
                         
                        // GetLicenseDetails fills m_productDetails, and only element 0 is read
                        // below. The demo and payment flags are compared after ToLower, so "True"
                        // and "TRUE" both match "true".
                        m_ptrSLIMSClient.GetLicenseDetails(((ProductInfo)this.m_psActivePrdtInfo).m_strPrdtCode, m_CPUid );
                        

                        // KeyValue is a local validation code. Codes -2 and -4 select the
                        // subscription-is-active page, and -3 selects the valid subscription page.
                        // Any other code falls to the demo flag and then the payment flag.
                        // Example: KeyValue 0, strDemoLic "False", strPaymentFlag "TRUE" gives
                        // ePAGE_VALIDSUBSCRIPTIONLICENSE.
                        if((KeyValue != -2) && (KeyValue != -4) )
                        {
                            if(KeyValue == -3)
                            {
                                //if the scenario should be as PBP
                                 (*pgNum) = ePAGENAME.ePAGE_VALIDSUBSCRIPTIONLICENSE;
                                 m_ptrCCCEpageMgr.m_bIsSubscriptionActive = true;

                            }
                            else if(((ProductDetails) this.m_ptrSLIMSClient.m_productDetails[0]).strDemoLic.ToLower() == "true")
                            {
                                (*pgNum) = ePAGENAME.ePAGE_VALIDDEMOLICENSE;
                            }
                            else
                            {
                                sPaymentFlag = ((ProductDetails) this.m_ptrSLIMSClient.m_productDetails[0]).strPaymentFlag;

                                (*pgNum) = (sPaymentFlag.ToLower() == "true")?ePAGENAME.ePAGE_VALIDSUBSCRIPTIONLICENSE:ePAGENAME.ePAGE_VALIDLPERIOD;
                            }
                        }
                        else
                        {
                            // this is to handle if the PBP calls the subscription when subscription may be active or not
                            // plus during activation if we can't reach the server for any reason.
                            (*pgNum) = ePAGENAME.ePAGE_SLIMS_SUBSCRIPTION_IS_ACTIVE;  
                            m_ptrCCCEpageMgr.m_bIsSubscriptionActive = true;

                        }
                        break;
                       
                    // On timeout a demo license selects the trial-expired page. Otherwise payment
                    // flag "true" selects the subscription-expired page, and anything else the
                    // interim-expired page.
                    case (int)slims_error_def.SLIMS_ERROR_LICENSE_TIMEOUT :
                            m_ptrSLIMSClient.GetLicenseDetails(((ProductInfo)this.m_psActivePrdtInfo).m_strPrdtCode, m_CPUid);
                          
                            if(((ProductDetails) this.m_ptrSLIMSClient.m_productDetails[0]).strDemoLic.ToLower()  == "true")
                            {
                                    (*pgNum) = ePAGENAME.ePAGE_UTSP_TREIAL_EXPIRED;
                                
                            }
                            else
                            {
                                sPaymentFlag = ((ProductDetails) this.m_ptrSLIMSClient.m_productDetails[0]).strPaymentFlag;
                                
                                (*pgNum) = (sPaymentFlag.ToLower() == "true")? ePAGENAME.ePAGE_SLIMS_SUB_LICENSE_EXPIRED:ePAGENAME.ePAGE_UTSP_INTERIM_LICENSE_EXPIRED;    
                            }
                        break;

                    case (int) slims_error_def.SLIMS_ERROR_CONNECTION_FAILURE:
                            (*pgNum) = ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE;
                            break;
                    // These four server-side errors all lead to the same contact-activation page.
                    case (int)slims_error_def.SLIMS_ERROR_LSERVER_NOT_AUTHENTIC:
                    case (int)slims_error_def.SLIMS_ERROR_LSERVER_CPUID_MISSED:
                    case (int)slims_error_def.SLIMS_ERROR_DB_DOWN:
                    case (int)slims_error_def.SLIMS_ERROR_NO_STORED_PROC:
                            (*pgNum) = ePAGENAME.ePAGE_UTSP_CONTACT_ACTIVATION;
                            break;
            }

        }

        //private function
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool CheckNetworkAvailability()
        {
            // Reports whether any network interface is usable, not whether the license server can
            // be reached. MarshalAs U1 returns the bool as one byte to native callers.
            bool bResult;

            bResult = NetworkInterface.GetIsNetworkAvailable();
            return bResult;   
        }


        //Private function
        internal int DRARINIXCheckLicense()
        {

            // Validates the active product with the shared library instance, which InitComponent
            // creates just before calling this. The raw code is returned without mapping.
            int iResult = 0;
            ProductInfo prodInfo = (ProductInfo)m_psActivePrdtInfo;
            iResult = m_ptrRenlaNorLibImport.ValidateLocalLicense(prodInfo.m_strProductName,prodInfo.m_strPrdtVersion, prodInfo.m_lBuildNumber , prodInfo.m_lPVcode , prodInfo.m_strInstallPath);
            return iResult;
        }
        
        internal int Fire_OnTabChanged(string[] pSA)
        {
            // The 52 return leaves the button state as it was, so a FlowRoute loop whose button is
            // "Next" keeps stepping without a callback.
            if (m_fpCallback == null)
            {
                return 52; // Callback not Implement
            }
            else
            {
                // All calls here pass the current page's own m_pSA, so the callback can write the
                // next button into the array's last element. The following line then reads it from
                // that same array.
                this.m_fpCallback(pSA);
                // Update ButtonPressed from ValidParentPage based on what has been received from PGBP/Adapter.
                m_ptrCCCEpageMgr.SetButtonPressed(m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA[m_ptrCCCEpageMgr.m_pCurrentPage.m_pSA.Length - 1]);     
                
              return 1;
            }
        }
        
        //private function
        internal void UnabletoConnect()
        {
            // The text is built in full before FlowRoute runs, because the notify-error page reads
            // m_bstrNotifyErrorMsg while it is being built.
            m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg = "Unable to connect to the server.\n\r\n\r";
            m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg = m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg + "Possible Reasons:\n\r";
            m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg = m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg + "      - You are not connected to the Internet\n\r";
            m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg = m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg + "      - Your internet settings may be incorrect. Please correct the internet settings at\n\r";
            m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg = m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg + "         \"Configure->Settings->Internet\" tab with the help of your system administrator\n\r";
            m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg = m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg + "      -  Firewall protection in your system could be blocking communication with \n\r\r\r";
            m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg = m_ptrCCCEpageMgr.m_bstrNotifyErrorMsg + "         our website\n\r";
            FlowRoute(ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE);
            
        }
        
        //private function
        internal void TamperedKeys()
        {
            // The flag must be set before FlowRoute, whose notify-error case checks it before
            // m_bIsSuccessSoapInitialize and so picks the tampered-keys variant.
            m_ptrCCCEpageMgr.m_bIsTamperedKeys = true;
            FlowRoute(ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE);
        }


        //private function
        internal unsafe int InitComponent(int *KeyValue)
        {
            // The library instance must exist before DRARINIXCheckLicense uses it. KeyValue is set
            // to -1 first, so it keeps -1 if that check throws.
            m_ptrRenlaNorLibImport = new RenlaNorLibImport();
            *KeyValue = -1;
            *KeyValue = DRARINIXCheckLicense();
            ProxySettings proxySet = (ProxySettings)this.m_psProxySettings;
            m_ptrSLIMSClient = new SLIMSClient(proxySet.m_strFlag, proxySet.m_strProxyServer, proxySet.m_strProxyPort, proxySet.m_strProxyUser, proxySet.m_strProxyPassword, proxySet.m_strProxyDomain, proxySet.m_UseWindowsAuthentication);
 
            // The CPU id is read after local validation, and the page manager is created with the
            // client and this instance before it receives the id.
            m_CPUid = m_ptrRenlaNorLibImport.GetCCECPUID();
            m_ptrCCCEpageMgr = new CCCEPageMgr(m_ptrSLIMSClient, this);
            
            m_ptrCCCEpageMgr.SetCPUId(m_CPUid);
            
            // A secondary product tells the page manager to update product info.
            if (this.m_psSecondaryPrdtInfo != null)
            {
                m_ptrCCCEpageMgr.SetUpdateProductInfoFlag(true);
            }

            
            // Without a network, the full connection-failure flow, including its loop, runs before
            // -1 is returned. Otherwise 0 is returned and KeyValue holds the local validation
            // code.
            if (NetworkInterface.GetIsNetworkAvailable() == false)
            {
                FlowRoute(ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE);
                return -1;
            }
            else
            {
                return 0;
            }

        }

        //private function
        internal int InitComponent_MC(ref int KeyValue)
        {
            // Follows the same order as InitComponent, but uses the _MC validator and takes the
            // CPU id from m_ThirdPartyCpuID instead of the native library.
            m_ptrRenlaNorLibImport = new RenlaNorLibImport();
            KeyValue = -1;
            KeyValue = DRARINIXCheckLicense_MC();
            ProxySettings proxySet = (ProxySettings)this.m_psProxySettings;
            m_ptrSLIMSClient = new SLIMSClient(proxySet.m_strFlag, proxySet.m_strProxyServer, proxySet.m_strProxyPort, proxySet.m_strProxyUser, proxySet.m_strProxyPassword, proxySet.m_strProxyDomain, proxySet.m_UseWindowsAuthentication);
            m_CPUid = this.m_ThirdPartyCpuID;
            m_ptrCCCEpageMgr = new CCCEPageMgr(m_ptrSLIMSClient, this);
            m_ptrCCCEpageMgr.SetCPUId(m_CPUid);
            if (this.m_psSecondaryPrdtInfo != null)
            {
                m_ptrCCCEpageMgr.SetUpdateProductInfoFlag(true);
            }

            if (NetworkInterface.GetIsNetworkAvailable() == false)
            {
                FlowRoute(ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE);
                return -1;
            }
            else
            {
                return 0;
            }

        }


        //Private function
        internal int DRARINIXCheckLicense_MC()
        {
           
           // Like DRARINIXCheckLicense, but passes m_CPUid to ValidateLocalLicense_MC as an extra
           // argument.
           int iResult =0;
           ProductInfo prodInfo = (ProductInfo)m_psActivePrdtInfo;
           iResult = m_ptrRenlaNorLibImport.ValidateLocalLicense_MC(prodInfo.m_strProductName,prodInfo.m_strPrdtVersion, prodInfo.m_lBuildNumber , prodInfo.m_lPVcode , prodInfo.m_strInstallPath, m_CPUid);
           return iResult;
        }
        //private function
        internal void DisplayLicenseNotification()
        {
            // Shows an expiry notice for non-demo licenses close to their maintenance date. A
            // return of 1 from GetLicenseDetails or GetCurrentDateTime stops the method silently,
            // and any other value continues. Dates are parsed with Convert.ToDateTime, so a server
            // string it cannot parse throws.
            int iNumDays;
            DateTime dtMaintDate;
            DateTime dtNow;
            string sTemp = null;
            int iError;
            string sPaymentFlag;
            TimeSpan tsDays;
           
            iError = m_ptrSLIMSClient.GetLicenseDetails(m_ptrCCCEpageMgr.GetProductCode(),m_ptrCCCEpageMgr.GetCPUId());  //Integration
            if(iError != 1)
            {
                if(((ProductDetails) this.m_ptrSLIMSClient.m_productDetails[0]).strDemoLic.ToLower()  != "true")
                {
                    
                    iError = m_ptrSLIMSClient.GetCurrentDateTime(ref sTemp ,1);
                    if(iError != 1)
                    {
                        dtNow = Convert.ToDateTime(sTemp);
                        sPaymentFlag = ((ProductDetails) this.m_ptrSLIMSClient.m_productDetails[0]).strPaymentFlag;
                        dtMaintDate = Convert.ToDateTime(((ProductDetails) this.m_ptrSLIMSClient.m_productDetails[0]).strmaintdate); //Integration


                        //logically the statement be dtMaintDate > dtNow because it shows no of remaining days
                        tsDays = new TimeSpan(0);
                        // Only a maintenance date strictly later than the server time counts. An
                        // equal or past date shows nothing and leaves the remaining-day count
                        // unset.
                        if(DateTime.Compare(dtMaintDate,dtNow) > 0)
                        {
                            tsDays = dtMaintDate.Subtract(dtNow);
                            // TimeSpan.Days drops partial days, so a gap of 47 hours gives 1. Paid
                            // licenses are notified at 30 days or fewer, and others at 7 days or
                            // fewer.
                            iNumDays = tsDays.Days;
                            m_ptrCCCEpageMgr.SetRemainingDaysForNotification(iNumDays);
                            if(sPaymentFlag.ToLower() == "true")
                            {
                                if(iNumDays <= 30)
                                {
                                    m_ptrCCCEpageMgr.SetLicenseType("Subscription");
                                    FlowRoute(ePAGENAME.ePAGE_UTSP_LICENSE_EXPIRY_NOTIFICATION);
                                }
                            }
                            else
                            {
                                if(iNumDays <= 7)
                                {
                                    m_ptrCCCEpageMgr.SetLicenseType("Interim");
                                    FlowRoute(ePAGENAME.ePAGE_UTSP_LICENSE_EXPIRY_NOTIFICATION);
                                }
                            } 
                        }
                    }
                }
            }
        }
	}
}
