/*
 * Routes progress and verbose text from native callbacks to the progress dialog of the active
 * translation manager. The constructor registers each new instance in the static m_gCurrMgr, so
 * the static CB_ callbacks always reach the most recently built manager. Attributes and the file
 * unit are static, so they are shared by every instance. ClearDataObject and Dispose release
 * per-instance data, and they clear m_gCurrMgr only while it still points to this instance.
 */
using System;
using DRARINIX.LorlaLio;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;
using DRARINIX.DraveTia;
using DRARINIX.MelveTor;

unsafe partial class CEsTransMgr : IDisposable
{
    //Access member to get the Active EsTraansMgr instance
    public static CEsTransMgr m_gCurrMgr = null;

    //////////////////////////////////////////////////////////////////////////
    // Private Members
    private CLogFile _m_pLogFile;

    /// <summary>
    /// The callbacks return at once while this is null, so after ClearDataObject no progress text
    /// is shown.
    /// </summary>
    private ICCEProgressDialog _m_gDlgProgress;
    private string _m_gstrMainMsg;
    private string _m_gstrAppName;
    private string _m_gstrAppVersion;
    private string _m_gstrAppBuildDate;
    private static string _m_gstr1 = null;
    private static string _m_gstr2 = null;
    
    /// <summary>
    /// Starts as the M unit until SetFileUnit replaces it for every instance.
    /// </summary>
    private static Es_FileUnit _m_eFileUnit = Es_FileUnit.Es_FileUnit__M; 

    //Default Constructor
    public CEsTransMgr(string gstrAppName, string gstrAppVersion, string gstrAppBuildDate, ICCEProgressDialog gDlgProgress, CLogFile esLogFile)
    {
        _m_gDlgProgress = gDlgProgress;
        _m_gstrMainMsg = null;
        // The last instance built wins, and an earlier manager stops getting callbacks.
        m_gCurrMgr = this;
        _m_gstrAppName = gstrAppName;
        _m_gstrAppVersion = gstrAppVersion;
        _m_gstrAppBuildDate = gstrAppBuildDate;
        _m_pLogFile = esLogFile;
    }

    protected  virtual void Dispose( bool disposing )
    {
        // Both branches reach CleanUpInstanceU, because CleanUpInstanceM calls it last.
        if(disposing)
        {
            CleanUpInstanceM();
        }
        else {
            CleanUpInstanceU();
        }
    }

    public void Dispose()
    { 
        
        Dispose( true );

        // Take this object off the finalization queue and prevent finalization code 
        // for this object from executing a second time.
        GC.SuppressFinalize(this);
    }

    

    void CleanUpInstanceM() 
    {
         // This check keeps the disposal of an older manager from detaching a newer active one.
         if (m_gCurrMgr == this)
         {
             m_gCurrMgr = null;	        
         }

         _m_gstrAppName = null;
         _m_gstrAppVersion = null;

         if (_m_gstrMainMsg != null)
         {
             _m_gstrMainMsg = null;
         }
         CleanUpInstanceU();
    }

    unsafe void CleanUpInstanceU() 
    {
    }
    
    /// <summary>
    /// Unlike CleanUpInstanceM, this also drops the build date and the progress dialog.
    /// </summary>
    public void ClearDataObject()
    {
        _m_gstrAppName = null;
        _m_gstrAppVersion = null;
        _m_gstrAppBuildDate = null;
        _m_gDlgProgress = null;
        if (_m_gstrMainMsg != null)
        {
            _m_gstrMainMsg = null;
        }

        // This clears the current manager only while it is still this instance.
        if (m_gCurrMgr == this)
        {
            m_gCurrMgr = null;	        
        }
    }

    //To be called when DLL is attached dynamically in LoadLibrary(myDll)
    public static int SetAttributes(String gstr1, String gstr2)
    {
        // These are static, so the last call sets the values for all managers.
        _m_gstr1 = gstr1;
        _m_gstr2 = gstr2;

        return (0);
    }

    //Set the unit system for the input file 
    public static void SetFileUnit(Es_FileUnit eFileUnit)
    {
        _m_eFileUnit = eFileUnit;
        return;
    }

    // static callback wrappers
    public static unsafe void CB_StatusMessage(sbyte* pcStatus, int iCurrEntity, int iTotalEntity)
    {
        string strStatus = null;
        if (null == m_gCurrMgr._m_gDlgProgress)
        {
	        return;
        }

        // The counts are forwarded in swapped order when current exceeds total, so a current of 12
        // and a total of 10 are passed as (main message, 10, 12).
        if (iCurrEntity > 0 && iTotalEntity > 0)
        {
	        if (iCurrEntity > iTotalEntity)
	        {
                m_gCurrMgr._m_gDlgProgress.CustomizeStatusMessage(m_gCurrMgr._m_gstrMainMsg, iTotalEntity, iCurrEntity);
	        }
	        else
	        {
                m_gCurrMgr._m_gDlgProgress.CustomizeStatusMessage(m_gCurrMgr._m_gstrMainMsg, iCurrEntity, iTotalEntity);
	        }
        }
        else if (iCurrEntity < 0 || iTotalEntity < 0)
	    {
            // A negative count shows only the main message with zero counts, and the pcStatus text
            // itself is not used.
            if (pcStatus != null)
            {
                if (!String.IsNullOrEmpty(m_gCurrMgr._m_gstrMainMsg))
	            {
                    m_gCurrMgr._m_gDlgProgress.CustomizeStatusMessage(m_gCurrMgr._m_gstrMainMsg, 0, 0);
	            }
            }
        }
        else
        {
            // This branch runs when neither count is negative and at least one is zero, as with
            // (5, 0), and it shows the decoded status text unless that text is empty.
            if (pcStatus != null)
            {
		        strStatus = GeneralUtility.GetStringFromUTF8EncodedBytes(pcStatus);
                if (strStatus != "")
                {
                    m_gCurrMgr._m_gDlgProgress.CustomizeStatusMessage(strStatus, 0, 0);
                }
		        strStatus = null;
            }
        }
    }

    public static void CB_VerboseMessage(sbyte* pcVerbose)
    {
        string strVerbose = null;
        if (null == m_gCurrMgr._m_gDlgProgress)
        {
	        return;
        }

        // Verbose text uses the string(sbyte*) constructor rather than the UTF-8 helper used for
        // status text.
        strVerbose = new string(pcVerbose);
        m_gCurrMgr._m_gDlgProgress.CustomizeVerboseMessage(strVerbose);
        strVerbose = null;
    }
}
