/*
 * Routes status and verbose text from native conversion code into a progress dialog. The
 * constructor stores the dialog and application details and publishes the instance in the static
 * m_gCurrMgr, so the static callbacks, which receive no instance, act on the manager constructed
 * most recently. ClearDataObject and Dispose reset fields and unpublish the instance only while it
 * is still current. SetAttributes and SetFileUnit write static fields that every instance shares.
 */
using System;
using System.Windows.Forms;

using UnifiedInterop;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
using DraveTia;

internal partial class CEsTransMgr : IDisposable
{
    public static CEsTransMgr m_gCurrMgr = null;

    CLogFile _m_pLogFile;
    ICCEProgressDialog _m_gDlgProgress = null;
    string _m_gstrMainMsg = null;
    string _m_gstrAppName = null, _m_gstrAppVersion = null, _m_gstrAppBuildDate = null;

    static string _m_gstr1 = null;
    static string _m_gstr2 = null;
    static Es_FileUnit _m_eFileUnit = Es_FileUnit.Es_FileUnit_M;

    // logging changes_VS2008
    // Added esLogFile param to constructor call.
 
    #region "Public Member Functions"

    public CEsTransMgr(String gstrAppName, string gstrAppVersion, string gstrAppBuildDate, ICCEProgressDialog gDlgProgress, CLogFile esLogFile)
    {
        _m_gDlgProgress = gDlgProgress;
        _m_gstrMainMsg = null;
        // Publishing here is what lets CB_StatusMessage and CB_VerboseMessage reach this manager's
        // dialog and main message.
        m_gCurrMgr = this;

        _m_gstrAppName = gstrAppName;
        _m_gstrAppVersion = gstrAppVersion;
        _m_gstrAppBuildDate = gstrAppBuildDate;
        _m_pLogFile = esLogFile;
    }
          
    #endregion "Public Member Functions"

    #region "Private Member Functions"

    private void ReleaseMembers()
    {
        // Clearing only a matching pointer means disposing an older manager leaves a newer current
        // one in place.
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
    }

    #endregion "Private Member Functions"

    #region "Public Member Functions"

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

        // This is cleared only while the field still holds this instance. A callback arriving after
        // this dereferences null.
        if (m_gCurrMgr == this)
        {
            m_gCurrMgr = null;
        }
    }

    public static int SetAttributes(String gstr1, String gstr2)
    {
        _m_gstr1 = gstr1;
        _m_gstr2 = gstr2;

        return 0;
    }

    public static void SetFileUnit(Es_FileUnit eUnit)
    {
        _m_eFileUnit = eUnit;
    }

    unsafe public static void CB_StatusMessage(sbyte* pcStatus, int iCurrEntity, int iTotalEntity)
    {
        ICCEProgressDialog progDlg = m_gCurrMgr._m_gDlgProgress;

        if (progDlg != null)
        {
          
            // When both counts are positive, the main message is shown with the counts in
            // ascending order, so current 7 and total 5 reach the dialog as 5 and 7.
            if ((iCurrEntity > 0) && (iTotalEntity > 0))
            {
                if (iCurrEntity > iTotalEntity)
                {
                    progDlg.CustomizeStatusMessage(m_gCurrMgr._m_gstrMainMsg, iTotalEntity, iCurrEntity);
                }
                else
                {
                    progDlg.CustomizeStatusMessage(m_gCurrMgr._m_gstrMainMsg, iCurrEntity, iTotalEntity);
                }
                return;

            }
            else if ((iCurrEntity >= 0) && (iTotalEntity >= 0))
            {
                if (pcStatus != null)
                {
                    string sMessage = GeneralUtility.GetStringFromUTF8EncodedBytes(pcStatus);
                    if (sMessage != "")
                        m_gCurrMgr._m_gDlgProgress.CustomizeStatusMessage(sMessage, 0, 0);
                }
                return;
            }
            else if ((pcStatus) != null && m_gCurrMgr._m_gstrMainMsg != null && !m_gCurrMgr._m_gstrMainMsg.Equals(""))
            {
                m_gCurrMgr._m_gDlgProgress.CustomizeStatusMessage(m_gCurrMgr._m_gstrMainMsg, 0, 0);
            }

        }
    }

    unsafe public static void CB_VerboseMessage(sbyte* pcVerbose)
    {
        if (m_gCurrMgr._m_gDlgProgress != null)
        {
            // The native zero-terminated text becomes a managed string before it is passed on.
            String sVerbose = new String(pcVerbose);
            m_gCurrMgr._m_gDlgProgress.CustomizeVerboseMessage(sVerbose);
        }
    }
    
    #endregion "Public Member Functions"

    #region IDisposable Members

    /// <summary>
    /// With disposing false nothing is released. ReleaseMembers also leaves the dialog and build
    /// date set, unlike ClearDataObject.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseMembers();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
